/*
 * UiHelpers holds small helpers for parsing text with a fallback value, for reading and writing
 * nested registry keys, and for converting between bool and int. It also holds thin wrappers over
 * WinForms, encoding and system-colour members. The static constructor calls Bootstrap.Q first.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Text;

using System.Drawing;

namespace Utilities
{
    public class UiHelpers
    {
        /// <summary>
        /// There are at most two parse attempts. If the full text throws, its last character is
        /// cut, fe flips to false and the loop runs again. If the shorter text also throws, fe
        /// flips back to true and the loop breaks. So "abc" is tried, then "ab", and otherwise
        /// defaultVal is returned. An unknown kind throws on both tries and also ends in
        /// defaultVal.
        /// </summary>
        public static object TryGetOrDefault(string text, Kind kind, object defaultVal)
        {
            object valor = null;
            var fe = true;
            while (true)
            {
                try
                {
                    string tmModel = text;
                    switch (kind)
                    {
                        case Kind.Quick:
                            valor = EnumerableHelper.e<string>(tmModel, '\u016A', '\u0128');
                            break;
                        case Kind.Normal:
                            valor = ComponentCollection.ComponentEnumerator.ParseDate<string>(tmModel, '\u031B', 840);
                            break;
                        default:
                            throw new Exception("internal error");
                    }
                    return valor;
                }
                catch
                {
                    // Text that is null or shorter than two characters cannot be cut, so the first
                    // failure returns defaultVal at once.
                    if (text != null && text.Length >= 2)
                    {
                        text = text.Substring(0, text.Length - 1);
                    }
                    else
                    {
                        break;
                    }
                    fe = !fe;
                }
                if (fe)
                {
                    break;
                }
            }
            return defaultVal;
        }
        public  static void SetRegistryValue(RegistryKey registryKey, string name, object property)
        {
            if (property != null)
            {
                registryKey.SetValue(name, property);
            }
            else
            {
                // A null property is not written; the key and name go to HelperException.g
                // instead.
                StringDecoder.HelperException.g<RegistryKey, string>(registryKey, name, false, 494, 440);
            }
        }
        /// <summary>
        /// Each separator-split segment is opened beneath the key opened before it. The first
        /// segment that is missing returns null, and a null SubKeyName throws on Split.
        /// </summary>
        public static RegistryKey OpenNestedKey(RegistryKey Key, string SubKeyName)
        {
            string[] array = SubKeyName.Split(new[]
            {
                PathConstants.Separator
            });

            foreach (string key in array)
            {
                Key = Key.OpenSubKey(key);
                if (Key == null)
                {
                    return null;
                }
            }
            return Key;
        }
        public static int BoolToInt(bool b)
        {
            if (b)
            {
                return 1;
            }
            return 0;
        }
        /// <summary>
        /// Any non-zero value is true, so -1 and 2 both map to true, and BoolToInt of either gives
        /// 1.
        /// </summary>
        public static bool IntToBool(int num)
        {
            return num != 0;
        }
        static UiHelpers()
        {
            Bootstrap.Q();
        }
        internal sealed class ShortHolder
        {
            internal short Value;
        }
        /// <summary>
        /// Quick routes TryGetOrDefault through EnumerableHelper.e, and Normal through ParseDate.
        /// </summary>
        public enum Kind : byte
        {
            Normal = 0,
            Quick = 1,
        }

        internal static void ShowControl<T0>(T0 control, char seed1, char seed2) where T0 : Control

        {              
                control.Show();
        }
        internal static void SetTabImage<T0>(T0 page, int imageIndex, short seed1, char seed2) where T0 : TabPage

        {
                page.ImageIndex = imageIndex;
        }
        internal static Encoding GetEncodingByName<T0>(T0 name, int seed1, char seed2) where T0 : class
        {
            return Encoding.GetEncoding((string)(object)name);
        }
        internal static Color GetBorderColor(int seed1, char seed2)
        {
            return SystemColors.InactiveBorder;
        }
    }
}
