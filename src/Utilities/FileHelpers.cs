/*
 * Asks the user for a file through an open-file dialog and returns its lines joined into a
 * StringBuilder, or null when the dialog is not accepted. The dialog is configured by a run of
 * helper calls before it is shown, with built-in fallbacks when the extension or filter argument
 * is null. A nested Regex subclass compiles an escaped caller pattern that has been rewritten and
 * wrapped in fixed fragments. The other members forward a single property read or write to a
 * framework object.
 */
using System;
using System.IO;
using System.Management;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Utilities
{
    public static class FileHelpers
    {
        public static StringBuilder ReadSelectedFile(string title, string filter, string defaultExtension)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            ControlFinder.ControlFinder.DialogOptions.Apply<FileDialog>(dialog, true, 'ˮ', 645);
            UrlFetcher.ApplyDialogOptions<FileDialog>(dialog, true, 378, 322);
            StringConcatenator.ApplyOption<FileDialog>(dialog, true, '\u0307', 796);
            // A null defaultExtension falls back to a built-in string; the next line applies the
            // same fallback to a null filter.
            ControlHelpers3.SetDefaultExtension<FileDialog, string>(dialog, defaultExtension == null ? ExecAction.DecryptString(9, null, 531696140, 5) : defaultExtension, 389, 419);
            ControlHelpers6.SetFileFilter<string, FileDialog>(dialog, filter == null ? StringDecoder.DecodeString(1133278908, 5L, 2, 0L) : filter, 'Ö', 231);
            // FileDialog filter indices start at 1, so 2 preselects the second entry of the filter
            // string.
            ControlHelpers2.ResourceDecoder.SetFilterIndex<FileDialog>(dialog, 2, '\u0304', 857);
            LinkTagView.SetDialogTitle<string, FileDialog>(dialog, title, 'ŵ', 334);
            // Any result other than OK, such as Cancel, returns null, so callers must check before
            // using the builder.
            if (SessionSettings2.ShowDialogResult<CommonDialog>(dialog, 972, 'λ') != DialogResult.OK)
            {
                return null;
            }

            StreamReader streamReader = new StreamReader(ControlHelpers5.GetFileName<FileDialog>(dialog, 338, 307));
            StringBuilder stringBuilder = new StringBuilder();
            while (!streamReader.EndOfStream)
            {
                string text = streamReader.ReadLine();
                stringBuilder.Append(text);
                // ReadLine strips the original line endings, and a fixed separator is appended
                // after every line including the last, so a two-line file yields two separators.
                stringBuilder.Append(StringDecoder.DecodeString(1133278924, 0L, 1, 14L));
            }
            streamReader.Close();
            return stringBuilder;
        }

        internal static string GetMemberName<T0>(T0 member, int check1, char check2) where T0 : MemberInfo
        {
            return member.Name;
        }

        internal static Group GetGroup<T0>(T0 groups, int index, short check1, char check2) where T0 : GroupCollection
        {
            return groups[index];
        }

        internal static PropertyDataCollection GetProperties<T0>(T0 managementObject, short check1, char check2) where T0 : ManagementBaseObject
        {
            return managementObject.Properties;
        }

        public class PatternMatcher : Regex
        {
            public PatternMatcher(string pattern) : base(BuildPattern(pattern))
            {
            }

            public PatternMatcher(string pattern, RegexOptions options) : base(BuildPattern(pattern), options)
            {
            }

            public static string BuildPattern(string pattern)
            {
                // The input is escaped first so metacharacters match literally, then two
                // replacements run on the escaped text before the prefix and suffix are added.
                // Because replacement follows escaping, the search strings must match the escaped
                // form.
                return StringDecoder3.DecodeString(1, 1820859010, null) + StringConcatenator.Replace<string, string, string>(StringConcatenator.Replace<string, string, string>(ShutdownHelper.Escape<string>(pattern, 770, 864), ControlHelpers2.ResourceDecoder.DecodeString(0, 1336371489, 4L), ConstraintBuilder.DecodeHelpers.DecodeEntry(1, 13, 7L, 296619977), 207, 199), ConstraintBuilder.DecodeHelpers.DecodeEntry(6, 10, 1L, 296619979), ControlHelpers2.ResourceDecoder.DecodeString(0, 1336371500, 4L), 580, 588) + ControlHelpers2.ResourceDecoder.DecodeString(8, 1336371488, 10L);
            }

            internal static IntPtr ToUnmanagedString<T0>(T0 text, short check1, int check2) where T0 : class
            {
                // The caller owns the returned unmanaged buffer and must release it with
                // Marshal.FreeCoTaskMem.
                return Marshal.StringToCoTaskMemUni((string)(object)text);
            }

            internal static MethodInfo FindMethod<T0, T1>(T0 type, T1 name, char check1, short check2) where T0 : Type where T1 : class
            {
                return type.GetMethod((string)(object)name);
            }

            internal static object GetSelectedItem<T0>(T0 comboBox, char check1, int check2) where T0 : ComboBox
            {
                return comboBox.SelectedItem;
            }

            internal static void SetInitVector<T0>(T0 algorithm, byte[] initVector, char check1, short check2) where T0 : SymmetricAlgorithm
            {
                // The IV setter throws CryptographicException unless the array length matches the
                // algorithm's block size in bytes.
                algorithm.IV = initVector;
            }

            internal static Menu.MenuItemCollection GetMenuItems<T0>(T0 menu, int check1, int check2) where T0 : Menu
            {
                return menu.MenuItems;
            }

            internal static void SetAppearance<T0>(T0 toolBar, ToolBarAppearance appearance, short check1, char check2) where T0 : ToolBar
            {
                toolBar.Appearance = appearance;
            }

            internal sealed class Payload
            {
                internal string Text;

                internal Payload()
                {
                }
            }
        }
    }
}
