/*
 * Static string helpers for URLs and file paths: they replace characters that are reserved in file
 * names, pull the file name, directory or server root out of a URL, and resolve a relative
 * reference against a base URL. Each method works only on its arguments and keeps no state between
 * calls. CombinePaths calls TrimLeadingDotSlash on every pass of its parent-folder loop. The
 * remaining members are thin typed wrappers over XmlReader, string and Rectangle, plus a small
 * holder of two lists.
 */
#pragma warning disable 1591

namespace Utilities
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Collections;
    using System.Security.Cryptography;
    using Microsoft.Win32;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Management;
    using System.Xml;

    public static class PathHelper
    {
        public static string ReplaceInvalidPathChars(string path, char replacement)
        {
            if (path == null)
            {
                return null;
            }
            // The work is done on a copy of the characters, so each reserved character is swapped
            // one for one and the length is kept; for example ("a/b:c", '_') gives "a_b_c".
            char[] chars = path.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                switch (chars[i])
                {
                    case '\\':
                    case '/':
                    case ':':
                    case '*':
                    case '?':
                    case '"':
                    case '<':
                    case '>':
                    case '|':
                        chars[i] = replacement;
                        break;
                }
            }
            return new string(chars);
        }

        public static string SubstringAfterColon(string path)
        {
            int index = RegistryHelper.IndexOfLastChar<string>(NetworkUtilities.NormalizePathText<string>(path, 642, 'ː'), PathConstants.Separator, 715, 762);
            if (index == -1)
            {
                if (path.Length == 0)
                {
                    return null;
                }
                return path;
            }
            // When the separator is the last character, nothing follows it, so null is returned
            // rather than an empty string.
            if (index + 1 == JobClient.ParseLength<string>(path, 749, '˗'))
            {
                return null;
            }
            return SessionSettings.SliceText<string>(path, index + 1, 517, 522);
        }

        public static string GetFileName(string url)
        {
            int index = DownloadManager.FindCharIndex<string>(url, ':', 943, 'Ϙ');
            if (index != -1)
            {
                url = SessionSettings.SliceText<string>(url, index + 3, 1021, 1010);
            }
            index = RegistryHelper.IndexOfLastChar<string>(url, '#', 141, 188);
            if (index != -1)
            {
                url = ParsingCoordinator.ExtractSubstring<string>(url, 0, index, 768, 880);
            }
            index = RegistryHelper.IndexOfLastChar<string>(url, '?', 959, 910);
            if (index != -1)
            {
                url = ParsingCoordinator.ExtractSubstring<string>(url, 0, index, 424, 472);
            }
            // With no '/' left, LastIndexOf gives -1 and the whole string is kept; a trailing '/'
            // leaves an empty name, which becomes null below.
            string fileName = url.Substring(url.LastIndexOf('/') + 1).Trim();
            if (fileName.Length == 0)
            {
                return null;
            }
            return fileName;
        }

        public static bool IsValidDrivePath(string path)
        {
            int colonIndex = DownloadManager.FindCharIndex<string>(path, ':', 997, 'Β');
            if (colonIndex == -1)
            {
                return false;
            }
            // The colon must sit within the first twelve characters and, as checked next, before
            // any '?', so a colon inside a query string does not count.
            if (colonIndex >= 12)
            {
                return false;
            }
            int queryIndex = DownloadManager.FindCharIndex<string>(path, '?', 996, 'Γ');
            if (queryIndex == -1)
            {
                return true;
            }
            return colonIndex < queryIndex;
        }

        public static string TrimLeadingDotSlash(ref string path)
        {
            if (DelimiterSettingsDialog.StartsWithText<string, string>(path, ExtensionHelpers.k(387219336, 18, 4), 351, 258))
            {
                // The path is passed by ref, so the caller's variable loses its first two
                // characters as well.
                path = SessionSettings.SliceText<string>(path, 2, 757, 762);
            }
            return path;
        }

        public static string CombinePaths(string sUrl, string sFullRelationPath, string sCurrentFile)
        {
            if (JobClient.ParseLength<string>(sCurrentFile, 292, 'Ğ') == 0)
            {
                return sUrl;
            }
            if (OptionsPanel.MatchesText<string, string>(sCurrentFile, ControlHelpers2.ResourceDecoder.DecodeString(3, 1336371503, 7L), 404, 418))
            {
                return sUrl;
            }
            if (DelimiterSettingsDialog.StartsWithText<string, string>(sCurrentFile, ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(5, 1361769950, 7, 4), 583, 538))
            {
                return ErrorBase.ConcatStrings<string, string>(StringDecoder.DecodeString(1133278896, 10L, 2, 2L), sCurrentFile, '̠', '́');
            }
            int levels = 0;
            int hostStart = DownloadManager.FindCharIndex<string>(sUrl, ':', 214, '¡') + 2;
            sUrl = StringDecoder.HelperException.TrimText<string>(sUrl, new char[] { '/' }, 244, 'þ');
            if (DelimiterSettingsDialog.StartsWithText<string, string>(sCurrentFile, StringDecoder.DecodeString(1133278905, 3L, 3, 6L), 663, 714))
            {
                int slashIndex = ControlLocator.J<string>(sUrl, '/', hostStart + 1, 563, 634);
                if (slashIndex == -1)
                {
                    return ErrorBase.ConcatStrings<string, string>(sUrl, sCurrentFile, 'ŕ', 'Ŵ');
                }
                return ErrorBase.ConcatStrings<string, string>(ParsingCoordinator.ExtractSubstring<string>(sUrl, 0, slashIndex, 410, 490), sCurrentFile, 'ϰ', 'ϑ');
            }
            // Each pass strips the leading prefix that TrimLeadingDotSlash checks, then drops
            // three characters and counts one level to go up.
            while (DelimiterSettingsDialog.StartsWithText<string, string>(TrimLeadingDotSlash(ref sCurrentFile), StringDecoder3.DecodeString(3, 1820859036, null), 504, 421))
            {
                sCurrentFile = SessionSettings.SliceText<string>(sCurrentFile, 3, 363, 356);
                levels++;
            }
            while (levels != 0)
            {
                int lastSlash = RegistryHelper.IndexOfLastChar<string>(sUrl, '/', 51, 2);
                if (lastSlash == hostStart || lastSlash == -1)
                {
                    break;
                }
                sUrl = sUrl.Substring(0, lastSlash);
                levels--;
            }
            // A reference that begins with '?' is query-only, so it is attached to the caller's
            // relation path, if one is given, before the join.
            if (sFullRelationPath != null && sCurrentFile.Length > 0 && sCurrentFile[0] == '?')
            {
                sCurrentFile = sFullRelationPath + sCurrentFile;
            }
            return sUrl + StringDecoder.DecodeString(1133278908, 0L, 6, 10L) + sCurrentFile;
        }

        public static string GetDirectoryPath(string url, bool assumeFolder)
        {
            int hashIndex = RegistryHelper.IndexOfLastChar<string>(url, '#', 673, 656);
            if (hashIndex != -1)
            {
                url = ParsingCoordinator.ExtractSubstring<string>(url, 0, hashIndex, 360, 280);
            }
            int queryIndex = RegistryHelper.IndexOfLastChar<string>(url, '?', 499, 450);
            if (queryIndex != -1)
            {
                url = url.Substring(0, queryIndex);
                // When there is a query, the part before it is cut back to its last '/', keeping
                // the slash.
                return url.Substring(0, url.LastIndexOf('/') + 1);
            }
            if (RoundedPanel.GetCharAt<string>(url, JobClient.ParseLength<string>(url, 410, 'Ơ') - 1, 736, 652) == '/')
            {
                return url;
            }
            int dotIndex = RegistryHelper.IndexOfLastChar<string>(url, '.', 296, 281);
            int slashIndex = RegistryHelper.IndexOfLastChar<string>(url, '/', 159, 174);
            int colonIndex = DownloadManager.FindCharIndex<string>(url, ':', 321, 'Ķ');
            if (slashIndex == colonIndex + 2)
            {
                return url + "/";
            }
            if (!assumeFolder && dotIndex < slashIndex)
            {
                return url.Substring(0, slashIndex + 1);
            }
            if (slashIndex >= dotIndex)
            {
                return url + "/";
            }
            return url.Substring(0, slashIndex + 1);
        }

        public static string GetServerRoot(string url)
        {
            url = StringDecoder.HelperException.TrimText<string>(url, new char[] { '/' }, 970, 'π');
            int hostStart = DownloadManager.FindCharIndex<string>(url, ':', 717, 'ʺ') + 3;
            int slashIndex = ControlLocator.J<string>(url, '/', hostStart, 227, 170);
            if (slashIndex == -1)
            {
                return url;
            }
            return url.Substring(0, slashIndex);
        }

        /// <summary>
        /// The runtime runs this once, before the class's first static member is used, so the call
        /// comes before every helper here.
        /// </summary>
        static PathHelper()
        {
            Bootstrap.Q();
        }

        internal static void ReadRequiredElement<T0, T1>(T0 reader, T1 name, char code1, int code2) where T0 : XmlReader where T1 : class
        {
            // XmlReader.ReadStartElement throws XmlException unless the current content node is an
            // element with this name. The name argument must be a string at run time, or the cast
            // throws.
            reader.ReadStartElement((string)(object)name);
        }

        internal static char[] ToCharArrayOrNull<T0>(T0 text, char code1, int code2) where T0 : class
        {
            // The argument is cast to string, so any other runtime type throws
            // InvalidCastException.
            return ((string)(object)text).ToCharArray();
        }

        internal static XmlNodeType MoveToContentNode<T0>(T0 reader, char code1, int code2) where T0 : XmlReader
        {
            // XmlReader.MoveToContent skips whitespace, comments and processing instructions, and
            // returns the type of the node it stops on.
            return reader.MoveToContent();
        }

        internal static int GetRectangleX(ref Rectangle rectangle, int code1, char code2)
        {
            return rectangle.X;
        }

        /// <summary>
        /// Both lists are untyped ArrayLists, so entries read from them need a cast.
        /// </summary>
        internal sealed class PathBuffer
        {
            internal ArrayList Segments;
            internal ArrayList Fragments;
        }
    }
}
#pragma warning restore 1591
