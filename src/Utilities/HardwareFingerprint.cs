/*
 * Builds a 64-bit machine fingerprint from text read through System.Management queries, and offers
 * a summary dialog of the same readings. Each Query method reads one or more properties through
 * QueryProperty or QueryFirstMatching, which enumerate a ManagementObjectCollection held in a
 * local variable and shared by reference across that method's calls. Four of the readings also
 * report, through a ref flag, whether one key value passed IsPlaceholder. ComputeFingerprint
 * reduces each reading with ComputeChecksum, masks it to a fixed width and packs the results,
 * together with those flags, into disjoint bit ranges of one long.
 */
using System;
using System.IO;
using System.Management;
using System.Net;
using System.Windows.Forms;

namespace Utilities
{
    /// <summary>
    /// Stateless holder of static members; the fingerprint depends only on what the queries return
    /// at call time.
    /// </summary>
    public sealed class HardwareFingerprint
    {
        /// <summary>
        /// Each member is an all-ones mask of the named width, for example Width8 = 255 = 0xFF and
        /// Width10 = 1023 = 0x3FF, the same widths ComputeFingerprint masks its checksums to.
        /// </summary>
        public enum BitWidth : long
        {
            Width6 = 63L,
            Width7 = 127L,
            Width8 = 255L,
            Width10 = 1023L
        }

        /// <summary>
        /// The queries run in a fixed order, and the flags are set by the ref calls before being
        /// tested. Only bits 0 to 59 can be set, so the result is never negative.
        /// </summary>
        public static long ComputeFingerprint()
        {
            long num = 0L;
            bool biosValid = false;
            bool driveValid = false;
            bool networkValid = false;
            bool systemValid = false;
            string bios = QueryBiosInfo(ref biosValid);
            string drive = QueryDriveInfo(ref driveValid);
            string network = QueryNetworkInfo(ref networkValid);
            string system = QueryComputerSystem(ref systemValid);
            string processor = QueryProcessorInfo();
            string motherboard = QueryMotherboardInfo();
            string baseboard = QueryBaseboardSerial();
            // Layout from high to low: processor bits 53–59, motherboard 46–52, baseboard 36–45.
            // For example, a checksum of 300 masked with 0x7F gives 44, which lands at 44 << 53.
            num |= (ComputeChecksum(processor) & 0x7F) << 53;
            num |= (ComputeChecksum(motherboard) & 0x7F) << 46;
            num |= (ComputeChecksum(baseboard) & 0x3FF) << 36;
            // 0x800000000 is 2^35, the single bit between the baseboard field and the system field
            // at bits 27–34.
            if (systemValid)
            {
                num |= 0x800000000L;
            }
            num |= (ComputeChecksum(system) & 0xFF) << 27;
            // 67108864 is 2^26, just below the system field. The network checksum then fills bits
            // 18–25.
            if (networkValid)
            {
                num |= 67108864L;
            }
            num |= (ComputeChecksum(network) & 0xFF) << 18;
            // 131072 is 2^17. The drive checksum fills bits 9–16 below it.
            if (driveValid)
            {
                num |= 131072L;
            }
            num |= (ComputeChecksum(drive) & 0xFF) << 9;
            // 256 is 2^8. The BIOS checksum takes the low bits 0–7, so none of the fields overlap.
            if (biosValid)
            {
                num |= 256L;
            }
            num |= ComputeChecksum(bios) & 0xFF;
            return num;
        }

        /// <summary>
        /// Position-weighted sum of the text's characters. Null text, or text that MatchesText
        /// pairs with the resolved string, both give 0, so those inputs cannot be told apart in the
        /// fingerprint.
        /// </summary>
        public static long ComputeChecksum(string text)
        {
            if (text == null)
            {
                return 0L;
            }
            // Normalization happens before both the match test and the sum, so the checksum is
            // taken over the normalized text.
            text = NetworkUtilities.NormalizePathText(text, 498, '\u01A0');
            if (OptionsPanel.MatchesText(text, StringCodec.ResolveString(4, '\u0089', 1527787337), 370, 324))
            {
                return 0L;
            }
            long num = 0L;
            long num2 = 0L;
            // The weight num is incremented before it is used, so positions count from 1. If
            // GetCharAt yields character codes, "AB" gives 65×1 + 66×2 = 197, while "BA" gives
            // 66×1 + 65×2 = 196. An empty string returns 0.
            for (int i = 0; i < text.Length; i++)
            {
                num2 += RoundedPanel.GetCharAt(text, i, 205, 161) * ++num;
            }
            return num2;
        }

        /// <summary>
        /// Decimal text of ComputeChecksum, so null input gives "0".
        /// </summary>
        public static string HashToText(string text)
        {
            return ComputeChecksum(text).ToString();
        }

        /// <summary>
        /// Returns propertyName from the first instance whose filterProperty passes the MatchesText
        /// test. The className is used only when instances is null, and the filled collection is
        /// handed back through the ref parameter.
        /// </summary>
        private static string QueryFirstMatching(string className, string propertyName, string filterProperty, ref ManagementObjectCollection instances)
        {
            // Starting value, returned unchanged when no instance qualifies or when the query
            // throws.
            object value = StringCodec.ResolveString(5, 'Ó', 1527787336);
            try
            {
                if (instances == null)
                {
                    ManagementClass managementClass = new ManagementClass(className);
                    instances = WarehouseHelpers.GetManagementInstances(managementClass, 467, '\u0195');
                }
                IDisposable disposable = FavoriteOptionMap.GetManagementEnumerator(instances, 675, 733);
                try
                {
                    while (((ManagementObjectCollection.ManagementObjectEnumerator)disposable).MoveNext())
                    {
                        ManagementObject current = (ManagementObject)((ManagementObjectCollection.ManagementObjectEnumerator)disposable).Current;
                        // The second condition tests value itself, so once a property has been
                        // read, no later instance can replace it.
                        if (OptionsPanel.MatchesText(TextCodec.ConvertToString(ItemList.ReadManagementProperty<string, ManagementBaseObject>(current, filterProperty, 837, '\u0374'), 406, '\u01BC'), StringDecoder3.DecodeString(7, 1820859108, null), 668, 682)
                            && OptionsPanel.MatchesText((string)value, StringCodec.ResolveString(7, '\u0087', 1527787338), 36, 18))
                        {
                            // A read that throws, including ToString on a null property, is
                            // swallowed and the loop moves on to the next instance.
                            try
                            {
                                value = ItemList.ReadManagementProperty<string, ManagementBaseObject>(current, propertyName, 964, '\u03F5').ToString();
                                break;
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                finally
                {
                    // The enumerator is disposed even when the loop breaks or throws.
                    if (disposable is ManagementObjectCollection.ManagementObjectEnumerator)
                    {
                        ((IDisposable)(ManagementObjectCollection.ManagementObjectEnumerator)disposable).Dispose();
                    }
                }
            }
            catch
            {
            }
            // A non-string value would give null here.
            return value as string;
        }

        /// <summary>
        /// The collection starts null, so this call loads the class named by its first argument.
        /// </summary>
        public static string QueryBaseboardSerial()
        {
            ManagementObjectCollection instances = null;
            return QueryFirstMatching(IntKeyResolver.DecodeString(387217670, 19, 5), StringDecoder.DecodeString(1133278480, 7L, 4, 15L), IntKeyResolver.DecodeString(387217700, 23, 3), ref instances);
        }

        /// <summary>
        /// Both QueryProperty calls share instances. The second call ignores its own class argument
        /// and enumerates the collection the first call stored.
        /// </summary>
        public static string QueryMotherboardInfo()
        {
            ManagementObjectCollection instances = null;
            return ErrorBase.ConcatStrings(QueryProperty(StringCodec.ResolveString(6, 'p', 1527786843), StringDecoder3.DecodeString(6, 1820859132, null), ref instances), QueryProperty(StringCodec.ResolveString(1, 'U', 1527786844), ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(21, 1361769911, 10, 8), ref instances), '\u01BD', '\u019C');
        }

        /// <summary>
        /// Same text as QueryComputerSystem; the validity flag is discarded.
        /// </summary>
        public static string ReadUuid()
        {
            bool valid = false;
            return QueryComputerSystem(ref valid);
        }

        /// <summary>
        /// Four properties are read from one shared collection. Validity depends only on the
        /// property placed third in the joined result.
        /// </summary>
        public static string QueryComputerSystem(ref bool valid)
        {
            ManagementObjectCollection instances = null;
            string text = QueryProperty(ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(7, 1361769890, 13, 2), ExecAction.DecryptString(1, null, 531697233, 0), ref instances);
            valid = !IsPlaceholder(text);
            return NodeWrapper.JoinStrings(QueryProperty(ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(10, 1361769895, 10, 7), ControlHelpers2.ResourceDecoder.DecodeString(8, 1336371630, 6L), ref instances), QueryProperty(ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(28, 1361769892, 14, 4), HashProvider.DecodeString(3, 17, 425939778, null), ref instances), text, QueryProperty(ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(3, 1361769895, 7, 7), ConstraintBuilder.DecodeHelpers.DecodeEntry(2, 4, 3L, 296619287), ref instances), 467, 395);
        }

        /// <summary>
        /// The two readings are concatenated from one shared collection, as in
        /// QueryMotherboardInfo.
        /// </summary>
        public static string QueryProcessorInfo()
        {
            ManagementObjectCollection instances = null;
            return ErrorBase.ConcatStrings(QueryProperty(HashProvider.DecodeString(8, 4, 425939800, null), HashProvider.DecodeString(0, 18, 425939777, null), ref instances), QueryProperty(HashProvider.DecodeString(6, 7, 425939798, null), ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(9, 1361769919, 11, 0), ref instances), '\u031D', '\u033C');
        }

        /// <summary>
        /// The array alternates resolved strings at even indexes with query results at odd indexes.
        /// The joined text is shown in a modal MessageBox that blocks the calling thread until it
        /// is dismissed.
        /// </summary>
        public static void ShowSummary()
        {
            string[] lines = new string[12]
            {
                ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(9, 1361769874, 11, 4),
                GetNetworkInfo(),
                CharMap.TypeNameLookup.DecodeString(7, typeof(ResourceAnchor), null, 2095205297),
                QueryVideoInfo(),
                StringDecoder.DecodeString(1133278466, 15L, 3, 12L),
                ReadUuid(),
                StringCodec.ResolveString(6, '½', 1527786851),
                QueryUsbInfo(),
                ControlHelpers2.ResourceDecoder.DecodeString(2, 1336371628, 15L),
                QueryMotherboardInfo(),
                StringDecoder.DecodeString(1133278478, 0L, 5, 7L),
                QueryBaseboardSerial()
            };
            string summary = PreferencePage.JoinLines(lines, 562, '\u0261');
            MessageBox.Show(summary);
        }

        /// <summary>
        /// Returns the first instance value that is a string and, after normalization, fails the
        /// MatchesText test. Non-string values are skipped.
        /// </summary>
        private static string QueryProperty(string className, string propertyName, ref ManagementObjectCollection instances)
        {
            try
            {
                // Only a null collection triggers a new query, so every later call through the
                // same reference reuses it.
                if (instances == null)
                {
                    ManagementClass managementClass = new ManagementClass(className);
                    instances = WarehouseHelpers.GetManagementInstances(managementClass, 528, '\u0256');
                }
                IDisposable disposable = FavoriteOptionMap.GetManagementEnumerator(instances, 648, 758);
                try
                {
                    while (((ManagementObjectCollection.ManagementObjectEnumerator)disposable).MoveNext())
                    {
                        ManagementObject current = (ManagementObject)((ManagementObjectCollection.ManagementObjectEnumerator)disposable).Current;
                        string text = ItemList.ReadManagementProperty<string, ManagementBaseObject>(current, propertyName, 316, '\u010D') as string;
                        if (text != null)
                        {
                            text = NetworkUtilities.NormalizePathText(text, 790, '\u0344');
                            // Normalized values that match are treated as unusable, and
                            // enumeration continues to the next instance.
                            if (!OptionsPanel.MatchesText(text, StringCodec.ResolveString(4, 'ß', 1527787337), 841, 895))
                            {
                                return text;
                            }
                        }
                    }
                }
                finally
                {
                    if (disposable is ManagementObjectCollection.ManagementObjectEnumerator)
                    {
                        ((IDisposable)(ManagementObjectCollection.ManagementObjectEnumerator)disposable).Dispose();
                    }
                }
            }
            catch
            {
            }
            // Fallback when nothing qualifies or an exception was swallowed. This includes a
            // failed first query, which leaves instances null for the next call.
            return StringCodec.ResolveString(3, 'à', 1527787342);
        }

        /// <summary>
        /// Network text without its validity flag.
        /// </summary>
        public static string GetNetworkInfo()
        {
            bool valid = false;
            return QueryNetworkInfo(ref valid);
        }

        /// <summary>
        /// Validity is taken from the first reading, before any fallback replaces the text.
        /// </summary>
        public static string QueryNetworkInfo(ref bool valid)
        {
            ManagementObjectCollection instances = null;
            string text = QueryProperty(ExecAction.DecryptString(0, null, 531697237, 8), ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(20, 1361769881, 6, 7), ref instances);
            valid = !IsPlaceholder(text);
            // When the first reading matches the resolved string, the text is rebuilt from up to
            // three more readings.
            if (OptionsPanel.MatchesText(text, StringCodec.ResolveString(4, 'g', 1527787337), 564, 514))
            {
                text = QueryProperty(ExecAction.DecryptString(12, null, 531697245, 0), ControlHelpers2.ResourceDecoder.DecodeString(3, 1336371632, 6L), ref instances);
                text = ErrorBase.ConcatStrings(text, QueryProperty(ExecAction.DecryptString(4, null, 531697241, 4), ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(5, 1361769916, 13, 3), ref instances), '\u0239', '\u0218');
                // A second match test replaces the concatenated text with a single other reading.
                if (OptionsPanel.MatchesText(text, StringCodec.ResolveString(2, '1', 1527787343), 453, 499))
                {
                    text = QueryProperty(ExecAction.DecryptString(1, null, 531697245, 0), HashProvider.DecodeString(1, 26, 425939776, null), ref instances);
                }
                // A final reading is appended with plain concatenation in every fallback path.
                text = text + QueryProperty(ExecAction.DecryptString(11, null, 531697247, 2), StringCodec.ResolveString(4, '\0', 1527786875), ref instances);
            }
            return text;
        }

        /// <summary>
        /// Returns QueryDriveInfo text; the validity flag is discarded.
        /// </summary>
        public static string QueryVideoInfo()
        {
            bool valid = false;
            return QueryDriveInfo(ref valid);
        }

        /// <summary>
        /// Six readings share one collection and are joined in array order. Only the value in slot
        /// 3 decides valid.
        /// </summary>
        public static string QueryDriveInfo(ref bool valid)
        {
            ManagementObjectCollection instances = null;
            string text = QueryProperty(IntKeyResolver.DecodeString(387217713, 9, 2), StringDecoder.DecodeString(1133278708, 9L, 0, 1L), ref instances);
            valid = !IsPlaceholder(text);
            string[] parts = new string[6];
            parts[0] = QueryProperty(IntKeyResolver.DecodeString(387217716, 26, 7), HashProvider.DecodeString(1, 10, 425939776, null), ref instances);
            parts[1] = QueryProperty(IntKeyResolver.DecodeString(387217717, 21, 6), ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(10, 1361769870, 6, 5), ref instances);
            parts[2] = QueryProperty(IntKeyResolver.DecodeString(387217716, 10, 7), ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(11, 1361769854, 5, 1), ref instances);
            parts[3] = text;
            parts[4] = QueryProperty(IntKeyResolver.DecodeString(387217714, 0, 1), ControlHelpers2.ResourceDecoder.DecodeString(5, 1336371588, 7L), ref instances);
            parts[5] = QueryProperty(IntKeyResolver.DecodeString(387217714, 8, 1), ControlHelpers2.ResourceDecoder.DecodeString(2, 1336371605, 13L), ref instances);
            return PreferencePage.JoinLines(parts, 210, '\u0081');
        }

        /// <summary>
        /// Returns QueryBiosInfo text; the validity flag is discarded.
        /// </summary>
        public static string QueryUsbInfo()
        {
            bool valid = false;
            return QueryBiosInfo(ref valid);
        }

        /// <summary>
        /// Validity comes from the reading passed fourth to JoinStrings.
        /// </summary>
        public static string QueryBiosInfo(ref bool valid)
        {
            ManagementObjectCollection instances = null;
            string text = QueryProperty(ConstraintBuilder.DecodeHelpers.DecodeEntry(2, 11, 1L, 296619268), StringDecoder.DecodeString(1133278706, 2L, 6, 1L), ref instances);
            valid = !IsPlaceholder(text);
            return NodeWrapper.JoinStrings(QueryProperty(ConstraintBuilder.DecodeHelpers.DecodeEntry(3, 3, 1L, 296619269), ControlHelpers2.ResourceDecoder.DecodeString(0, 1336371622, 3L), ref instances), QueryProperty(ConstraintBuilder.DecodeHelpers.DecodeEntry(2, 8, 11L, 296619268), HashProvider.DecodeString(0, 0, 425939777, null), ref instances), QueryProperty(ConstraintBuilder.DecodeHelpers.DecodeEntry(4, 3, 9L, 296619266), ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(19, 1361769912, 4, 7), ref instances), text, 107, 51);
        }

        /// <summary>
        /// True for empty input, for input that matches the decoded entry after both
        /// normalizations, or for input made only of '0'. For example, "0000" is true and "00A0" is
        /// false.
        /// </summary>
        public static bool IsPlaceholder(string text)
        {
            if (ItemList.IsEmptyString(text, '\u0218', 607))
            {
                return true;
            }
            text = ControlCollectionHelper.NormalizeCase(NetworkUtilities.NormalizePathText(text, 374, '\u0124'), 263, '\u016F');
            if (OptionsPanel.MatchesText(text, ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(21, 1361769813, 15, 7), 245, 195))
            {
                return true;
            }
            // If normalization leaves an empty string, the loop does not run and the method
            // returns true.
            for (int i = 0; i < text.Length; i++)
            {
                char c = RoundedPanel.GetCharAt(text, i, 830, 850);
                if (c != '0')
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reads item.Tag only when key1 XOR key2 equals 116, for example 116 and 0. Any other pair
        /// returns null.
        /// </summary>
        internal static object GetItemTag<T0>(T0 item, char key1, char key2) where T0 : ListViewItem
        {
            object value = null;
            if (((key2 ^ key1) - 116) == 0)
            {
                value = item.Tag;
            }
            return value;
        }

        /// <summary>
        /// Returns response.Headers only when key1 XOR key2 equals 13. Otherwise it returns null.
        /// </summary>
        internal static WebHeaderCollection GetResponseHeaders<T0>(T0 response, int key1, int key2) where T0 : WebResponse
        {
            WebHeaderCollection headers = null;
            if (((key1 ^ key2) - 13) == 0)
            {
                headers = response.Headers;
            }
            return headers;
        }

        /// <summary>
        /// Writes to the stream only when key1 XOR key2 equals 47. Any other pair makes the call do
        /// nothing.
        /// </summary>
        internal static void WriteBytes<T0>(T0 stream, byte[] buffer, int offset, int count, int key1, short key2) where T0 : Stream
        {
            if (((key1 ^ key2) - 47) == 0)
            {
                stream.Write(buffer, offset, count);
            }
        }

        /// <summary>
        /// Sets SizeMode only when key2 XOR key1 equals 59.
        /// </summary>
        internal static void SetPictureSizeMode<T0>(T0 pictureBox, PictureBoxSizeMode mode, short key1, int key2) where T0 : PictureBox
        {
            if (((key2 ^ key1) - 59) == 0)
            {
                pictureBox.SizeMode = mode;
            }
        }

        /// <summary>
        /// Sets Appearance only when key1 XOR key2 equals 56.
        /// </summary>
        internal static void SetToolBarAppearance<T0>(T0 toolBar, ToolBarAppearance appearance, short key1, short key2) where T0 : ToolBar
        {
            if (((key1 ^ key2) - 56) == 0)
            {
                toolBar.Appearance = appearance;
            }
        }

        /// <summary>
        /// Returns grid.FlatMode only when key1 XOR key2 equals 115. With any other pair it returns
        /// true, not false.
        /// </summary>
        internal static bool IsFlatMode<T0>(T0 grid, short key1, int key2) where T0 : DataGrid
        {
            bool flag = true;
            if (((key1 ^ key2) - 115) == 0)
            {
                flag = grid.FlatMode;
            }
            return flag;
        }

        /// <summary>
        /// Returns AddressList only when key2 XOR key1 equals 127. Otherwise it returns null.
        /// </summary>
        internal static IPAddress[] GetAddressList<T0>(T0 hostEntry, char key1, char key2) where T0 : IPHostEntry
        {
            IPAddress[] addresses = null;
            if (((key2 ^ key1) - 127) == 0)
            {
                addresses = hostEntry.AddressList;
            }
            return addresses;
        }
    }
}
