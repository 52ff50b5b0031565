/*
 * Builds an error label from the shared context and offers static pass-throughs that read a
 * WebClient's headers and a FileDialog's file name and set a DataGridColumnStyle's header text.
 */
using System.Net;
using System.Windows.Forms;

namespace Utilities
{
    public class ControlHelpers5 : ErrorBase
    {
        internal ControlHelpers5(ControlContext context) : base(context)
        {
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetLabel()
        {
            // The label text comes from FormatText, given the decoded string plus Context as an
            // int and that int minus two.
            return RoundedPanel.FormatText<object, string, object>(StringDecoder.DecodeString(1133277453, 0L, 4, 3L), (object)((int)Context - 2), (object)(int)Context, 787, 795);
        }

        static ControlHelpers5()
        {
            // Runs once, before the type's first use.
            Bootstrap.Q();
        }

        internal static WebHeaderCollection ReadHeaders<T0>(T0 client, char first, char second) where T0 : WebClient
        {
            return client.Headers;
        }

        internal static string GetFileName<T0>(T0 dialog, int first, short second) where T0 : FileDialog
        {
            return dialog.FileName;
        }

        internal static void SetHeaderText<T0, T1>(T0 column, T1 text, int first, char second) where T0 : DataGridColumnStyle where T1 : class
        {
            // The char and int arguments are unused; a non-null T1 that isn't a string throws
            // InvalidCastException here.
            column.HeaderText = (string)(object)text;
        }
    }
}
