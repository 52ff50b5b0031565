/*
 * Shows and edits the automatic e-mail notification settings held in the application context's
 * general options, and can send a notification by mail. The constructor copies the stored options
 * into the text boxes and check box, and OK writes them back, so the form changes nothing until OK
 * is pressed. The checkbox turns the other controls on the tab on and off. TryRunJob is static so
 * that callers other than this form can send the same message: it builds the subject and body from
 * the current project (or a test message), sends them, and reports any failure in a dialog.
 */
namespace Utilities {
    using System;
    using System.Windows.Forms;
    using Velrinia.Application;
    using Velrinia.WebSpider;
    using Velrinia.Application.WebSpiderFamily.UserInterface.Model;
    
    
    public partial class SettingsForm : System.Windows.Forms.Form {
        
        public SettingsForm(IWindowHost host) {
            this.m_host = host;
            // m_host must be set before InitializeComponent so that LoadFrom, called below, can
            // read the stored options; the port filter can only be attached once the text box
            // exists.
            this.InitializeComponent();
            NumericInputFilter.AttachKeyPressFilter(this.m_portTextBox);
            
            ToolTip toolTip1 = new ToolTip();
            toolTip1.InitialDelay = 0;
            RegistryHelper.SetToolTipDelays(toolTip1, 0, 204, 131);
            RegistryHelper.SetToolTipDelays(toolTip1, 0, 829, 877);
            toolTip1.SetToolTip(this.m_serverTextBox, ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(1, 1361771512, 8, 0));
            toolTip1.SetToolTip(this.m_portTextBox, StringDecoder3.DecodeString(5, 1820853099, null));
            toolTip1.SetToolTip(this.m_userTextBox, ConfigHolder.TypeLookup.h(6, typeof(tX), null, 2095209091));
            toolTip1.SetToolTip(this.m_passwordTextBox, ExecAction.DecryptString(1, null, 531701148, 3));
            toolTip1.SetToolTip(this.m_recipientsTextBox, StringCodec.ResolveString(7, '0', 1527784111));
            toolTip1.SetToolTip(this.m_testButton, ExtensionHelpers.k(387212609, 25, 1));
        
            // LoadFrom must run before EnablePanels so that the enabled state follows the stored
            // checkbox value rather than the designer default.
            this.LoadFrom();
            this.EnablePanels(null, null);
        }
        
        private void LoadFrom() 
        {
        	var settings = this.m_host.GetApplicationContext().generalOptions.autoNotificationSettings;
        	
		    this.m_chkEnableNotification.Checked = settings.Options.V;
		    this.m_serverTextBox.Text = settings.Options.R;
		    // The port is stored as a number and shown as its decimal text, which the key filter
		    // on this box keeps numeric when the user edits it.
		    this.m_portTextBox.Text = settings.Options.P.ToString();
		    this.m_userTextBox.Text = settings.Options.C;
		    this.m_passwordTextBox.Text = settings.Options.k;
		    this.m_recipientsTextBox.Text = settings.Options.L;
        }

        private void EnablePanels(object sender, EventArgs e)
        {
        	// Every control on the tab page except the checkbox takes the checkbox's state, so
        	// adding a control to the page brings it under this switch automatically.
        	foreach(Control control in this.generalTabPage.Controls)
        	{
    			if (control!=this.m_chkEnableNotification)
        			control.Enabled = this.m_chkEnableNotification.Checked;
        	}
        }

        /// <summary>
        /// The subject and body are passed by ref so that one call fills both; any incoming values
        /// are overwritten.
        /// </summary>
        private static void BuildNotificationMessage(Velrinia.WebSpider.ProjectContext projectContext, ref string subject, ref string body)
        {
            subject = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(1, 1361771451, 5, 6);
        	
            // A null context means a test send: the message gets fixed test text and carries no
            // project details.
            if (projectContext == null)
            {
                subject = subject + ControlHelpers2.ResourceDecoder.DecodeString(3, 1336375570, 12L) + StringCodec.ResolveString(7, 'ø', 1527787338);
                body = ControlHelpers2.ResourceDecoder.DecodeString(1, 1336375655, 4L);
                return;
            }

            subject = subject + ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(3, 1361771392, 9, 8) + PathHelper.SubstringAfterColon(projectContext.saveFilePath);

            // The count from r() selects the wording, but the listing below indexes the array from
            // N(), so both are expected to describe the same jobs.
            int noOfJobTypes = projectContext.mainJobAdapter.r();
            body = ExtensionHelpers.k(387212595, 10, 2)
                + (noOfJobTypes < 2 ? StringCodec.ResolveString(2, 'n', 1527787343) : ConfigHolder.TypeLookup.h(2, typeof(ProjectStateMachine), null, 2095209251))
                + CollectionCloner.V(4, 17, 425935272, null);

            Velrinia.WebSpider.JobType[] jobTypes = projectContext.mainJobAdapter.N();
            // With four or more job types, only the first, second and last URLs are listed; for
            // example, with 5 types the body shows URLs at index 0, 1 and 4. With fewer, the loop
            // lists each entry of the array.
            if (noOfJobTypes >= 4)
            {
                body = body + jobTypes[0].url + StringDecoder.DecodeString(1133278920, 3L, 5, 12L);
                body = body + jobTypes[1].url + StringDecoder.DecodeString(1133273656, 2L, 3, 9L);
                body = body + jobTypes[jobTypes.Length - 1].url + StringDecoder.DecodeString(1133278926, 7L, 3, 11L);
            }
            else
            {
                for (int i = 0; i < jobTypes.Length; i++)
                    body = body + jobTypes[i].url + StringDecoder.DecodeString(1133278922, 2L, 7, 7L);
            }

            body = body + StringCodec.ResolveString(0, 'Ð', 1527783781);
            body = body + projectContext.preferences.savePreference.saveDirectory;
            // The status summary is appended last, after the save directory.
            string statusSummary = ProjectMonitor.BuildStatusSummary(projectContext, new MessageDialog(), false);
            body = body + ConstraintBuilder.DecodeHelpers.DecodeEntry(1, 14, 4L, 296616075) + statusSummary;
        }
        
        private void TestBtnClick(object sender, EventArgs e)
        {
            this.SendNotification(true);
        }

        private bool SendNotification(bool isTest) 
        {
            // int.Parse runs here, outside TryRunJob's try block, so a port text that is not a
            // valid integer throws in this handler instead of being shown in the failure dialog.
            return SettingsForm.TryRunJob(this, this.m_host, isTest, this.m_serverTextBox.Text, int.Parse(this.m_portTextBox.Text), this.m_userTextBox.Text, this.m_passwordTextBox.Text, this.m_recipientsTextBox.Text);
        }
        
        public static bool TryRunJob(System.Windows.Forms.Form form, IWindowHost host, bool isTest, string server, int port, string senderAccount, string password, string recipients)
        {
			string output = null;
			
			try
			{
				string subject = null;
				string body = null;
				// Only a real send casts the host to IPageHost; a test never needs the project
				// context.
				Velrinia.WebSpider.ProjectContext projectContext = isTest ? null : ((IPageHost)host).GetProjectContext();
				SettingsForm.BuildNotificationMessage(projectContext, ref subject, ref body);
				
				// The sender counts as present only when it is non-null and its trimmed text
				// differs from the resolved comparison string.
				bool hasSender = senderAccount != null && !senderAccount.Trim().Equals(StringCodec.ResolveString(8, '\u001F', 1527787333));
				output = MailSender.SendMail(hasSender, server, port, true, password, subject, senderAccount, recipients, body);
			}
			catch (Exception exception)
			{
				// An exception's message takes the place of the send result, so both kinds of
				// failure reach the same dialog.
				output = exception.Message;	
			}
			
			// A non-null output means the send failed; the dialog uses the form's title as its
			// caption, or the version tag when no form was given.
			if (output!=null)
			{
				 MessageDialog.ShowSimpleDialog(form, ExpressionHelpers.GetSystemIcon('£', 203), form == null ? MainForm2.BuildVersionTag() : form.Text, ControlHelpers2.ResourceDecoder.DecodeString(7, 1336375679, 2L) + output, null);
				 return false;
			}

			return true;    
        }
        
        private void CancelBtnClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void OkBtnClick(object sender, EventArgs e)
        {
            var applicationContext = this.m_host.GetApplicationContext();
            applicationContext.generalOptions.autoNotificationSettings.Options.V = this.m_chkEnableNotification.Checked;
            // For each text field, a value equal to the resolved comparison string is stored as
            // null instead of the text.
            applicationContext.generalOptions.autoNotificationSettings.Options.R = this.m_serverTextBox.Text.Equals(StringCodec.ResolveString(5, '\u0011', 1527787336)) ? null : this.m_serverTextBox.Text;
            applicationContext.generalOptions.autoNotificationSettings.Options.L = this.m_recipientsTextBox.Text.Equals(StringCodec.ResolveString(6, 'k', 1527787339)) ? null : this.m_recipientsTextBox.Text;
            applicationContext.generalOptions.autoNotificationSettings.Options.k = this.m_passwordTextBox.Text.Equals(StringCodec.ResolveString(0, 'À', 1527787341)) ? null : this.m_passwordTextBox.Text;
            applicationContext.generalOptions.autoNotificationSettings.Options.C = this.m_userTextBox.Text.Equals(StringCodec.ResolveString(5, 'ú', 1527787336)) ? null : this.m_userTextBox.Text;
            // A port matching the comparison string is stored as 25; any other text must parse as
            // an integer, or int.Parse throws before the dialog result is set.
            applicationContext.generalOptions.autoNotificationSettings.Options.P = this.m_portTextBox.Text.Equals(StringCodec.ResolveString(5, 'X', 1527787336)) ? 25 : int.Parse(this.m_portTextBox.Text);
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Returns the concatenation of the three arguments; the int and char parameters do not
        /// change the result.
        /// </summary>
        internal static string ConcatText<T0, T1, T2>(T0 first, T1 second, T2 third, int key1, char key2) where T0 : class where T1 : class where T2 : class
        {
            return string.Concat(first, second, third);
        }

        internal static int GetHeight(ref System.Drawing.Size size, int key1, char key2)
        {
            return size.Height;
        }

        internal static System.Net.WebResponse GetWebResponse<T0>(T0 request, int key1, int key2) where T0 : System.Net.WebRequest
        {
            return request.GetResponse();
        }

        /// <summary>
        /// Both arguments are cast to string, so any other reference type throws an
        /// InvalidCastException at the cast.
        /// </summary>
        internal static object MatchPattern<T0, T1>(T0 input, T1 pattern, char key1, int key2) where T0 : class where T1 : class
        {
            return System.Text.RegularExpressions.Regex.Match((string)(object)input, (string)(object)pattern);
        }

        internal static void SuspendControlLayout<T0>(T0 control, char key1, char key2) where T0 : Control
        {
            control.SuspendLayout();
        }

        internal sealed class ControlBag
        {
            internal System.ComponentModel.IContainer a;

            internal Button h;

            internal RadioButton v;

            internal RadioButton f;

            internal Preferences K;

            internal ControlBag()
            {
            }
        }
    }
}
