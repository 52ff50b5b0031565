/*
 * PatternMatcher is a Regex whose constructors first pass every pattern through NormalizePattern.
 * NormalizePattern builds a string in five chained ConcatOrReplace steps from decoded strings and
 * the input, then applies a final Regex.Replace. A static constructor calls Bootstrap.Q before the
 * type is used. The remaining internal methods each return a framework value directly, and their
 * trailing seed arguments play no part in the result.
 */
using System;
using System.Text.RegularExpressions;
using System.Net.Sockets;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;


namespace Utilities
{
    public class PatternMatcher : Regex
    {
        /// <summary>
        /// Both constructors hand the pattern to NormalizePattern before the Regex base sees it, so
        /// the compiled expression is the normalized form rather than the raw input.
        /// </summary>
        public PatternMatcher(string pattern, RegexOptions option) : base(NormalizePattern(pattern), option)
        {

        }
        /// <summary>
        /// With no options given, matching ignores case, is compiled, and ignores unescaped
        /// whitespace and # comments in the normalized pattern.
        /// </summary>
        public PatternMatcher(string pattern) : base(NormalizePattern(pattern),
            RegexOptions.IgnoreCase
            | RegexOptions.Compiled
            | RegexOptions.IgnorePatternWhitespace)
        {

        }
        public static string NormalizePattern(string o0)
        {
            // The input o0 enters twice, through ShutdownHelper.S here and through
            // ConfigHolder.TypeLookup.h in the next step; each later call feeds the previous
            // result oo back in as its first argument.
            var oo = PageResults.FilteredEnumerator.ConcatOrReplace<string, string, string>(
                StringDecoder3.DecodeString(4, 1820859015, null),
                ShutdownHelper.S<string>(o0, 4, 102),
                ControlHelpers2.ResourceDecoder.DecodeString(2, 1336371498, 6L), 188, 223);
            oo = PageResults.FilteredEnumerator.ConcatOrReplace<string, string, string>(oo,
                ConfigHolder.TypeLookup.h(0, typeof(ResponseWrapper), o0, 2095205304),
                ConstraintBuilder.DecodeHelpers.DecodeEntry(4, 15, 1L, 296619980), 351, 315);
            oo = PageResults.FilteredEnumerator.ConcatOrReplace<string, string, string>(oo,
                StringDecoder3.DecodeString(0, 1820858937, null),
                ControlHelpers2.ResourceDecoder.DecodeString(6, 1336371495, 5L), 725, 689);
            oo = PageResults.FilteredEnumerator.ConcatOrReplace<string, string, string>(oo,
                ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(20, 1361769811, 15, 8),
                ControlHelpers2.ResourceDecoder.DecodeString(6, 1336371498, 7L), 913, 1013);
            oo = PageResults.FilteredEnumerator.ConcatOrReplace<string, string, string>(oo,
                ExtensionHelpers.k(387217867, 10, 5),
                ConstraintBuilder.DecodeHelpers.DecodeEntry(0, 6, 3L, 296619981), 58, 94);

            // The last step is the static Regex.Replace run on oo with a decoded pattern and
            // replacement, and its output is what the constructors compile.
            return Replace(oo, ControlHelpers2.ResourceDecoder.DecodeString(5, 1336371612, 9L),
                ConstraintBuilder.DecodeHelpers.DecodeEntry(1, 3, 8L, 296619304));

        }
        /// <summary>
        /// Bootstrap.Q runs once, before any static member or constructor of the type is used.
        /// </summary>
        static PatternMatcher()
        {
            Bootstrap.Q();
        }
        internal static bool IsNotGreater(TimeSpan first, TimeSpan second, char seed1, int seed2)
        {
            return first <= second;
        }
        internal static void AddPair<T0, T1, T2>(T0 collection, T2 name, T1 value, char seed1, int seed2) where T0 : NameValueCollection where T1 : class where T2 : class

        {                
                collection.Add((string)(object)name, (string)(object)value);
        }
        internal static OperatingSystem GetOperatingSystem(char seed1, char seed2)
        {
            return Environment.OSVersion;
        }
        internal static string ConcatStrings<T0, T1>(T1 first, T0 second, char seed1, char seed2) where T0 : class where T1 : class
        {
            return string.Concat((string)(object)first, (string)(object)second);
        }
        internal static FormWindowState GetWindowState<T0>(T0 form, int seed1, char seed2) where T0 : Form
        {
            return form.WindowState;
        }
        internal static TimeSpan GetElapsed(ref DateTime end, DateTime start, int seed1, short seed2)
        {
            return end.Subtract(start);
        }
        internal static string JoinAsString<T0>(T0 value, short seed1, char seed2)
        {
            return string.Concat((object)value);
        }
    }
}
