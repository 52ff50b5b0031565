/*
 * Shows a modal password prompt for an Authentication object and reports the outcome through the
 * form's DialogResult. The constructor decrypts the object when needed, builds the controls into
 * the _CAS holder and passes auth.hint to ValueTextBox. OK_Click then compares the text typed in
 * PathTextBox with auth.GetPassword(). A match closes the form with OK, and a mismatch shows a
 * message and leaves the form open for another try. Below the events sit small generic static
 * wrappers around framework members and two plain field-holder classes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Velrinia.WebSpider;

namespace Utilities
{
    public class LoginForm2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Read-only text, set once in the constructor, used as the title of the mismatch message
        /// in OK_Click.
        /// </summary>
        public readonly string Caption;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Authentication m_auth;
        /// <summary>
        /// Holds the dialog's controls and component container; InitializeComponent writes into its
        /// fields.
        /// </summary>
        private RegistryHelper.DialogControls _CAS;

        public LoginForm2(Authentication auth)
        {
            // Must run before InitializeComponent, which assigns controls into this holder and
            // would throw NullReferenceException if _CAS were null.
            this._CAS = new RegistryHelper.DialogControls();
            Caption = ExecAction.DecryptString(8, null, 531701079, 0);
            // Decryption happens once, before the instance is stored, so OK_Click reads the
            // password from the already decrypted object.
            if (auth.IsEncryptedState())
            {
                auth.Decrypt();
            }
            m_auth = auth;
            InitializeComponent();
            // Has to come after InitializeComponent, because ValueTextBox does not exist before
            // it.
            ControlHelpers.SetControlText<string, System.Windows.Forms.Control>(_CAS.ValueTextBox, auth.hint, 211, '\u008A');
            ControlStyler2.ApplyThemeToCollection(this.Controls);
        }

        static LoginForm2()
        {
            Bootstrap.Q();
        }

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose, not on the finalizer path,
            // and is skipped when none was created.
            if (disposing && _CAS.Components != null)
            {
                ProjectView.DisposeContainer<System.ComponentModel.Container>(_CAS.Components, 341, 342);
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LoginForm2));
            this.label1 = new System.Windows.Forms.Label();
            this._CAS.TitleLabel = new System.Windows.Forms.Label();
            this._CAS.DetailLabel = new System.Windows.Forms.Label();
            this._CAS.PathTextBox = new System.Windows.Forms.TextBox();
            this._CAS.ValueTextBox = new System.Windows.Forms.TextBox();
            this._CAS.OkButton = new System.Windows.Forms.Button();
            this._CAS.CancelButton = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();

            // 
            // label1
            // 

            ControlHelpers7.SetLocation<System.Windows.Forms.Control>(this.label1, new System.Drawing.Point(48, 15), 746, 689);
            XmlHelpers.SetControlName<string, System.Windows.Forms.Control>(this.label1, ExtensionHelpers.k(387219449, 5, 3), 442, 477);
            ControlHelpers7.SetSize<System.Windows.Forms.Control>(this.label1, new System.Drawing.Size(288, 32), 900, 987);
            ControlSizer.F<System.Windows.Forms.Control>(this.label1, 0, 430, 'Ɔ');
            ControlHelpers.SetControlText<string, System.Windows.Forms.Control>(this.label1, StringDecoder.DecodeString(1133274284, 9L, 6, 14L), 292, 'Ž');

            // 
            // TitleLabel
            // 

            ControlHelpers7.SetLocation<System.Windows.Forms.Control>(this._CAS.TitleLabel, new System.Drawing.Point(48, 56), 335, 276);
            XmlHelpers.SetControlName<string, System.Windows.Forms.Control>(this._CAS.TitleLabel, ExecAction.DecryptString(4, null, 531695781, 6), 156, 251);
            ControlHelpers7.SetSize<System.Windows.Forms.Control>(this._CAS.TitleLabel, new System.Drawing.Size(64, 23), 951, 1000);
            ControlSizer.F<System.Windows.Forms.Control>(this._CAS.TitleLabel, 1, 345, 'ű');
            ControlHelpers.SetControlText<string, System.Windows.Forms.Control>(this._CAS.TitleLabel, ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(5, 1361768603, 13, 0), 290, 'Ż');

            // 
            // DetailLabel
            // 

            ControlHelpers7.SetLocation<System.Windows.Forms.Control>(this._CAS.DetailLabel, new System.Drawing.Point(48, 88), 72, 19);
            XmlHelpers.SetControlName<string, System.Windows.Forms.Control>(this._CAS.DetailLabel, StringDecoder3.DecodeString(6, 1820859314, null), 853, 818);
            ControlHelpers7.SetSize<System.Windows.Forms.Control>(this._CAS.DetailLabel, new System.Drawing.Size(48, 16), 66, 29);
            ControlSizer.F<System.Windows.Forms.Control>(this._CAS.DetailLabel, 2, 606, 'ɶ');
            ControlHelpers.SetControlText<string, System.Windows.Forms.Control>(this._CAS.DetailLabel, StringDecoder.DecodeString(1133273955, 15L, 7, 4L), 725, 'ʌ');

            // 
            // PathTextBox
            // 

            ControlHelpers7.SetLocation<System.Windows.Forms.Control>(this._CAS.PathTextBox, new System.Drawing.Point(104, 56), 976, 907);
            XmlHelpers.SetControlName<string, System.Windows.Forms.Control>(this._CAS.PathTextBox, StringDecoder3.DecodeString(6, 1820858834, null), 71, 32);
            SampleTypeC.L<System.Windows.Forms.TextBox>(this._CAS.PathTextBox, '*', 918, 953);
            ControlHelpers7.SetSize<System.Windows.Forms.Control>(this._CAS.PathTextBox, new System.Drawing.Size(232, 20), 489, 438);
            ControlSizer.F<System.Windows.Forms.Control>(this._CAS.PathTextBox, 4, 970, 'Ϣ');
            ControlHelpers.SetControlText<string, System.Windows.Forms.Control>(this._CAS.PathTextBox, StringCodec.ResolveString(2, 'ë', 1527787343), 807, ';');

            // 
            // ValueTextBox
            // 

            ControlStyler2.SetBackColor<System.Windows.Forms.Control>(this._CAS.ValueTextBox, UiHelpers.GetBorderColor(323, 'Ÿ'), 'µ', 162);
            ControlHelpers7.SetLocation<System.Windows.Forms.Control>(this._CAS.ValueTextBox, new System.Drawing.Point(104, 88), 895, 804);
            XmlHelpers.SetControlName<string, System.Windows.Forms.Control>(this._CAS.ValueTextBox, StringDecoder3.DecodeString(8, 1820858614, null), 644, 739);
            RoundedPanel.ConfigureTextBox<System.Windows.Forms.TextBoxBase>(this._CAS.ValueTextBox, true, 1010, 956);
            ControlHelpers7.SetSize<System.Windows.Forms.Control>(this._CAS.ValueTextBox, new System.Drawing.Size(232, 20), 772, 859);
            ControlSizer.F<System.Windows.Forms.Control>(this._CAS.ValueTextBox, 5, 447, 'Ɨ');
            ControlHelpers.SetControlText<string, System.Windows.Forms.Control>(this._CAS.ValueTextBox, StringCodec.ResolveString(3, '\u0083', 1527787342), 514, 'ɛ');

            // 
            // OkButton
            // 

            XmlHelpers.SetFlatStyle<System.Windows.Forms.ButtonBase>(this._CAS.OkButton, System.Windows.Forms.FlatStyle.System, 658, 709);
            ControlHelpers7.SetLocation<System.Windows.Forms.Control>(this._CAS.OkButton, new System.Drawing.Point(104, 120), 467, 392);
            XmlHelpers.SetControlName<string, System.Windows.Forms.Control>(this._CAS.OkButton, ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(17, 1361769611, 1, 7), 945, 982);
            ControlSizer.F<System.Windows.Forms.Control>(this._CAS.OkButton, 6, 846, 'ͦ');
            ControlHelpers.SetControlText<string, System.Windows.Forms.Control>(this._CAS.OkButton, ExecAction.DecryptString(3, null, 531696556, 6), 808, 'ͱ');
            FrameNode.p<System.EventHandler, System.Windows.Forms.Control>(this._CAS.OkButton, new System.EventHandler(this.OK_Click), 772, 860);

            // 
            // CancelButton
            // 

            ArgumentParser.SetButtonResult<System.Windows.Forms.Button>(this._CAS.CancelButton, System.Windows.Forms.DialogResult.Cancel, 'ǲ', 447);
            XmlHelpers.SetFlatStyle<System.Windows.Forms.ButtonBase>(this._CAS.CancelButton, System.Windows.Forms.FlatStyle.System, 646, 721);
            ControlHelpers7.SetLocation<System.Windows.Forms.Control>(this._CAS.CancelButton, new System.Drawing.Point(187, 120), 429, 502);
            XmlHelpers.SetControlName<string, System.Windows.Forms.Control>(this._CAS.CancelButton, StringCodec.ResolveString(8, 'Ö', 1527787326), 380, 283);
            ControlSizer.F<System.Windows.Forms.Control>(this._CAS.CancelButton, 7, 221, 'õ');
            ControlHelpers.SetControlText<string, System.Windows.Forms.Control>(this._CAS.CancelButton, ControlHelpers2.ResourceDecoder.DecodeString(0, 1336371380, 12L), 714, 'ʓ');
            FrameNode.p<System.EventHandler, System.Windows.Forms.Control>(this._CAS.CancelButton, new System.EventHandler(this.CompanyCancel_Click), 208, 136);

            // 
            // pictureBox1
            // 

            TextCodec.SetPictureImage<System.Drawing.Image, System.Windows.Forms.PictureBox>(pictureBox1, (System.Drawing.Bitmap)StrikeButton.GetResourceObject<System.Resources.ResourceManager, string>(resources, StringDecoder3.DecodeString(6, 1820855639, null), 'Ń', 375), '\u0082', '¿');
            ControlHelpers7.SetLocation<System.Windows.Forms.Control>(pictureBox1, new System.Drawing.Point(8, 15), 655, 724);
            pictureBox1.Name = ExtensionHelpers.k(387218523, 12, 2);
            pictureBox1.Size = new System.Drawing.Size(32, 41);
            pictureBox1.TabIndex = 8;
            pictureBox1.TabStop = false;

            // 
            // LoginForm2
            // 
            this.AcceptButton = this._CAS.OkButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this._CAS.CancelButton;
            this.ClientSize = new System.Drawing.Size(346, 151);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.pictureBox1,
                this._CAS.CancelButton,
                this._CAS.OkButton,
                this._CAS.ValueTextBox,
                this._CAS.PathTextBox,
                this._CAS.DetailLabel,
                this._CAS.TitleLabel,
                this.label1});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringDecoder.DecodeString(1133273963, 4L, 7, 1L);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = ControlHelpers2.ResourceDecoder.DecodeString(3, 1336375301, 0L);
            this.ResumeLayout(false);

        }
        #endregion

        #region Events

        private void OK_Click(object sender, System.EventArgs e)
        {
            string entered = NetworkUtilities.NormalizePathText<string>(Equality.yt.R<System.Windows.Forms.Control>(this._CAS.PathTextBox, 396, 419), 577, 'ȓ');
            // On a match the form closes with OK and the method returns without clearing the box.
            if (OptionsPanel.MatchesText<string, string>(entered, this.m_auth.GetPassword(), 501, 451))
            {
                RoundedPanel.SetDialogResult<System.Windows.Forms.Form>(this, DialogResult.OK, 144, 166);
                return;
            }
            MessageDialog.ShowSimpleDialog(this, null, Equality.yt.R<System.Windows.Forms.Control>(this, 511, 464), Caption, null);
            // Clearing and refocusing the box lets the user retype at once, and DialogResult None
            // keeps the modal form from closing after an OK click or the Enter key.
            this._CAS.PathTextBox.Clear();
            this.ActiveControl = this._CAS.PathTextBox;
            DialogResult = System.Windows.Forms.DialogResult.None;
        }

        private void CompanyCancel_Click(object sender, System.EventArgs e)
        {
            RoundedPanel.SetDialogResult<System.Windows.Forms.Form>(this, DialogResult.Cancel, 841, 895);
        }

        #endregion

        internal static System.Security.Cryptography.KeySizes[] GetLegalKeySizes<T0>(T0 algorithm, int seed, char key) where T0 : System.Security.Cryptography.SymmetricAlgorithm
        {
            return algorithm.LegalKeySizes;
        }

        internal static System.DateTime GetPickerValue<T0>(T0 picker, int seed, short key) where T0 : System.Windows.Forms.DateTimePicker
        {
            return picker.Value;
        }

        internal static System.Management.PropertyData FindProperty<T0, T1>(T0 properties, T1 name, short key, char marker) where T0 : System.Management.PropertyDataCollection where T1 : class
        {
            // The name is cast through object to string, so a T1 that is not string throws
            // InvalidCastException.
            return properties[(string)(object)name];
        }

        internal static int NextInRange<T0>(T0 random, int minValue, int maxValue, char key, int seed) where T0 : System.Random
        {
            // The upper bound is exclusive: NextInRange(r, 1, 5, ...) returns 1, 2, 3 or 4, and a
            // minValue greater than maxValue throws ArgumentOutOfRangeException.
            return random.Next(minValue, maxValue);
        }

        internal static void SetHeaderForeColor<T0>(T0 tableStyle, System.Drawing.Color color, char key, char marker) where T0 : System.Windows.Forms.DataGridTableStyle
        {
            tableStyle.HeaderForeColor = color;
        }

        internal static void CloseSocket<T0>(T0 socket, short key, int seed) where T0 : System.Net.Sockets.Socket
        {
            socket.Close();
        }

        /// <summary>
        /// Plain holder for a button row; its empty constructor leaves each field null until
        /// assigned.
        /// </summary>
        internal sealed class ActionBar
        {
            internal System.Windows.Forms.Button okButton;
            internal System.Windows.Forms.Button cancelButton;
            internal System.Windows.Forms.Panel buttonPanel;

            internal ActionBar()
            {
            }
        }

        /// <summary>
        /// Plain holder for a dialog's controls, container and owning form; the constructor assigns
        /// nothing, so every field starts null.
        /// </summary>
        internal sealed class ControlSet
        {
            internal System.Windows.Forms.Label messageLabel;
            internal System.Windows.Forms.TextBox passwordBox;
            internal System.Windows.Forms.TextBox confirmBox;
            internal System.Windows.Forms.Button actionButton;
            internal System.ComponentModel.Container components;
            internal System.Windows.Forms.Form dialogForm;

            internal ControlSet()
            {
            }
        }
    }
}
