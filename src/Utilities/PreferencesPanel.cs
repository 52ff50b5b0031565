/*
 * A user control that edits one parsing preference: the parsing thread priority in Basic mode, or
 * the script-parsing flag in Advanced mode. The constructor builds both group boxes, then
 * ApplyMode removes the unused one and loads the stored value into the remaining control. A dialog
 * host reads GetTitle and GetContent, and IsConfirmed writes the chosen value back through
 * ConfigPanel.
 */
namespace Utilities {
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Velrinia.WebSpider;

	public class PreferencesPanel : System.Windows.Forms.UserControl, ChoiceDialog.IDialogHost {
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(PreferencesPanel));
			this.Misc = new GroupBox();
			this.pictureBox1 = new PictureBox();
			this.pictureBox2 = new PictureBox();
			this.enableScriptParse = new System.Windows.Forms.CheckBox();
			this.Threadpriority = new GroupBox();
			this.cmbPriority = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.Misc.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.Threadpriority.SuspendLayout();
			this.SuspendLayout();
			// 
			// Misc
			// 
			this.Misc.AutoSize = true;
			this.Misc.Controls.Add(this.pictureBox1);
			this.Misc.Controls.Add(this.enableScriptParse);
			this.Misc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Misc.Location = new System.Drawing.Point(3, 62);
			this.Misc.Name = "Misc";
			this.Misc.Size = new System.Drawing.Size(362, 66);
			this.Misc.TabIndex = 9;
			this.Misc.TabStop = false;
			this.Misc.Text = "Misc";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(8, 20);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 27);
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(8, 15);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(32, 32);
			this.pictureBox2.TabIndex = 4;
			this.pictureBox2.TabStop = false;
			// 
			// enableScriptParse
			// 
			this.enableScriptParse.Checked = true;
			this.enableScriptParse.CheckState = System.Windows.Forms.CheckState.Checked;
			this.enableScriptParse.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.enableScriptParse.Location = new System.Drawing.Point(56, 16);
			this.enableScriptParse.Name = "enableScriptParse";
			this.enableScriptParse.Size = new System.Drawing.Size(298, 31);
			this.enableScriptParse.TabIndex = 0;
			this.enableScriptParse.Text = "Script &Parsing";
			// 
			// Threadpriority
			// 
			this.Threadpriority.AutoSize = true;
			this.Threadpriority.Controls.Add(this.cmbPriority);
			this.Threadpriority.Controls.Add(this.pictureBox2);
			this.Threadpriority.Controls.Add(this.label1);
			this.Threadpriority.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Threadpriority.Location = new System.Drawing.Point(3, 3);
			this.Threadpriority.Name = "Threadpriority";
			this.Threadpriority.Size = new System.Drawing.Size(362, 72);
			this.Threadpriority.TabIndex = 8;
			this.Threadpriority.TabStop = false;
			this.Threadpriority.Text = "Threadpriority";
			// 
			// cmbPriority
			// 
			this.cmbPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPriority.Items.AddRange(new object[] {
            "Lowest",
            "Below Normal",
            "Normal",
            "Above Normal",
            "Highest"});
			this.cmbPriority.Location = new System.Drawing.Point(248, 20);
			this.cmbPriority.Name = "cmbPriority";
			this.cmbPriority.Size = new System.Drawing.Size(106, 21);
			this.cmbPriority.TabIndex = 5;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(48, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(205, 32);
			this.label1.TabIndex = 1;
			this.label1.Text = "(Priority of the websites parsing thread)";
			// 
			// PreferencesPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.Misc);
			this.Controls.Add(this.Threadpriority);
			this.Name = "IF";
			this.Size = new System.Drawing.Size(368, 131);
			this.Misc.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.Threadpriority.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

        private System.Windows.Forms.GroupBox Misc;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.CheckBox enableScriptParse;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.GroupBox Threadpriority;
		private System.Windows.Forms.ComboBox cmbPriority;
		private System.Windows.Forms.Label label1;

		private IContainer components = new Container();

		public enum PanelMode : byte {
			Basic = 0,
			Advanced = 1
		}

		private PanelMode mode;

		Preferences preferences;

		/// <summary>
		/// InitializeComponent must run before ApplyMode, because ApplyMode moves and removes the
		/// controls it creates.
		/// </summary>
		public PreferencesPanel(PanelMode hideParseMode, Preferences preferences) {
			this.mode = hideParseMode;
			this.preferences = preferences;
			this.InitializeComponent();
			this.ApplyMode(hideParseMode);
		}

		public static string ModeName(PanelMode hideParseMode) {
			switch (hideParseMode) {
				case PanelMode.Basic: return "ASS_BASE_LATIN______C1BB4FE871D0DA9F5D5D881E00E8312F";
				case PanelMode.Advanced: return "ASS_BASE_LATIN______3D1AB772EF470E949145308B83DB7A11";
			}
			// Reached only for values outside the two named members, such as a cast (PanelMode)2.
			throw new Exception("Argument has not been assigned a value, " + hideParseMode);
		}

		/// <summary>
		/// If no entry of ThreadPriorities equals the stored priority, cmbPriority keeps no
		/// selection (index -1), and IsConfirmed passes that index on.
		/// </summary>
		private void AssignSelectedThreadpriory() {
			for (int i = 0; i < ConfigPanel.ThreadPriorities.Length; i++) {
				if (ConfigPanel.ThreadPriorities[i] == this.preferences.parsingPreference.threadPriority) {
					this.cmbPriority.SelectedIndex = i;
					break;
				}
			}
		}

		private void LoadScriptParsing() {
			this.enableScriptParse.Checked = this.preferences.parsingPreference.shouldParseScripts;
		}

		private void ApplyMode(PanelMode hideParseMode) {
			switch (hideParseMode) {
				case PanelMode.Basic:
					this.Controls.Remove(this.Misc);
					this.AssignSelectedThreadpriory();
					break;
				case PanelMode.Advanced:
					// Misc takes the top slot at (3, 3) so no gap is left where the removed
					// priority group sat.
					this.Misc.Location = this.Threadpriority.Location;
					this.Controls.Remove(this.Threadpriority);
					this.LoadScriptParsing();
					break;
				default:
					throw new Exception("Unable to set the GUI in " + hideParseMode);
				}
		}

		public string GetTitle() {
			return ModeName(this.mode);
		}

		public System.Windows.Forms.Control GetContent() {
			return this;
		}

		/// <summary>
		/// Saves only the setting shown in the current mode and always reports success.
		/// </summary>
		public bool IsConfirmed() {
			ParsingPreference prefs = preferences.parsingPreference;
			switch (this.mode) {
				case PanelMode.Basic:
					ConfigPanel.SetThreadPriority(prefs, this.cmbPriority.SelectedIndex);
					break;
				case PanelMode.Advanced:
					ConfigPanel.SetShouldParseScripts(prefs, this.enableScriptParse.Checked);
					break;
				default:
					throw new Exception("Unable to save settings in " + this.mode);
				}
			return true;
		}

		public void OnCancel()
        {
		}

		/// <summary>
		/// key1 and key2 are ignored here and in the two helpers below.
		/// </summary>
		internal static void SelectTreeNode<T0, T1>(T1 treeView, T0 node, int key1, char key2) where T0 : TreeNode where T1 : TreeView {
			treeView.SelectedNode = node;
		}

		internal static System.Collections.IEnumerator ToEnumerator<T0>(T0 list, int key1, char key2) where T0 : System.Collections.IEnumerable {
			return list.GetEnumerator();
		}

		/// <summary>
		/// A T0 that is not a string fails the cast; Remove keeps the characters before startIndex,
		/// so "abcdef" with 2 gives "ab".
		/// </summary>
		internal static string RemoveFrom<T0>(T0 text, int startIndex, int key1, int key2) where T0 : class {
			return ((string)(object)text).Remove(startIndex);
		}
	}
}
