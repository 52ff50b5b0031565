/*
 * A dialog form that shows content supplied by an IDialogHost above a bottom-docked panel holding
 * OK and Cancel buttons. The constructor stores the host, builds the controls, turns on
 * auto-sizing through the content's control tree, places it in the fill panel and takes the title
 * from the host. OK closes only if the host confirms. Cancel notifies the host and then closes.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;
using System.Drawing;

namespace Utilities
{
    public class ChoiceDialog : Form
    {
        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            bottomPanel = new Panel();
            actionBar.okButton = new Button();
            actionBar.cancelButton = new Button();
            actionBar.buttonPanel = new Panel();
            bottomPanel.SuspendLayout();
            base.SuspendLayout();
            bottomPanel.AutoSize = true;
            bottomPanel.Controls.Add(actionBar.okButton);
            bottomPanel.Controls.Add(actionBar.cancelButton);
            bottomPanel.Dock = DockStyle.Bottom;
            bottomPanel.Location = new Point(10, 223);
            bottomPanel.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(11, 1361769654, 1, 5);
            bottomPanel.Size = new Size(281, 33);
            // Mono shrinks an AutoSize panel below the size it was given, down to the anchored
            // buttons' top, which hides them.
            bottomPanel.MinimumSize = bottomPanel.Size;
            bottomPanel.TabIndex = 0;
            actionBar.okButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            actionBar.okButton.AutoSize = true;
            actionBar.okButton.Location = new Point(0x70, 7);
            actionBar.okButton.Name = ConstraintBuilder.DecodeHelpers.DecodeEntry(1, 15, 11L, 296619607);
            actionBar.okButton.Size = new Size(0x4b, 0x17);
            actionBar.okButton.TabIndex = 1;
            actionBar.okButton.Text = ExecAction.DecryptString(0, null, 531696557, 7);
            actionBar.okButton.UseVisualStyleBackColor = true;
            actionBar.okButton.Click += this.OnOkClick;

            actionBar.cancelButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            actionBar.cancelButton.AutoSize = true;
            actionBar.cancelButton.Location = new Point(0xcb, 7);
            actionBar.cancelButton.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(7, 1361769615, 2, 3);
            actionBar.cancelButton.Size = new Size(0x4b, 0x17);
            actionBar.cancelButton.TabIndex = 0;
            actionBar.cancelButton.Text = ControlHelpers2.ResourceDecoder.DecodeString(6, 1336371378, 13L);
            actionBar.cancelButton.UseVisualStyleBackColor = true;
            actionBar.cancelButton.Click += new EventHandler(OnCancelClick);
            actionBar.buttonPanel.AutoSize = true;
            actionBar.buttonPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            actionBar.buttonPanel.Dock = DockStyle.Fill;
            actionBar.buttonPanel.Location = new Point(10, 10);
            actionBar.buttonPanel.Margin = new Padding(0);
            actionBar.buttonPanel.Name = ExecAction.DecryptString(8, null, 531696109, 3);
            actionBar.buttonPanel.Size = new Size(0x119, 0xd5);
            actionBar.buttonPanel.TabIndex = 1;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.AutoSize = true;
            base.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            base.ClientSize = new Size(0x12d, 0x10a);
            base.Controls.Add(actionBar.buttonPanel);
            base.Controls.Add(bottomPanel);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(18, 1361769783, 1, 3);
            base.Padding = new Padding(10);
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            bottomPanel.ResumeLayout(false);
            bottomPanel.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public ChoiceDialog(ChoiceDialog.IDialogHost dialogHost)
        {
            host = dialogHost;
            this.InitializeComponent();
            System.ComponentModel.Component component = dialogHost.GetContent();
            // Turns on AutoSize for every non-label control in the content's tree, so the
            // GrowAndShrink panel and form can grow to fit it.
            ApplyEnabledRecursive(component as Control, true);
            actionBar.buttonPanel.Controls.Add((Control)component);
            Text = dialogHost.GetTitle();
        }

        internal static void ApplyEnabledRecursive(Control control, bool value)
        {
            if (control != null)
            {
                ApplyToControl(control, value);
                foreach (Control child in control.Controls)
                {
                    ApplyEnabledRecursive(child, value);
                }
            }
        }

        internal static void ApplyToControl(Control control, bool value)
        {
            if (!(control is Label))
            {
                control.AutoSize = true;
            }
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            host.OnCancel();
            // Setting DialogResult before Close lets a ShowDialog caller read Cancel as the
            // result.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            // When the host rejects the input, the dialog stays open with its contents intact.
            if (host.IsConfirmed())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        static ChoiceDialog()
        {
            Bootstrap.Q();
        }

        /// <summary>
        /// Convert.ToUInt16 throws an OverflowException outside 0 to 65535; for example, 70000
        /// throws.
        /// </summary>
        internal static ushort ConvertToUShort(int value, short b, int c)
        {
            return Convert.ToUInt16(value);
        }

        internal static void CloseResponse<T0>(T0 response, char b, int c) where T0 : WebResponse
        {
            response.Close();
        }

        private Panel bottomPanel;

        private LoginForm2.ActionBar actionBar = new LoginForm2.ActionBar();

        /// <summary>
        /// Both button handlers call back into this host.
        /// </summary>
        private ChoiceDialog.IDialogHost host;

        public interface IDialogHost
        {
            Control GetContent();

            string GetTitle();

            bool IsConfirmed();

            void OnCancel();
        }
    }
}
