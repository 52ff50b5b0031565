/*
 * Sends an email through System.Web.Mail's SmtpMail and returns null on success or the exception
 * message on failure. SendMail builds the message, repairs a bad sender, and decides whether
 * SetMessageFields writes server, port, mode and credentials into the message's field table. The
 * static constructor sets the two ports that both methods compare against.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Web.Mail;

namespace Utilities
{
    public class MailSender
    {
        /// <summary>
        /// Set to 25; when authentication is off and the port equals this, no extra fields are
        /// written.
        /// </summary>
        public static int DefaultPort;

        /// <summary>
        /// Set to 465; this port forces the fields to be written with credentials and adds one
        /// extra flag set to true.
        /// </summary>
        public static int SslPort;

        public static void SetMessageFields(MailMessage message, string server, int port, bool useNetwork, string userName, string password)
        {
            // When this runtime version check passes, a dialog is shown and no field is set.
            if (ProjectRunner.R<Version>(JobClient.GetRuntimeVersion(912, 978), 'Â', '´') == 1 && PageResults.O<Version>(JobClient.GetRuntimeVersion(80, 18), 301, 363) == 0)
            {
                MessageDialog.ShowSimpleDialog(null, ExpressionHelpers.GetSystemIcon('ƶ', 478), MainForm2.BuildVersionTag(), ExtensionHelpers.k(387219333, 9, 2), null);
                return;
            }
            System.Runtime.InteropServices._Type messageType = OptionsPanel.GetTypeOf<object>(message, 247, 219);
            // Reads the message's field table by reflection; entries stored in it change how the
            // message is sent.
            Hashtable fields = (Hashtable)Utilities2.InvokeMemberByName<Type, object, string, Binder>(messageType as Type, StringCodec.ResolveString(6, '8', 1527787131), BindingFlags.GetProperty, null, message, null, 728, 699);
            UrlFetcher.StoreEntry<object, Hashtable, object>(fields, ExecAction.DecryptString(3, null, 531696374, 5), server, 218, 228);
            UrlFetcher.StoreEntry<object, Hashtable, object>(fields, ExtensionHelpers.k(387219069, 11, 3), port, 117, 75);
            // Stores 2 when useNetwork is true, otherwise 1.
            UrlFetcher.StoreEntry<object, Hashtable, object>(fields, ControlHelpers2.ResourceDecoder.DecodeString(6, 1336371506, 12L), useNetwork ? 2 : 1, 307, 269);
            // SendMail passes null here for an unauthenticated non-default port, so only server,
            // port and mode are set.
            if (userName != null && !OptionsPanel.MatchesText<string, string>(userName, StringCodec.ResolveString(8, '+', 1527787333), 3, 53))
            {
                fields[StringDecoder.DecodeString(1133278862, 11L, 3, 0L)] = userName;
                UrlFetcher.StoreEntry<object, Hashtable, object>(fields, ExecAction.DecryptString(13, null, 531696333, 2), 1, 124, 66);
                fields[ExecAction.DecryptString(11, null, 531696267, 6)] = password;
            }
            if (port == SslPort)
            {
                fields[ConfigHolder.TypeLookup.h(3, typeof(ProjectSection), null, 2095205146)] = true;
            }
        }

        public static string SendMail(bool authenticate, string server, int port, bool useNetwork, string password, string subject, string from, string to, string body)
        {
            string error;
            MailMessage message = new MailMessage();
            ReaderState.Ha.D<string, MailMessage>(message, to, 664, 738);
            ConnectionSettings.SetMailBody<MailMessage, string>(message, body, 755, 661);
            LoginForm.SetSender<string, MailMessage>(message, from, 383, 301);
            // Example: a from value of "bob" has no '@', so the recipient is used as the sender.
            if (ControlStyler.GetSender<MailMessage>(message, 90, '=') == null
                || OptionsPanel.MatchesText<string, string>(ControlStyler.GetSender<MailMessage>(message, 952, 'ϟ'), StringCodec.ResolveString(4, '^', 1527787337), 823, 769)
                || DownloadManager.FindCharIndex<string>(ControlStyler.GetSender<MailMessage>(message, 1016, 'Ο'), '@', 106, '\u001D') == -1
                || DownloadManager.FindCharIndex<string>(ControlStyler.GetSender<MailMessage>(message, 404, 'ǳ'), '.', 840, '\u033F') == -1)
            {
                LoginForm.SetSender<string, MailMessage>(message, to, 250, 168);
            }
            message.Subject = subject;
            // SmtpServer is static, so the last call's server applies to every later send.
            SmtpMail.SmtpServer = server;
            try
            {
                // Port 587 without authentication takes the second branch, with no credentials;
                // port 25 skips both branches.
                if (authenticate || port == SslPort)
                {
                    // Passes the sender, which may be the replaced one, as the user name.
                    SetMessageFields(message, SmtpMail.SmtpServer, port, useNetwork, message.From, password);
                }
                else if (port != DefaultPort)
                {
                    SetMessageFields(message, SmtpMail.SmtpServer, port, useNetwork, null, password);
                }
                SmtpMail.Send(message);
                error = null;
            }
            catch (Exception ex)
            {
                // Failures are returned as text rather than thrown.
                error = ex.Message;
            }
            return error;
        }

        static MailSender()
        {
            Bootstrap.Q();
            DefaultPort = 25;
            SslPort = 465;
        }
    }
}
