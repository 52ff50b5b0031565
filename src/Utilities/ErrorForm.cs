/*
 * A MessageDialog that reports exceptions, filled through ConfigureContent with decoded captions,
 * a system icon and three handlers. Two static handlers build it from an exception and show it
 * modally. One passes true for console, and the other passes false. The form's handlers copy the
 * details text, record the checkbox into the static SuppressFurtherErrors flag and close with
 * Ignore, or call ShutdownHelper.Shutdown. Only OnThreadException reads that flag, so a choice
 * made on one form silences later thread exceptions for the rest of the process.
 */
using System;
using System.Windows.Forms;

namespace Utilities
{
    public class ErrorForm : MessageDialog
    {
        public static bool SuppressFurtherErrors;

        public ErrorForm(string appName, string subject, string body, bool console)
        {
            string copyCaption;
            string heading = null;
            string closeCaption = null;

            // In console mode only copyCaption is set, so heading and closeCaption stay null when
            // they reach ConfigureContent.
            if (console)
                copyCaption = IntKeyResolver.MenuHeaderSource(387215773, 0, 7);
            else
            {
                copyCaption = ExecAction.DecryptString(5, null, 531694339, 5);
                heading = HashProvider.MenuLabelLookup(7, 2, 425940986, appName);
                closeCaption = ControlHelpers2.ResourceDecoder.DecodeString(3, 1336371568, 0L);
            }

            this.ConfigureContent(appName, ExpressionHelpers.GetSystemIcon('\u02f0', 664).ToBitmap(), copyCaption
                , subject, heading, body, ConstraintBuilder.DecodeHelpers.DecodeEntry(6, 10, 2L, 296618458)
                , closeCaption, ExecAction.DecryptString(0, null, 531694130, 8)
                , new EventHandler(this.OnUndoRequested)
                , new EventHandler(this.OnIgnoreClicked)
                , new EventHandler(OnHelpRequested));
        }

        public void OnUndoRequested(object sender, EventArgs e)
        {
            // Selecting everything before Copy puts the whole details text on the clipboard, not
            // just the current selection.
            this.DetailsBox.SelectAll();
            this.DetailsBox.Copy();
            this.DetailsBox.Undo();
        }

        public void OnIgnoreClicked(object sender, EventArgs e)
        {
            // The flag is static, so it outlives this form and applies to every later thread
            // exception.
            SuppressFurtherErrors = this.DontAskCheckBox.Checked;
            this.DialogResult = DialogResult.Ignore;
            this.Close();
        }

        public static void OnHelpRequested(object sender, EventArgs e)
        {
            // Static, so it can be handed to ConfigureContent without touching the form instance.
            ShutdownHelper.Shutdown();
        }

        public static void OnUnhandledException(object sender
            , UnhandledExceptionEventArgs e)
        {
            string subject;
            string body;
            Exception ex;

            // ExceptionObject is typed as object and need not be an Exception, in which case the
            // as-cast yields null.
            ex = e.ExceptionObject as Exception;

            // The is-test is false for null, so this branch runs only when the cast succeeded.
            if ((ex is Exception))
            {
                subject = ex.Message;
                body = ex.ToString();
            }
            else
            {
                subject = e.ExceptionObject.GetType().ToString();
                // The decoded format receives the type name, the object's ToString text and a
                // newline as arguments 0, 1 and 2.
                body = string.Format(IntKeyResolver.MenuHeaderSource(387215366, 8, 8)
                    , subject
                    , e.ExceptionObject.ToString()
                    , Environment.NewLine);
            }

            // The title joins a decoded prefix with the version tag, and console is true, so the
            // form takes the shorter caption branch.
            ErrorForm frm = new ErrorForm(ExecAction.DecryptString(14, null, 531694118, 5) + MainForm2.BuildVersionTag()
                , subject
                , body
                , true);

            frm.ShowDialog();
        }

        public static void OnThreadException(object sender
            , System.Threading.ThreadExceptionEventArgs e)
        {
            // After the user ticks the box and ignores, later thread exceptions show no dialog.
            // Mono raises ThreadException for every thread, so the abort that ends the splash
            // thread arrives here too; it is not an error of the main window.
            if (SuppressFurtherErrors || e.Exception is System.Threading.ThreadAbortException)
                return;

            // Passing false for console makes the form also set the heading and close caption, and
            // here the title is the bare version tag.
            new ErrorForm(MainForm2.BuildVersionTag()
                , e.Exception.Message
                , e.Exception.ToString()
                , false)
                .ShowDialog();
        }
    }
}
