/*
 * A settings page that shows the stored header text in a multiline box, lets the user load that
 * text from a file or clear it, and writes it back to the preferences. The constructor binds the
 * preferences and fills the box through UpdateForm. IsConfirmed normalizes and parses the text and
 * stores it when parsing returns null. Otherwise it asks the user through a dialog, and the answer
 * decides whether the text is stored. Empty text is stored as null.
 */
namespace Utilities
{
	using System;
	using System.Text;
	using System.Windows.Forms;
	using System.Drawing;
	using Velrinia.WebSpider;
	using System.Net;


	// CLASS:  PreferencesPanel3
	// PURPOSE: Lets the user view and change the User-Agent sent in outgoing requests.
	public class PreferencesPanel3 : UserControl, ChoiceDialog.IDialogHost
		{
		private GroupBox groupBoxUserAgent;
		private TextBox textBoxUserAgent;
		private Label labelUserAgentInfo;
		private Button buttonRestore;
		/// <summary>
		/// Holds the bound preferences, the load button and the components container that Dispose
		/// releases.
		/// </summary>
		private TextCodec.SettingsControls controls = new TextCodec.SettingsControls();


		/// <summary>
		/// Runs Bootstrap.Initialize once, before the type is first used.
		/// </summary>
		static PreferencesPanel3()
			{
			Bootstrap.Initialize();
			}


		public PreferencesPanel3(Velrinia.WebSpider.Preferences preferences)
			{
			InitializeComponent();

			// Settings must be assigned before UpdateForm, which reads from it.
			controls.Settings = preferences;
			labelUserAgentInfo.Text = ExecAction.DecryptString(1, null, 531693980, 2);
			UpdateForm();
			}


		// DOCSTART: 13
		// CLASS:		PreferencesPanel3
		// FUNCTION:	UpdateForm()
		// RETURNS:		(void) Nothing
		// PARAMETERS:	void Nothing
		// PURPOSE:		Refreshes the form.
		private void UpdateForm()
			{
			string u = controls.Settings.GetHeaders();
			textBoxUserAgent.Text = u;
			}
		// ENDDOC


		// METHOD:		GetContent
		// PURPOSE:		Returns a Control for the user to interact with
		public Control GetContent()
			{
			return this;
			}


		// METHOD:		GetTitle
		// PURPOSE:		Returns the title of the page
		public string GetTitle()
			{
			return groupBoxUserAgent.Text;
			}


		// METHOD:		StoreUserAgent
		// PURPOSE:		Stores the user agent string, or null if it is empty
		private void StoreUserAgent(ref string u)
			{
			// Both null and empty text are stored as null, so a cleared box stores null rather
			// than an empty string.
			controls.Settings.SetHeaders(string.IsNullOrEmpty(u) ? null : u);
			}


		// DOCSTART: 14
		// CLASS:		PreferencesPanel3
		// FUNCTION:	IsConfirmed()
		// RETURNS:		bool
		// PARAMETERS:	void Nothing
		// PURPOSE:		Validates any fields that need it and returns true if validated properly
		public bool IsConfirmed()
			{
			string u = NetworkUtilities.NormalizePathText(textBoxUserAgent.Text, 953, 'ϫ');
			WebHeaderCollection headers = null;
			// u is passed by ref, so the text that gets stored is whatever the parser leaves in u.
			// A non-null h is handed to the dialog.
			string h = HttpWorker.RequestState.ParseHeaderLines(ref u, ref headers);

			if (h == null)
				{
				StoreUserAgent(ref u);
				return true;
				}

			// A Yes answer returns false and stores nothing. Any other answer falls through and
			// stores the parsed text.
			if (System.Windows.Forms.DialogResult.Yes == MessageDialog.ShowDialogCore(null, null, ExecAction.DecryptString(11, null, 531693580, 0), ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(1, 1361770369, 6, 3), null, ConfigHolder.TypeLookup.LookupText(3, typeof(AppSession.Resources), null, 2095206013), CollectionCloner.DecodeLabel(0, 6, 425940469, null), true, 0, false, h))
				{ return false; }

			StoreUserAgent(ref u);
			return true;
			}
		// ENDDOC


		public void OnCancel()
			{
			}


		void ButtonLoad_Click(object sender, EventArgs e)
			{
			// The cast gives null when no StringBuilder comes back, and in that case the box is
			// left unchanged.
			StringBuilder text = FileHelpers.ReadSelectedFile(StringCodec.ResolveString(3, 'Ó', 1527786244), null, null) as StringBuilder;
			if (text == null)
				return;
			textBoxUserAgent.Text = text.ToString();
			}

		void ButtonRestore_Click(object sender, EventArgs e)
			{
			// Setting Text to null leaves the box empty, so confirming afterwards stores null.
			textBoxUserAgent.Text = null;
			}


		// METHOD:		Dispose
		// PURPOSE:		Overridden dispose method. This is called when the control is 
		// no longer needed. All allocated objects need to be destroyed.
		protected override void Dispose(bool disposing)
			{
			// The components are released only on an explicit dispose, not during finalization.
			if (disposing && controls.Components != null)
				{
				controls.Components.Dispose();
				}
			base.Dispose(disposing);
			}


		void InitializeComponent()
			{
			groupBoxUserAgent = new GroupBox();
			buttonRestore = new Button();
			controls.ActionButton = new Button();
			textBoxUserAgent = new TextBox();
			labelUserAgentInfo = new Label();
			groupBoxUserAgent.SuspendLayout();
			this.SuspendLayout();

			groupBoxUserAgent.AutoSize = true;
			groupBoxUserAgent.Controls.Add(buttonRestore);
			groupBoxUserAgent.Controls.Add(controls.ActionButton);
			groupBoxUserAgent.Controls.Add(textBoxUserAgent);
			groupBoxUserAgent.Controls.Add(labelUserAgentInfo);
			groupBoxUserAgent.Location = new Point(10, 10);
			groupBoxUserAgent.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(27, 1361769790, 0, 1);
			groupBoxUserAgent.Size = new Size(498, 228);
			groupBoxUserAgent.TabIndex = 0;
			groupBoxUserAgent.TabStop = false;
			groupBoxUserAgent.Text = ConstraintBuilder.DecodeHelpers.DecodeEntry(2, 11, 12L, 296618979);

			buttonRestore.AutoSize = true;
			buttonRestore.Location = new Point(417, 186);
			buttonRestore.Name = CollectionCloner.DecodeLabel(8, 2, 425939266, null);
			buttonRestore.Size = new Size(75, 23);
			buttonRestore.TabIndex = 3;
			buttonRestore.Text = StringDecoder3.DecodeString(5, 1820859508, null);
			buttonRestore.UseVisualStyleBackColor = true;
			buttonRestore.Click += new EventHandler(ButtonRestore_Click);

			controls.ActionButton.AutoSize = true;
			controls.ActionButton.Location = new Point(417, 100);
			controls.ActionButton.Name = StringDecoder3.DecodeString(2, 1820858838, null);
			controls.ActionButton.Size = new Size(75, 23);
			controls.ActionButton.TabIndex = 2;
			controls.ActionButton.Text = CollectionCloner.DecodeLabel(4, 20, 425939973, null);
			controls.ActionButton.UseVisualStyleBackColor = true;
			controls.ActionButton.Click += new EventHandler(ButtonLoad_Click);

			textBoxUserAgent.Location = new Point(51, 100);
			textBoxUserAgent.Multiline = true;
			textBoxUserAgent.Name = StringCodec.ResolveString(7, '\u0014', 1527787292);
			textBoxUserAgent.Size = new Size(360, 109);
			textBoxUserAgent.TabIndex = 1;

			labelUserAgentInfo.Location = new Point(48, 20);
			labelUserAgentInfo.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(2, 1361769965, 2, 5);
			labelUserAgentInfo.Size = new Size(437, 77);
			labelUserAgentInfo.TabIndex = 0;
			labelUserAgentInfo.Text = ExecAction.DecryptString(1, null, 531696160, 0);

			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSize = true;
			this.Controls.Add(groupBoxUserAgent);
			this.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(31, 1361770291, 4, 4);
			this.Size = new Size(517, 244);
			groupBoxUserAgent.ResumeLayout(false);
			groupBoxUserAgent.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
			}


		internal static Font ReadControlFont<T0>(T0 a, short c, int e) where T0 : Control
			{
			return a.Font;
			}


		internal static System.Reflection.MethodInfo ExtractMethodInfo<T0>(T0 a, short c, char e) where T0 : System.Linq.Expressions.MethodCallExpression
			{
			return a.Method as System.Reflection.MethodInfo;
			}


		/// <summary>
		/// v is cast to string through object, so any non-string value throws InvalidCastException.
		/// </summary>
		internal static void SetRequestAccept<T0, T1>(T0 a, T1 v, int p1, int p2) where T0 : HttpWebRequest where T1 : class
			{
			a.Accept = (string)(object)v;
			}
		}
}
