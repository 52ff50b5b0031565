/*
 * Rewrites link targets inside a downloaded page held as bytes in Buffer so they point at mirrored
 * local copies, then writes that buffer to its local file. ProcessLink swaps the bytes of one link
 * at a given position for a new link string and returns how much the buffer grew or shrank, so the
 * caller can shift later offsets. Most new links come from BuildRelativeLink, which compares the
 * target's path segments with Links2 to build a relative path. WriteBufferToFile may first insert
 * HeaderBytes, the encoded PendingText and FooterBytes at state.L, then writes each buffer byte.
 * SetComplete(true) discards the buffer by replacing it.
 */
namespace Utilities
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using Velrinia.WebSpider;

    public partial class SiteCrawler : ControlHelpers3, ICrawlSink
    {
        private void WriteBufferToFile()
        {
            // An empty buffer returns before any path is resolved or file opened.
            if (this.Buffer.Count == 0)
            {
                return;
            }
            string path = this.GetLocalPath(this.state.i);
            ControlFinder.ControlFinder.g(path);
            IntPtr handle = IntPtr.Zero;
            BinaryWriter writer = new BinaryWriter((Stream)ControlFinder.ControlFinder.O(ref path, ref handle, FileAccess.Write, FileMode.Create));
            // The insertion runs only when state.F is null, state.L holds a position (not -1) and
            // PendingText is set.
            if (this.state.F == null && this.state.L != -1 && this.PendingText != null)
            {
                // index advances by each inserted length, so the three blocks land back to back.
                // With L = 100, a 10-byte header and 5 charset bytes, the header fills 100..109,
                // the charset 110..114 and the footer starts at 115.
                int index = this.state.L;
                this.Buffer.InsertRange(index, HeaderBytes);
                byte[] charset = (byte[])DateInputControl.GetEncodedBytes<string, Encoding>(ConfigHolder.TypeLookup.Y(761, 724), this.PendingText, 'v', 21);
                this.Buffer.InsertRange(index += HeaderBytes.Length, charset);
                this.Buffer.InsertRange(index += charset.Length, FooterBytes);
            }
            // Bytes are written one at a time in buffer order, including any block inserted above.
            foreach (byte value in this.Buffer)
            {
                ControlHelpers8.WriteByte<BinaryWriter>(writer, value, 'Ȳ', 635);
            }
            writer.Close();
            ControlFinder.ControlFinder.c(ref handle);
        }

        private string GetLocalPath(string url)
        {
            // The last '#' is located, and -1 means there is none. When one is found, the url is
            // cut at that index before the save path is resolved.
            int index = RegistryHelper.IndexOfLastChar<string>(url, '#', 555, 538);
            string path = index != -1 ? ParsingCoordinator.ExtractSubstring<string>(url, 0, index, 787, 867) : url;
            return DownloadWorker.ResolveSavePath(path, this.SaveOptions, true, DownloadWorker.PathSeparator, this.Mirroring);
        }

        /// <summary>
        /// Passing true also swaps Buffer for a new empty list with capacity 5120, so content
        /// collected so far is dropped.
        /// </summary>
        public void SetComplete(bool value)
        {
            this.Cancelled = value;
            if (value)
            {
                this.Buffer = new List<byte>(5120);
            }
        }

        public static string GetSavePath(string url, SavePreference preference)
        {
            // Method 0 yields null and methods 1 to 3 each build a path from the url. Any other
            // value throws.
            switch (preference.saveMethod)
            {
                case 0:
                    return null;

                case 1:
                    return ControlStyler.ConcatPair<object, object>(DownloadWorker.ExtractPath(url), '/', 254, 147);

                case 2:
                    return ControlStyler.ConcatPair<object, object>(DownloadWorker.GetFileNameFromUrl(url), '/', 150, 251);

                case 3:
                    return PathHelper.GetDirectoryPath(url, true);

                default:
                    throw new Exception(ConstraintBuilder.DecodeHelpers.DecodeEntry(7, 1, 6L, 296616273));
            }
        }

        public static byte[] ToByteArray(string text)
        {
            byte[] bytes = new byte[JobClient.ParseLength<string>(text, 252, 'Æ')];
            // Each char is cast to byte, so only its low 8 bits are kept.
            for (int index = 0; index < text.Length; index++)
            {
                bytes[index] = (byte)RoundedPanel.GetCharAt<string>(text, index, 737, 653);
            }
            return bytes;
        }

        protected string BuildRelativeLink(string url, bool relative)
        {
            // An address that passes IsValidDrivePath is used as is. Otherwise it is combined with
            // Host and UserAgent before being mapped to a local path.
            string address = PathHelper.IsValidDrivePath(url) ? url : PathHelper.CombinePaths(base.Host, base.UserAgent, url);
            string localPath = DownloadWorker.BuildLocalPath(address, this.SaveOptions, relative, '/', this.Mirroring);
            if (this.Links2 == null)
            {
                return localPath;
            }
            string[] current = this.Links2;
            string[] parts = (string[])ConstraintBuilder.SplitFields<string>(localPath, new char[] { '/' }, 'έ', 'ϑ');
            int index = 0;
            // index ends as the count of leading segments shared by Links2 and the new path.
            while (index < current.Length && index < parts.Length && OptionsPanel.MatchesText<string, string>(current[index], parts[index], 797, 811))
            {
                index++;
            }
            StringBuilder builder = (StringBuilder)this.ResetValueBuffer();
            // The last element of Links2 is not counted, so one decoded segment is appended per
            // unmatched level above it. With Links2 = [a, b, c.html] and parts = [a, d, e.html],
            // index is 1 and levels starts at 1, so one copy is appended, then "d/" and "e.html".
            for (int levels = current.Length - index - 1; levels > 0; levels--)
            {
                TimeoutOptions.v<string, StringBuilder>(builder, StringDecoder3.DecodeString(0, 1820859039, null), 'ż', 'ů');
            }
            // When no segment matches, the first segment goes through ConvertPath and counts as
            // consumed.
            if (index == 0)
            {
                TimeoutOptions.v<string, StringBuilder>(builder, ConvertPath(ControlStyler.ConcatPair<object, object>(parts[0], '/', 3, 110), StringCodec.ResolveString(6, '\u009F', 1527787339), false, true, '/', this.Mirroring), 'å', 'ö');
                index++;
            }
            for (; index < parts.Length - 1; index++)
            {
                TimeoutOptions.v<string, StringBuilder>(builder, parts[index], '͘', '͋');
                ExtensionHelpers.q<StringBuilder>(builder, '/', 214, 227);
            }
            // The final segment is appended without a trailing '/'.
            if (index < parts.Length)
            {
                builder.Append(parts[index]);
            }
            return builder.ToString();
        }

        private static void ReplaceHyphens(ref string text)
        {
            // The result of ConcatPair on text and '-' replaces text through the ref parameter.
            text = ControlStyler.ConcatPair<object, object>(text, '-', 15, 98);
        }

        protected int ProcessLink(string url, int length, bool relative, bool unretrieved, int position, LinkKind kind)
        {
            // Unretrieved links are left unchanged while the cursor is on Image or Script content
            // or when kind is u. A return of 0 means the buffer was not modified.
            if (unretrieved && (this.cursor == ContentKind.Image || kind == LinkKind.u || this.cursor == ContentKind.Script))
            {
                return 0;
            }
            bool absolute = false;
            url = NetworkUtilities.NormalizePathText<string>(url, 837, '̗');
            if (PathHelper.IsValidDrivePath(url))
            {
                // A url that passes IsValidDrivePath continues only if its first character,
                // lowercased, is 'h' or 'f'. It is then treated as absolute.
                char first = OptionsPanel2.ToLowerChar(RoundedPanel.GetCharAt<string>(url, 0, 754, 670), 826, '̚');
                if (first != 'h' && first != 'f')
                {
                    return 0;
                }
                absolute = true;
            }
            string link;
            if (unretrieved)
            {
                switch (this.Mirroring.unretrievedLinkPreference)
                {
                    case MirroringPreference.UnretrievedLinkPreference.LinkToMessageForExplanation:
                        {
                            string address = absolute ? url : PathHelper.CombinePaths(base.Host, base.UserAgent, url);
                            // The byte just before the link is checked for an opening quote: 39 is
                            // an apostrophe, 34 a double quote, and anything else means the value
                            // is unquoted.
                            byte previous = this.Buffer[position - 1];
                            char quote = previous == 39 ? '\'' : (previous == 34 ? '"' : '?');
                            bool unquoted = quote == '?';
                            StringBuilder builder = (StringBuilder)this.ResetValueBuffer();
                            // An unquoted value is wrapped in double quotes and uses single quotes
                            // inside. A quoted one uses the other quote character inside, so the
                            // inner text cannot close the attribute.
                            if (unquoted)
                            {
                                quote = '\'';
                                ExtensionHelpers.q<StringBuilder>(builder, '"', 346, 367);
                            }
                            char innerQuote = unquoted ? quote : (quote == '"' ? '\'' : '"');
                            TimeoutOptions.v<string, StringBuilder>(builder, ControlHelpers2.ResourceDecoder.DecodeString(3, 1336375945, 7L), 'ϴ', 'ϧ');
                            ExtensionHelpers.q<StringBuilder>(builder, innerQuote, 649, 700);
                            TimeoutOptions.v<string, StringBuilder>(builder, address, 'Ȳ', 'ȡ');
                            TimeoutOptions.v<string, StringBuilder>(builder, ExtensionHelpers.k(387213270, 5, 5), '̶', '̥');
                            ExtensionHelpers.q<StringBuilder>(builder, innerQuote, 409, 428);
                            TimeoutOptions.v<string, StringBuilder>(builder, ConfigHolder.TypeLookup.h(5, typeof(PageInfo), url, 2095209369), 'ϥ', '϶');
                            ExtensionHelpers.q<StringBuilder>(builder, innerQuote, 529, 548);
                            TimeoutOptions.v<string, StringBuilder>(builder, address, '^', 'M');
                            ExtensionHelpers.q<StringBuilder>(builder, innerQuote, 608, 597);
                            if (unquoted)
                            {
                                ExtensionHelpers.q<StringBuilder>(builder, '"', 680, 669);
                            }
                            link = TextCodec.ConvertToString<object>(builder, 754, '˘');
                            break;
                        }

                    case MirroringPreference.UnretrievedLinkPreference.LinkToInternetAddress:
                        // For this preference the original link bytes stay as they are.
                        return 0;

                    case MirroringPreference.UnretrievedLinkPreference.LinkToFileDirectory:
                        link = this.BuildRelativeLink(url, relative);
                        // Everything after the last '/' is cut to keep only the directory. If
                        // there is no '/', -1 + 1 gives 0 and the link becomes empty.
                        link = link.Substring(0, RegistryHelper.IndexOfLastChar<string>(link, '/', 531, 546) + 1);
                        break;

                    case MirroringPreference.UnretrievedLinkPreference.LinkToFileLocation:
                        link = this.BuildRelativeLink(url, relative);
                        break;

                    default:
                        return 0;
                }
            }
            else
            {
                link = this.BuildRelativeLink(url, relative);
            }
            if (kind == LinkKind.o && relative)
            {
                ReplaceHyphens(ref link);
            }
            try
            {
                // The old link bytes are removed and the new ones inserted at the same position.
                // Any exception here is reported as a change of 0.
                this.Buffer.RemoveRange(position, length);
                this.Buffer.InsertRange(position, ToByteArray(link));
            }
            catch (Exception)
            {
                return 0;
            }
            // The net size change, e.g. a 20-byte link replaced by a 12-character one gives -8.
            return link.Length - length;
        }
    }
}
