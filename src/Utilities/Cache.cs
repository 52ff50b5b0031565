/*
 * Converts between integers, byte arrays and uppercase hexadecimal text using its own digit
 * arithmetic, and reads member or method names out of lambda expression trees. ToHexString builds
 * digits low-order first and passes them to ReverseString. PadHex widens that output, BytesToHex
 * joins the padded form of each byte, and HexToBytes reverses this through ParseHex, two
 * characters at a time. The other static helpers each forward to one framework member.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace Utilities {
    public class HexConverter {
        public static string ReverseString(string a) {
            string text = StringCodec.ResolveString(0, '¯', 1527787341);
            for (int i = a.Length - 1; i >= 0; i--) {
                text += a[i];
            }
            return text;
        }

        /// <summary>
        /// Works from the rightmost character, weighting each digit by 16 to the power of its
        /// distance from the end: "1f" becomes "1F", F gives 15 and 1 gives 16, for 31. Any
        /// character outside 0-9 and A-F makes the whole result 0.
        /// </summary>
        public static int ParseHex(string a) {
            int result = 0;
            a = a.ToUpper();
            char[] chars = a.ToCharArray();
            for (int i = chars.Length - 1; i >= 0; i--) {
                if (chars[i] >= '0' && chars[i] <= '9') {
                    result += (chars[i] - 48) * (int)Math.Pow(16d, chars.Length - 1 - i);
                } else if (chars[i] >= 'A' && chars[i] <= 'F') {
                    // Subtracting 55 maps 'A' (65) to 10 through 'F' (70) to 15.
                    result += (chars[i] - 55) * (int)Math.Pow(16d, chars.Length - 1 - i);
                } else {
                    return 0;
                }
            }
            return result;
        }

        public static string ToHexString(int a) {
            int digit;
            int position = 1;
            string text = StringCodec.ResolveString(8, '\u008B', 1527787333);
            // Each pass extracts the digit at the current power of 16. For 31, pass one appends F
            // and pass two appends 1, then the loop stops because 30 is not above 256.
            while (a + 15 > Math.Pow(16d, position - 1)) {
                digit = (int)(a % Math.Pow(16d, position));
                digit = (int)(digit / Math.Pow(16d, position - 1));
                if (digit > 9) {
                    text += (char)(digit + 55);
                } else {
                    text += (char)(digit + 48);
                }
                a -= digit;
                position++;
            }
            return ReverseString(text);
        }

        public static string PadHex(int a, int b) {
            string hex = ToHexString(a);
            string padding = StringCodec.ResolveString(4, 'ù', 1527787337);
            // Adds one CollectionCloner.V result for each character the hex text is short of b; at
            // width b or more nothing is added.
            for (int i = 0; i < b - hex.Length; i++) {
                padding += CollectionCloner.V(3, 10, 425939447, null);
            }
            return padding + hex;
        }

        public static string BytesToHex(byte[] a) {
            string text = StringCodec.ResolveString(2, 'b', 1527787343);
            foreach (byte value in a) {
                text += PadHex(value, 2);
            }
            return text;
        }

        public static byte[] HexToBytes(string a) {
            // Output length is a.Length / 2. With an odd length the last Substring(i, 2) runs past
            // the end and throws ArgumentOutOfRangeException. A pair that ParseHex rejects becomes
            // 0.
            byte[] bytes = new byte[a.Length / 2];
            for (int i = 0; i < a.Length; i += 2) {
                bytes[i / 2] = (byte)ParseHex(a.Substring(i, 2));
            }
            return bytes;
        }
    }

    public class MemberNameResolver<T> {
        public string GetMemberName<TResult>(Expression<Func<T, TResult>> a) {
            // Only a direct member access such as x => x.Name passes; other bodies throw.
            MemberExpression body = a.Body as MemberExpression;
            if (body == null) {
                throw new InvalidOperationException(StringCodec.ResolveString(5, '\u008F', 1527787002));
            }
            return body.Member.Name;
        }

        public string GetMethodName(Expression<Func<T, object>> a) {
            MethodCallExpression body = a.Body as MethodCallExpression;
            if (body == null) {
                throw new InvalidOperationException(ConstraintBuilder.DecodeHelpers.DecodeEntry(2, 10, 13L, 296619495));
            }
            return body.Method.Name;
        }
    }

    public static class ExpressionHelpers {
        public static string GetPropertyName<TSource, TResult>(Expression<Func<TSource, TResult>> a) {
            // A non-member body fails here through the cast with InvalidCastException, not a
            // custom message.
            return ((MemberExpression)a.Body).Member.Name;
        }

        internal static Icon GetSystemIcon(char key1, short key2) {
            // key1 XOR key2 picks the icon: 104 gives Error, 105 gives Warning, and anything else
            // gives null.
            switch ((key1 ^ key2) - 104) {
            case 0:
                return SystemIcons.Error;
            case 1:
                return SystemIcons.Warning;
            default:
                return null;
            }
        }

        internal static Expression GetLambdaBody<T0>(T0 a, int key1, short key2) where T0 : LambdaExpression {
            return a.Body;
        }

        internal static void AddNameValues<T0, T1>(T0 a, T1 b, int key1, int key2) where T0 : NameValueCollection where T1 : NameValueCollection {
            a.Add(b);
        }

        internal static bool TryCreateUri<T0>(T0 a, UriKind kind, ref Uri uri, int key1, int key2) where T0 : class {
            // A non-string argument fails the cast with InvalidCastException; an unparseable
            // string makes Uri.TryCreate return false.
            return Uri.TryCreate((string)(object)a, kind, out uri);
        }

        internal static void SetHelpLink<T0, T1>(T1 a, T0 b, short key1, int key2) where T0 : class where T1 : Exception {
            a.HelpLink = (string)(object)b;
        }

        internal static void SetToolTipText<T0, T1>(T0 a, T1 b, short key1, char key2) where T0 : ToolBarButton where T1 : class {
            a.ToolTipText = (string)(object)b;
        }

        internal static void SelectText<T0>(T0 a, int start, int length, char key1, short key2) where T0 : TextBoxBase {
            a.Select(start, length);
        }

        internal static void SetReadOnly<T0>(T0 a, bool value, short key1, char key2) where T0 : DataGridTableStyle {
            a.ReadOnly = value;
        }
    }
}
