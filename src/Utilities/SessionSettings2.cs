/*
 * Holds a settings entity whose Timeout value comes from one of three places: a native holder in
 * the field target, an exception when only comHandle is set, or the local values dictionary
 * otherwise. The constructors pass defaults, a native session or a reader source to the base
 * class, and the static constructor calls Bootstrap.Q before any use of the type. The static
 * helpers each wrap one framework call and act only when the XOR of their two numeric arguments
 * equals a fixed constant; otherwise they do nothing or return a fallback.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Utilities
{
    public sealed class SessionSettings2 : EntityBase, IDisplayable
    {
        public SessionSettings2() : base(Defaults.j)
        {
        }

        internal
        SessionSettings2(NativeSession session)
            : base(session, ObjectKind.RecursionGuardFor_ItemsPropertyChanged)
        {
        }

        internal
        SessionSettings2(ReaderSource source)
            : base(source)
        {
        }

        static SessionSettings2()
        {
            Bootstrap.Q();
        }

        [XmlIgnore]
        [DefaultValue(typeof(TimeSpan), "00:00:00")]
        public TimeSpan Timeout
        {
            get
            {
                // The native holder takes priority: its raw value is converted through
                // NativeReader.r and the dictionary is not read.
                if (null != this.target)
                    return NativeReader.r(((ValueHolder)(object)this.target).p());

                if (null != this.comHandle)
                    throw new FormHelpers();

                // A missing entry yields TimeSpan.Zero, the same value the DefaultValue attribute
                // declares.
                if (!this.values.ContainsKey(ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(11, 1361769705, 0, 3)))
                    return TimeSpan.Zero;

                return (TimeSpan) this.values[
                                        ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(10, 1361769705, 6, 3)];
            }
            set
            {
                // When the holder exists, the value is written there only, and the early return
                // leaves the dictionary untouched.
                if (null != this.target)
                {
                    ((ValueHolder)(object)this.target).w(NativeReader.E(value));
                    return;
                }

                if (null != this.comHandle)
                    throw new FormHelpers();

                this.values[ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(6, 1361769710, 9, 4)]
                                                                             = value;
            }
        }

        protected override string Describe()
        {
            return TextResources.GetCaptionText();
        }

        internal static void L<T0, T1>(T0 control, T1 handler, char salt, char key) where T0 : Control where T1 : class
        {
            control.TextChanged += (EventHandler)(object)handler;
        }

        internal static long p<T0>(T0 file, char salt, int key) where T0 : class
        {
            return ((System.IO.FileInfo)(object)file).Length;
        }

        internal static DialogResult ShowDialogResult<T0>(T0 dialog, int key, char salt) where T0 : CommonDialog
        {
            // The dialog is shown only when salt XOR key is 119, for example key 0 with salt 119;
            // any other pair returns DialogResult.None without showing it.
            if ((salt ^ key) - 119 == 0)
                return dialog.ShowDialog();

            return DialogResult.None;
        }

        internal static void SetUserAgent<T0, T1>(T1 request, T0 userAgent, char salt, int key) where T0 : class where T1 : HttpWebRequest
        {
            if ((key ^ salt) - 48 == 0)
                request.UserAgent = (string)(object)userAgent;
        }

        internal static void ActivateOrClose<T0>(T0 form, char salt, int key) where T0 : Form
        {
            // An XOR of 35 activates the form and 36 closes it. With key 0 and salt 36, the switch
            // value is 1, so the form closes. Any other result does nothing.
            switch ((key ^ salt) - 35)
            {
                case 0:
                    form.Activate();
                    break;
                case 1:
                    form.Close();
                    break;
            }
        }

        internal static void SetButtonEnabled<T0>(T0 button, bool enabled, char salt, int key) where T0 : ToolBarButton
        {
            if ((key ^ salt) - 35 == 0)
                button.Enabled = enabled;
        }

        internal static int GetPaddingRight(ref Padding padding, char key, char salt)
        {
            // When the XOR is not 116, the padding is ignored and 4 is returned.
            if ((salt ^ key) - 116 == 0)
                return padding.Right;

            return 4;
        }

        internal static void SetCaptionVisible<T0>(T0 grid, bool visible, char salt, short key) where T0 : DataGrid
        {
            if ((salt ^ key) - 29 == 0)
                grid.CaptionVisible = visible;
        }

        internal static string GetAbsoluteUri<T0>(T0 uri, int key, char salt) where T0 : Uri
        {
            // A mismatched pair returns null, so callers must handle a null result.
            if ((salt ^ key) - 93 == 0)
                return uri.AbsoluteUri;

            return null;
        }
    }

}
