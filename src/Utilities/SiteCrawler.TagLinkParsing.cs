/*
 * Reads the attributes of one already-opened tag from the crawl stream and turns them into link
 * records, base-path changes, and text handed to ParseDocument or ProcessContent. ParseLinks picks
 * a branch from the trimmed tag name: tags for which Links.GetTags returns null, three tag names
 * handled by hand, and a generic branch driven by the returned LinkTag list. Branches pull
 * attributes through ReadAttributeName and ReadQuotedValue, which advance the shared stream.
 * Offsets into Buffer are computed from Buffer.Count right after a value is read. Branches that
 * find a link fall through to a shared tail that resolves it against base.Host, classifies it and
 * passes it to Normalizer.Evaluate, and also to ProcessLink when Cancelled and IsSameHost both
 * hold.
 */
using System.Collections.Generic;
using System.Text;
using System.Web;
using Velrinia.WebSpider;

namespace Utilities
{
    public partial class SiteCrawler : ControlHelpers3, ICrawlSink
    {
        /// <summary>
        /// scan holds the tag name on entry and is overwritten with each attribute value read. The
        /// method returns nothing; all its results come from calls it makes and from writes to
        /// Buffer, state, base.Host and CharsetName.
        /// </summary>
        protected void ParseLinks(ref LinkScanState scan)
        {
            // A tag with no name text yields nothing to parse.
            if (scan.Text == null)
            {
                return;
            }

            string tagName = StringTrimmer.Trim<string>(scan.Text, 313, 'ő');
            // A null result sends the tag to the branch below, which records no link and only
            // looks for a few special attributes.
            IList<LinkTag> tags = Links.GetTags(tagName);
            string attrName;

            if (tags == null)
            {
                // state.L must still be -1, so only the first matching tag records a
                // position. When the tag is unquoted, the rest of it is consumed up to '>' or end
                // of stream, so Buffer.Count points just past the tag.
                if (Cancelled && state.L == -1
                    && OptionsPanel.MatchesText<string, string>(tagName, StringDecoder3.DecodeString(8, 1820855951, null), 875, 861))
                {
                    if (!scan.IsQuoted)
                    {
                        int next;
                        do
                        {
                            next = ReadStreamLoop();
                        }
                        while (next != -1 && next != '>');
                    }
                    state.L = Buffer.Count;
                    return;
                }

                // Attributes are read until the scan reports IsQuoted or no attribute name
                // remains. The value is read before the name is tested, so the stream moves past
                // each attribute.
                while (!scan.IsQuoted)
                {
                    attrName = ReadAttributeName();
                    if (attrName == null)
                    {
                        return;
                    }
                    attrName = StringTrimmer.Trim<string>(attrName, 930, 'ϊ');
                    scan = ReadQuotedValue();

                    // Only the first attribute matching this decoded name is parsed as a document,
                    // and the rest of the tag is left unread.
                    if (OptionsPanel.MatchesText<string, string>(attrName, StringCodec.ResolveString(2, 'Ñ', 1527784780), 898, 948))
                    {
                        ParseDocument(scan.Text, FetchMode.Queued);
                        return;
                    }

                    // With IsSkipped set, an attribute name longer than two characters that begins
                    // with 'o' then 'n' has its value handed to ProcessContent, which also ends
                    // the scan of this tag.
                    if (IsSkipped
                        && JobClient.ParseLength<string>(attrName, 858, '\u0360') > 2
                        && RoundedPanel.GetCharAt<string>(attrName, 0, 1007, 899) == 'o'
                        && RoundedPanel.GetCharAt<string>(attrName, 1, 238, 130) == 'n')
                    {
                        ProcessContent(scan.Text, FetchMode.Queued);
                        return;
                    }
                }
                return;
            }

            string link = null;
            string baseValue = null;
            string description = null;
            int linkOffset = -1;

            // For this decoded tag name, one attribute supplies the link and another may rename
            // tagName. The rename matters later only where the tail compares tagName to pick the
            // LinkKind.
            if (OptionsPanel.MatchesText<string, string>(tagName, ConstraintBuilder.DecodeHelpers.DecodeEntry(3, 3, 6L, 296616968), 923, 941))
            {
                while (!scan.IsQuoted)
                {
                    attrName = ReadAttributeName();
                    if (attrName == null)
                    {
                        break;
                    }
                    scan = ReadQuotedValue();
                    if (scan.Text == null)
                    {
                        // A missing value skips the name test, and the while condition still stops
                        // on IsQuoted.
                        continue;
                    }
                    attrName = StringTrimmer.Trim<string>(attrName, 641, '˩');

                    if (OptionsPanel.MatchesText<string, string>(attrName, ControlHelpers2.ResourceDecoder.DecodeString(2, 1336369426, 13L), 68, 114))
                    {
                        link = scan.Text;
                        if (Buffer != null)
                        {
                            // This is the offset of the link's first character in Buffer, assuming
                            // the buffer ends one byte past the value. Example: Count 120 and a
                            // 9-character value give 120 - 9 - 1 = 110. Without a Buffer,
                            // linkOffset stays -1.
                            linkOffset = Buffer.Count - JobClient.ParseLength<string>(link, 873, '\u0353') - 1;
                        }
                    }
                    else if (OptionsPanel.MatchesText<string, string>(attrName, ControlHelpers2.ResourceDecoder.DecodeString(8, 1336372392, 12L), 697, 655))
                    {
                        // The value counts as known if it is longer than four characters and
                        // either starts with 't' or matches the decoded text through IsMatch. A
                        // short value such as "abc" always fails.
                        bool knownType = JobClient.ParseLength<string>(scan.Text, 461, 'Ƿ') > 4
                            && (RoundedPanel.GetCharAt<string>(scan.Text, 0, 632, 532) == 't'
                                || StringCompareHelper.IsMatch<string, string>(scan.Text, ConstraintBuilder.DecodeHelpers.DecodeEntry(4, 4, 4L, 296616031), 485, 'Ƒ'));
                        if (!knownType)
                        {
                            tagName = StringCodec.ResolveString(0, '«', 1527787341);
                        }
                    }
                }
            }
            else if (OptionsPanel.MatchesText<string, string>(tagName, ExtensionHelpers.DecodeString(387214565, 21, 2), 102, 80))
            {
                while (!scan.IsQuoted)
                {
                    attrName = ReadAttributeName();
                    if (attrName == null)
                    {
                        return;
                    }

                    if (OptionsPanel.MatchesText<string, string>(StringTrimmer.Trim<string>(attrName, 320, 'Ĩ'), ControlHelpers2.ResourceDecoder.DecodeString(5, 1336369429, 6L), 222, 232))
                    {
                        if (Cancelled && IsSameHost)
                        {
                            // Walks back from the second-to-last byte past space, CR, LF and tab
                            // bytes (32, 13, 10, 9), so the last byte itself is never checked.
                            // Example: with Count 10 and bytes 6 to 9 being 'e', ' ', ' ', 'q',
                            // index stops at 6 and byte 120 is inserted at 7. If every checked
                            // byte matches, index reaches -1 and the insert goes to position 0.
                            int index = Buffer.Count - 2;
                            while (index > -1)
                            {
                                byte value = Buffer[index];
                                if (value != 32 && value != 13 && value != 10 && value != 9)
                                {
                                    break;
                                }
                                index--;
                            }
                            Buffer.Insert(index + 1, (byte)120);
                        }
                        scan = ReadQuotedValue();
                        string baseHref = NetworkUtilities.NormalizePathText<string>(scan.Text, 23, 'C');
                        // base.Host becomes the directory of the normalized value. Links found
                        // later resolve against it in the tail, through the base builder or
                        // CombinePaths.
                        base.Host = PathHelper.GetDirectoryPath(baseHref, true);
                    }
                    else
                    {
                        scan = ReadQuotedValue();
                    }
                }
                // This branch never sets link, so it returns without recording one.
                return;
            }
            else if (OptionsPanel.MatchesText<string, string>(tagName, ExtensionHelpers.DecodeString(387214546, 5, 7), 977, 999))
            {
                // Loops until IsQuoted is set or no attribute name remains, unless a link is found
                // and the loop breaks to the shared tail.
                while (true)
                {
                    if (scan.IsQuoted)
                    {
                        return;
                    }
                    attrName = ReadAttributeName();
                    if (attrName == null)
                    {
                        return;
                    }
                    scan = ReadQuotedValue();
                    if (scan.Text == null)
                    {
                        continue;
                    }
                    attrName = StringTrimmer.Trim<string>(attrName, 709, 'ʭ');

                    // A seven-character attribute name starting with the decoded prefix stores its
                    // raw value in state.F, and the loop moves on to the next attribute.
                    if (JobClient.ParseLength<string>(attrName, 174, '\u0094') == 7
                        && DelimiterSettingsDialog.StartsWithText<string, string>(attrName, ConstraintBuilder.DecodeHelpers.DecodeEntry(8, 3, 7L, 296616325), 367, 306))
                    {
                        state.F = scan.Text;
                        continue;
                    }

                    if (DelimiterSettingsDialog.StartsWithText<string, string>(attrName, ExecAction.DecryptString(10, null, 531700951, 5), 129, 220))
                    {
                        string value = scan.Text;
                        // equivKind is 1 for a 12-character value with 't' or 'T' at index 8 and
                        // 'y' or 'Y' at index 9. It is 2 for a 16-character value with 'l' or 'L'
                        // at index 8 and 'g' or 'G' at index 11. Otherwise it stays 0, and the
                        // whole tag is abandoned.
                        int equivKind = 0;
                        if (JobClient.ParseLength<string>(value, 449, 'ǻ') == 12
                            && (RoundedPanel.GetCharAt<string>(value, 8, 219, 183) == 't' || RoundedPanel.GetCharAt<string>(value, 8, 884, 792) == 'T')
                            && (RoundedPanel.GetCharAt<string>(value, 9, 403, 511) == 'y' || RoundedPanel.GetCharAt<string>(value, 9, 1006, 898) == 'Y'))
                        {
                            equivKind = 1;
                        }
                        else if (JobClient.ParseLength<string>(value, 601, 'ɣ') == 16
                            && (RoundedPanel.GetCharAt<string>(value, 8, 891, 791) == 'l' || RoundedPanel.GetCharAt<string>(value, 8, 946, 990) == 'L')
                            && (RoundedPanel.GetCharAt<string>(value, 11, 770, 878) == 'g' || RoundedPanel.GetCharAt<string>(value, 11, 0, 108) == 'G'))
                        {
                            equivKind = 2;
                        }

                        if (equivKind == 0)
                        {
                            return;
                        }

                        while (true)
                        {
                            // Scans forward for an attribute name starting with a second decoded
                            // prefix. Names that don't match are passed over without their values
                            // being read.
                            attrName = ReadAttributeName();
                            if (attrName == null)
                            {
                                return;
                            }
                            if (!DelimiterSettingsDialog.StartsWithText<string, string>(StringTrimmer.Trim<string>(attrName, 840, '\u0320'), StringDecoder.DecodeString(1133273799, 9L, 1, 6L), 561, 620))
                            {
                                continue;
                            }

                            scan = ReadQuotedValue();
                            if (scan.Text == null)
                            {
                                return;
                            }

                            // For kind 2 the value becomes CharsetName as is; for kind 1 it is
                            // searched for the decoded text.
                            if (equivKind == 2)
                            {
                                CharsetName = scan.Text;
                                return;
                            }

                            string content = StringTrimmer.Trim<string>(scan.Text, 308, 'Ŝ');
                            int charsetIndex = ControlUtilities.IndexOfText<string, string>(content, ControlHelpers2.ResourceDecoder.DecodeString(5, 1336376000, 10L), 546, 'ɓ');
                            if (charsetIndex != -1)
                            {
                                // state.F takes the text starting eight characters past the match;
                                // for example, a match at index 5 slices from index 13.
                                state.F = SessionSettings.SliceText<string>(scan.Text, charsetIndex + 8, 1023, 1008);
                            }
                            // Either way the tag ends here, and no link comes from this path.
                            return;
                        }
                    }

                    if (OptionsPanel.MatchesText<string, string>(attrName, StringDecoder.DecodeString(1133279998, 8L, 4, 2L), 197, 243))
                    {
                        // Only an '=' at index 3 or later leaves room for three letters before it.
                        int equalsIndex = DownloadManager.FindCharIndex<string>(scan.Text, '=', 683, '˜');
                        if (equalsIndex > 2)
                        {
                            // The three letters before '=' must be all uppercase or all lowercase,
                            // so mixed case such as "Url=" matches neither. Example: "0;url=/next"
                            // has '=' at 5 and letters at 2 to 4, and gives the link "/next".
                            bool upperUrl = RoundedPanel.GetCharAt<string>(scan.Text, equalsIndex - 3, 312, 340) == 'U'
                                && RoundedPanel.GetCharAt<string>(scan.Text, equalsIndex - 2, 876, 768) == 'R'
                                && RoundedPanel.GetCharAt<string>(scan.Text, equalsIndex - 1, 973, 929) == 'L';
                            bool lowerUrl = !upperUrl
                                && RoundedPanel.GetCharAt<string>(scan.Text, equalsIndex - 3, 84, 56) == 'u'
                                && RoundedPanel.GetCharAt<string>(scan.Text, equalsIndex - 2, 1018, 918) == 'r'
                                && RoundedPanel.GetCharAt<string>(scan.Text, equalsIndex - 1, 621, 513) == 'l';
                            if (upperUrl || lowerUrl)
                            {
                                link = SessionSettings.SliceText<string>(scan.Text, equalsIndex + 1, 419, 428);
                                if (Buffer != null)
                                {
                                    // Uses the same offset rule as the first branch: the link is
                                    // assumed to end one byte before Buffer.Count. The break
                                    // leaves the attribute loop for the shared tail, so later
                                    // attributes of the tag stay unread.
                                    linkOffset = Buffer.Count - JobClient.ParseLength<string>(link, 518, 'ȼ') - 1;
                                }
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                // In the generic branch, each attribute is compared with every LinkTag's
                // uriAttName and baseAttName, and the first hit wins. Names with no hit get the
                // fallback tests after the inner loop.
                while (!scan.IsQuoted)
                {
                    attrName = ReadAttributeName();
                    if (attrName == null)
                    {
                        break;
                    }
                    attrName = StringTrimmer.Trim<string>(attrName, 61, 'U');
                    scan = ReadQuotedValue();

                    bool matched = false;
                    foreach (LinkTag tag in tags)
                    {
                        if (OptionsPanel.MatchesText<string, string>(attrName, tag.uriAttName, 315, 269))
                        {
                            link = scan.Text;
                            // With IsSkipped set, a link longer than ten characters with ':' at
                            // index 10, 'a' at indexes 1 and 3 and 'i' at index 7 goes to
                            // ProcessContent and is dropped, so it never reaches the tail.
                            if (IsSkipped
                                && JobClient.ParseLength<string>(link, 277, 'į') > 10
                                && RoundedPanel.GetCharAt<string>(link, 10, 512, 620) == ':'
                                && RoundedPanel.GetCharAt<string>(link, 1, 674, 718) == 'a'
                                && RoundedPanel.GetCharAt<string>(link, 3, 800, 844) == 'a'
                                && RoundedPanel.GetCharAt<string>(link, 7, 726, 698) == 'i')
                            {
                                ProcessContent(link, FetchMode.Queued);
                                link = null;
                            }
                            // Unlike the other branches, the offset is computed only when
                            // Cancelled and IsSameHost both hold. Otherwise linkOffset stays -1,
                            // or keeps a value set for an earlier attribute.
                            if (Cancelled && IsSameHost && link != null)
                            {
                                linkOffset = Buffer.Count - JobClient.ParseLength<string>(link, 981, 'ϯ') - 1;
                            }
                            matched = true;
                            break;
                        }

                        if (OptionsPanel.MatchesText<string, string>(attrName, tag.baseAttName, 1008, 966))
                        {
                            baseValue = scan.Text;
                            if (Cancelled && IsSameHost)
                            {
                                // The length is taken before normalization, so the offset
                                // Buffer.Count - baseLength - 1 matches the raw bytes. baseValue
                                // is kept for resolving the link in the tail even when
                                // Normalizer.IsAllowed rejects it, and it is normalized only on
                                // this path.
                                int baseLength = JobClient.ParseLength<string>(baseValue, 186, '\u0080');
                                baseValue = NetworkUtilities.NormalizePathText<string>(baseValue, 820, '\u0360');
                                if (Normalizer.IsAllowed(baseValue))
                                {
                                    ProcessLink(baseValue, baseLength, false, false, Buffer.Count - baseLength - 1, LinkKind.Normal);
                                }
                            }
                            matched = true;
                            break;
                        }
                    }

                    if (matched)
                    {
                        continue;
                    }

                    // Attributes matching no LinkTag are checked against one decoded name, whose
                    // value is parsed as a document, and then against the 'o','n' prefix rule.
                    if (OptionsPanel.MatchesText<string, string>(attrName, StringCodec.ResolveString(3, '\u009B', 1527784781), 167, 145))
                    {
                        ParseDocument(scan.Text, FetchMode.Queued);
                    }
                    else if (IsSkipped
                        && JobClient.ParseLength<string>(attrName, 647, 'ʽ') > 2
                        && RoundedPanel.GetCharAt<string>(attrName, 0, 614, 522) == 'o'
                        && RoundedPanel.GetCharAt<string>(attrName, 1, 749, 641) == 'n')
                    {
                        ProcessContent(scan.Text, FetchMode.Queued);
                        if (link != null)
                        {
                            int colonIndex = DownloadManager.FindCharIndex<string>(link, ':', 168, 'ß');
                            if (colonIndex != -1
                                && colonIndex + 1 < JobClient.ParseLength<string>(link, 836, ';')
                                && RoundedPanel.GetCharAt<string>(link, colonIndex + 1, 394, 486) != '/')
                            {
                                link = null;
                            }
                        }
                    }
                }

                // Only the first LinkTag's hasDescription flag decides whether the text after the
                // tag is read. Two decoded tag names take the text whole, one of them only when
                // IsSkipped, and other tags go through ReadDecodedValue.
                if (tags[0].hasDescription)
                {
                    if (tagName.Equals(StringCodec.ResolveString(4, '\u009A', 1527784778)))
                    {
                        description = ReadTextUntil(tagName);
                        ParseDocument(description, FetchMode.Stopped);
                    }
                    else if (IsSkipped && tagName.Equals(ControlHelpers2.ResourceDecoder.DecodeString(3, 1336369434, 12L)))
                    {
                        description = ReadTextUntil(tagName);
                        ProcessContent(description, FetchMode.Failed);
                    }
                    else
                    {
                        description = ReadDecodedValue(tagName);
                    }
                }
            }

            // When no branch produced a link, the call ends here, after any base, content and
            // description side effects have already happened.
            if (link == null)
            {
                return;
            }

            // leadingSpace and linkLength are measured before HTML decoding so they match the raw
            // bytes in Buffer. For example, "  a&amp;b " gives leadingSpace 2 and linkLength 7,
            // and decodes to "a&b".
            int leadingSpace = link.Length;
            link = link.TrimStart();
            leadingSpace -= link.Length;
            link = link.TrimEnd();
            int linkLength = link.Length;
            link = HttpUtility.HtmlDecode(link);

            // For image content, a true result from ValidateLink ends processing before any entry
            // is made.
            if (cursor == ContentKind.Image && ValidateLink(ref link))
            {
                return;
            }

            string target = link;
            // With a base attribute, the target is base.Host (left out when baseValue is a drive
            // path), then the base value, a '/' and the link. Example: Host "site/", baseValue
            // "docs" and link "a.htm" give "site/docs/a.htm".
            if (baseValue != null)
            {
                StringBuilder builder = ResetValueBuffer();
                if (!PathHelper.IsValidDrivePath(baseValue))
                {
                    builder.Append(base.Host);
                }
                builder.Append(baseValue);
                builder.Append('/');
                builder.Append(link);
                target = builder.ToString();
            }
            else if (!PathHelper.IsValidDrivePath(link))
            {
                // Without a base, a link that is not a drive path is combined with base.Host and
                // base.UserAgent, and a drive path is used as is.
                target = PathHelper.CombinePaths(base.Host, base.UserAgent, link);
            }

            string text = description;
            if (text != null)
            {
                text = text.Trim();
                // A description that is empty after trimming becomes null, so the entry gets no
                // text rather than an empty string.
                if (text.Length == 0)
                {
                    text = null;
                }
            }

            // Frame and Embedded are assigned only for same-host crawls; any other tag, or a
            // different host, gives Normal.
            LinkKind kind = LinkKind.Normal;
            if (IsSameHost)
            {
                if (tagName.Equals(ExecAction.DecryptString(14, null, 531695420, 7)))
                {
                    kind = LinkKind.Frame;
                }
                else if (tagName.Equals(ControlHelpers2.ResourceDecoder.DecodeString(7, 1336369438, 5L))
                    || tagName.Equals(ExtensionHelpers.DecodeString(387214546, 26, 7)))
                {
                    kind = LinkKind.Embedded;
                }
            }

            ConfigEntry entry = new ConfigEntry(target, text, kind);
            bool isNew = false;
            // Evaluate takes entry by ref, so the tail reads entry.Kind afterwards rather than
            // kind. isNew and accepted are forwarded to ProcessLink.
            bool accepted = Normalizer.Evaluate(ref entry, FoundPages, ExcludedRequests, ref isNew);

            if (Cancelled && IsSameHost)
            {
                // The offset adds leadingSpace to skip the spaces before the raw value, and
                // linkLength is the raw trimmed length, not the decoded one.
                ProcessLink(link, linkLength, isNew, accepted, linkOffset + leadingSpace, entry.Kind);
            }
        }
    }
}
