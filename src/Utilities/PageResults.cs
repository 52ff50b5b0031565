/*
 * Presents a set of page entries that can be enumerated, counted, indexed or looked up by name,
 * drawn from one of two backings chosen by the constructor. With an IComponentSource, the session
 * in source.cu is stored as binding.Policy and entries come from ResultEnumerator, which pulls
 * name strings from a native cursor. With a ControlLocator, the entry collection is stored as
 * binding.State and entries come from FilteredEnumerator, which walks that collection. Both paths
 * apply the same optional Regex, which SetFilter normalises first and drops when it would match
 * everything. The remaining static members are thin generic wrappers around single property reads,
 * writes or calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace Utilities {
    public sealed partial class PageResults : IEnumerable<PageEntry>, IDisposable {
        /// <summary>
        /// Shared by both modes: every PageEntry produced here is built with this source.
        /// </summary>
        private IComponentSource source;
        /// <summary>
        /// Null means no filtering; only SetFilter assigns it.
        /// </summary>
        private Regex filter;
        /// <summary>
        /// Which of Policy or State is set decides the mode: Policy only in the source constructor,
        /// Handle and State only in the locator constructor.
        /// </summary>
        private Message2.Binding binding = new Message2.Binding();

        /// <summary>
        /// Source mode: filtering and paging go through the session's cursor, and binding.State
        /// stays null.
        /// </summary>
        internal PageResults(IComponentSource source, Regex pattern) {
            this.source = source;
            this.SetFilter(pattern);
            // A non-null Policy is what later sends GetEnumerator to ResultEnumerator.
            this.binding.Policy = source.cu;
        }

        /// <summary>
        /// Collection mode: the source is taken from the locator, and the entry collection is kept
        /// for counting, indexing and name lookup.
        /// </summary>
        internal PageResults(ControlLocator locator, IEntryCollection entries,
                    Regex pattern) {
            this.source = locator.m;
            this.SetFilter(pattern);
            this.binding.Handle = locator;
            this.binding.State = entries;
        }

        /// <summary>
        /// Clears the session reference and releases the collection through
        /// ResourceEntry.ReleaseCom when one is held.
        /// </summary>
        public void Dispose() {
            this.binding.Policy = null;
            if (this.binding.State != null) {
                ResourceEntry.ReleaseCom<object>(this.binding.State, 812, 856);
            }
        }

        /// <summary>
        /// Picks the enumerator by mode: source mode enumerates the session cursor, collection mode
        /// walks the stored entries.
        /// </summary>
        public IEnumerator<PageEntry> GetEnumerator() {
            if (this.binding.Policy != null)
                return (new PageResults.ResultEnumerator(this.source, this.filter));

            return (new PageResults.FilteredEnumerator(this.binding.Handle, this.binding.State, this.filter));
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator(
            ) {
            return GetEnumerator();
        }

        /// <summary>
        /// Source mode counts by collecting all matching keys in one pass. Collection mode
        /// enumerates when a filter is set, and otherwise asks the collection directly.
        /// </summary>
        public int Count {
            get {
                if (this.binding.State == null) {
                    PageResults.ResultEnumerator pages = new PageResults.ResultEnumerator(this.source, this.filter);
                    return pages.CollectMatches().Length;
                }
                // A filter forces a full walk, because the collection's own Count knows nothing
                // about the pattern.
                if (this.filter != null)
                    using (PageResults.FilteredEnumerator entries = new PageResults.FilteredEnumerator(this.binding.Handle, this.binding.State, this.filter)) {
                        int count = 0;
                        while (entries.MoveNext())
                            count++;
                        return count;
                    }
                return this.binding.State.Count();
            }
        }

        /// <summary>
        /// Normalises the pattern so that one matching everything costs nothing. The '^' anchors
        /// are stripped from the front of its text and '$' is passed to TrimText. If the rest is
        /// empty or equals one resolved string, the filter is set to null. Otherwise the pattern is
        /// either rebuilt with one substring replaced or kept as given.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        private void SetFilter(Regex pattern) {
            string core = string.Empty;
            // A null pattern leaves core empty, so the first test below clears the filter.
            if (pattern != null)
                core = StringDecoder.HelperException.TrimText<string>(
                    PageResults.FilteredEnumerator.TrimStartChars<string>(TextCodec.ConvertToString<object>(pattern, 671, 'ʵ'), new char[1] { '^' }, 'Ô', 'Ö'),
                    new char[1] { '$' }, 625, 'ɻ');
            // For example, "^$" reduces to an empty core and ends with no filter at all.
            if (ControlHelpers7.AreTextEqual<string, string>(core, string.Empty, 'ȑ', 'ȕ') ||
                ControlHelpers7.AreTextEqual<string, string>(core, StringCodec.ResolveString(1, 'Û', 1527785517), 'ʚ', 'ʞ')) {
                this.filter = null;
                return;
            }
            // When this check on the text passes, a new Regex is built from the full pattern text
            // with one substring swapped. This means the stored filter can differ from the
            // caller's Regex, including its options.
            if (CookieCrawler.MatchString<string, string>(
                    StringDecoder.HelperException.TrimText<string>(TextCodec.ConvertToString<object>(pattern, 694, 'ʜ'), new char[1] { '$' }, 105, 'c'),
                    CollectionCloner.V(8, 9, 425940496, null), StringComparison.InvariantCultureIgnoreCase, 'σ', 996))
                this.filter = new Regex(pattern.ToString().Replace(CollectionCloner.V(0, 30, 425940504, null), StringCodec.ResolveString(0, 'É', 1527787341)));
            else
                this.filter = pattern;
        }

        /// <summary>
        /// Returns the entry at a zero-based position counted after filtering. Any index that no
        /// entry reaches, including a negative one, throws ArgumentOutOfRangeException once the
        /// entries run out.
        /// </summary>
        public PageEntry this[int index] {
            get {
                int position = 0;
                // Source mode has no random access, so it walks a fresh cursor until the position
                // matches.
                if (this.binding.State == null) {
                    PageResults.ResultEnumerator pages = new PageResults.ResultEnumerator(this.source, this.filter);
                    while (pages.MoveNext()) {
                        if (position++ == index)
                            return pages.Current;
                    }
                    throw new ArgumentOutOfRangeException();
                }
                // Unfiltered collection mode indexes the collection directly with index + 1, so
                // index 0 asks for Item(1).
                if (this.filter == null)
                    return new PageEntry(this.source, this.binding.State.Item(++index));
                // With a filter, positions refer to the filtered sequence, so index 2 means the
                // third matching entry, not the third stored one.
                using (PageResults.FilteredEnumerator entries = new PageResults.FilteredEnumerator(this.binding.Handle, this.binding.State, this.filter)) {
                    while (entries.MoveNext()) {
                        if (position++ == index)
                            return entries.Current;
                    }
                }
                throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Lookup ignores the filter. Collection mode asks the collection for the name, and source
        /// mode asks the source through r.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public PageEntry FindByName(string name) {
            if (this.binding.State != null)
                return new PageEntry(this.source, this.binding.State.Item(name));
            object found = this.source.r(name);
            // A missing name is reported as out of range rather than returned as null.
            if (found == null)
                throw new ArgumentOutOfRangeException();
            // The as cast gives null if r returns an object that is not a PageEntry.
            return found as PageEntry;
        }

        /// <summary>
        /// Runs Bootstrap.Q once before any member of this class is used.
        /// </summary>
        static PageResults() {
            Bootstrap.Q();
        }

        /// <summary>
        /// These generic helpers each forward one property access to the argument. Their trailing
        /// key parameters do not affect the result.
        /// </summary>
        internal static void SetDialogResult<T0>(T0 form, DialogResult result, char keyA, short keyB) where T0 : Form {
            form.DialogResult = result;
        }

        internal static string GetExceptionMessage<T0>(T0 exception, int keyA, char keyB) where T0 : Exception {
            return exception.Message;
        }

        internal static bool IsControlVisible<T0>(T0 control, short keyA, char keyB) where T0 : Control {
            return control.Visible;
        }

        internal static bool IsToolBarButtonVisible<T0>(T0 button, char keyA, char keyB) where T0 : ToolBarButton {
            return button.Visible;
        }

        /// <summary>
        /// Casts the argument to Version and returns its Minor part. An argument of any other class
        /// type throws InvalidCastException.
        /// </summary>
        internal static int O<T0>(T0 version, int keyA, int keyB) where T0 : class {
            return ((Version)(object)version).Minor;
        }

        internal sealed partial class ResultEnumerator : IEnumerator<PageEntry>, System.Collections.IEnumerator, IDisposable {
            private IComponentSource source;
            /// <summary>
            /// Native enumeration cursor obtained from the session. Reset rewinds it, and Dispose
            /// releases it.
            /// </summary>
            private CacheCursor cursor;
            private CacheSession session;
            /// <summary>
            /// Name of the current item. It is null before the first MoveNext and after the cursor
            /// is exhausted.
            /// </summary>
            private string key;
            /// <summary>
            /// Carries the optional pattern and an Id from typeof(ChildBinding). The Id is passed
            /// by ref to every record read.
            /// </summary>
            private ResourceEntry.UrlMatcher matcher;

            /// <summary>
            /// Builds a cursor from the source's session and rewinds it, so enumeration starts at
            /// the first item.
            /// </summary>
            internal ResultEnumerator(IComponentSource source, Regex
                        pattern) {
                this.matcher = new ResourceEntry.UrlMatcher();
                this.matcher.Id = ItemList.GenerateGuid<System.Type>(typeof(ChildBinding), 175, 'ã');
                this.source = source;
                this.matcher.Pattern = pattern;
                this.session = source.cu;
                this.cursor = session.U();
                this.Reset();
            }

            /// <summary>
            /// Same setup as the constructor above, but with no pattern, so every readable item is
            /// returned.
            /// </summary>
            internal ResultEnumerator(IComponentSource source) {
                this.matcher = new ResourceEntry.UrlMatcher();
                this.matcher.Id = ItemList.GenerateGuid<System.Type>(typeof(ChildBinding), 353, 'ĭ');
                this.source = source;
                this.matcher.Pattern = null;
                this.session = source.cu;
                this.cursor = session.U();
                this.Reset();
            }

            /// <summary>
            /// Each read re-fetches the record for the current key from the session, so two reads
            /// of Current give two separate PageEntry objects.
            /// </summary>
            public PageEntry Current {
                get {
                    return (new PageEntry(this.source, this.ReadRecord()));
                }
            }

            /// <summary>
            /// Looks up the record for the current key in the session. MoveNext also calls it to
            /// check the key can be read.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            internal ChildBinding ReadRecord() {
                ChildBinding record = this.session.N(this.key, ref this.matcher.Id);
                return (record);
            }

            /// <summary>
            /// Releases the cursor and drops the session. The enumerator is not reset for reuse.
            /// </summary>
            public void Dispose() {
                if (null != this.cursor) {
                    ResourceEntry.ReleaseCom<object>(this.cursor, 380, 264);
                }
                this.session = null;
            }

            object System.Collections.IEnumerator.Current {
                get { return (Current); }
            }

            /// <summary>
            /// Returns true with key set to the next item whose name passes the pattern and whose
            /// record can be read. Items that fail either test are skipped. It returns false once
            /// the cursor yields nothing.
            /// </summary>
            public bool MoveNext() {
                IntPtr item = IntPtr.Zero;
                bool found = false;
                while (!found) {
                    // Cleared on each pass so that breaking out when the cursor is empty leaves
                    // key null, which makes the method return false.
                    this.key = null;
                    uint fetched = 0;
                    try {
                        try {
                            // Requests one item at a time; fewer than one fetched means the cursor
                            // is exhausted.
                            this.cursor.k(1, out item, out fetched);
                            if (fetched != 1)
                                break;
                            using (SampleTypeC handle = new SampleTypeC(rI.ReadPointer(item, 972, 'Ψ'))) {
                                this.key = TextCodec.ConvertToString<object>(handle, 311, 'ĝ');
                            }
                            // A matching suffix is removed four characters at a time, and
                            // repeatedly, until the name no longer matches. A 12-character name
                            // loses its last 4 and becomes 8 characters long.
                            while (CookieCrawler.MatchString<string, string>(this.key,
                                                        ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(8, 1361769795, 0,
                                                            6), System.StringComparison.InvariantCultureIgnoreCase, 'ϑ', 1014))
                                this.key = PreferencesPanel.RemoveFrom<string>(this.key,
                                     JobClient.ParseLength<string>(this.key, 664, 'ʢ') - 4, 616, 633);
                        } catch {
                        }
                    } finally {
                        // The fetched item is freed on every pass, even when reading it threw and
                        // the error was swallowed.
                        Bootstrap.F(item, 'ɼ', 600);
                        item = IntPtr.Zero;
                    }
                    // With no pattern every name qualifies; otherwise SampleTypeC.t decides using
                    // the pattern and the key.
                    if (this.matcher.Pattern == null ||
                        SampleTypeC.t<System.Text.RegularExpressions.Regex, string>(this.matcher.Pattern, this.key, 794, 843))
                    {
                        // Reading the record here means Current is unlikely to fail later; a key
                        // whose record throws is skipped and the loop fetches the next one.
                        try {
                            this.ReadRecord();
                            found = true;
                        } catch {
                            found = false;
                        }
                    }
                }
                // Leaving the loop through found implies key is set, so this is true. Breaking out
                // when the cursor is empty leaves it null.
                return (null != this.key);
            }

            /// <summary>
            /// Rewinds the cursor and forgets the current key; Current is not valid until MoveNext
            /// succeeds again.
            /// </summary>
            public void Reset() {
                this.key = null;
                this.cursor.g();
            }

            /// <summary>
            /// Collects the names that pass the pattern in batches of up to 50, without reading any
            /// records. It then rewinds the cursor. Unlike MoveNext, it strips the suffix at most
            /// once per name.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            internal string[] CollectMatches() {
                List<string> keys = new List<string>();
                IntPtr buffer = IntPtr.Zero;
                bool done = false;
                do {
                    uint fetched = 0;
                    try {
                        try {
                            // The buffer returned holds fetched consecutive pointers, which are
                            // walked below.
                            this.cursor.k(50, out buffer, out fetched);
                            // The loop stops when a fetch returns nothing. A short batch still
                            // leads to one more fetch, and that fetch returns zero.
                            if (0 == fetched)
                                break;
                            IntPtr item = buffer;
                            for (uint i = 0; i < fetched; i++) {
                                object name;
                                using (SampleTypeC handle = new SampleTypeC(rI.ReadPointer(item, 0, 'd'))) {
                                    name = TextCodec.ConvertToString<object>(handle, 904, '\x03A2');
                                    // Only one four-character suffix is removed here, where
                                    // MoveNext keeps removing while it matches.
                                    if (CookieCrawler.MatchString<string, string>(name as string, ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(22, 1361769795, 0, 6), System.StringComparison.InvariantCultureIgnoreCase, 'ΰ', 919))
                                        name = PreferencesPanel.RemoveFrom<string>((string)name, JobClient.ParseLength<string>((string)name, 423, 'Ɲ') - 4, 801, 816);
                                    if (this.matcher.Pattern == null ||
                                        SampleTypeC.t<System.Text.RegularExpressions.Regex,
                                             string>(this.matcher.Pattern, name as string, 276,
                                                     325))
                                        keys.Add(name as string);
                                }
                                // Moves item forward by the size that GetMarshalSize reports, to
                                // the next pointer slot in the batch.
                                item = ControlHelpers2.ResourceDecoder.ToIntPtr(ConstraintBuilder.ToLongValue(item, '¾', 158) + TimeoutOptions.GetMarshalSize<object>((object)item, 87, 0), 'œ', 'ć');
                            }
                        } catch {
                            // Any failure while reading a batch ends collection, and the names
                            // gathered so far are still returned.
                            done = true;
                        }
                    } finally {
                        // Each batch buffer is freed with FreeCoTaskMem whether or not reading it
                        // succeeded.
                        Marshal.FreeCoTaskMem(buffer);
                        buffer = IntPtr.Zero;
                    }
                } while (!done);
                // Rewinding lets this instance be enumerated again after counting.
                this.Reset();
                return (keys.ToArray());
            }

            /// <summary>
            /// Runs Bootstrap.Q once before this nested class is used.
            /// </summary>
            static ResultEnumerator() {
                Bootstrap.Q();
            }

            /// <summary>
            /// G returns null, so this handler always reports the requested assembly as not found.
            /// </summary>
            internal static Assembly ResolveAssembly(object sender, ResolveEventArgs args) {
                return (Assembly)G(210185, 159, "376381c4-0c99-4872-8541-2c22089560df", null, args);
            }

            /// <summary>
            /// The encrypted resource assembly this resolver would load is not shipped, so no
            /// assembly is resolved.
            /// </summary>
            private static object G(int keyA, int keyB, string id, object state, ResolveEventArgs args) {
                return null;
            }

            /// <summary>
            /// These helpers forward one member of the argument; the key parameters are ignored.
            /// </summary>
            internal static string GetLocalName<T0>(T0 reader, short keyA, char keyB) where T0 : XmlReader {
                return reader.LocalName;
            }

            internal static bool ResetEvent<T0>(T0 waitHandle, short keyA, short keyB) where T0 : System.Threading.EventWaitHandle {
                return waitHandle.Reset();
            }

            internal static void StartTimer<T0>(T0 timer, short keyA, int keyB) where T0 : System.Windows.Forms.Timer {
                timer.Start();
            }

            internal static BorderStyle GetBorderStyle<T0>(T0 panel, short keyA, short keyB) where T0 : Panel {
                return panel.BorderStyle;
            }

            internal static void SetPassword<T0, T1>(T0 credential, T1 password, short keyA, short keyB) where T0 : NetworkCredential where T1 : class {
                credential.Password = (string)(object)password;
            }

            /// <summary>
            /// A plain holder of control references. Nothing in this file assigns or reads its
            /// fields.
            /// </summary>
            internal sealed class BoundControlSet {
                internal HeaderGroupBox folderGroup;
                internal PictureBox folderIcon;
                internal HeaderGroupBox generalOptionsGroup;
                internal RadioButton generalOptionRadio1;
                internal RadioButton generalOptionRadio2;
                internal RadioButton generalOptionRadio3;
                internal PictureBox modeIcon;
                internal Button browseDirectoryButton;
                internal Label targetLabel;
                internal PictureBox targetIcon;
                internal HeaderGroupBox downloadGroup;
                internal Button editDownloadButton;
                internal PictureBox downloadIcon;
                internal TextBox downloadTextBox;
                internal Label downloadLabel;
                internal Button editParsingButton;
                internal Label parsingLabel;
                internal PictureBox extensionIcon;
                internal TextBox extensionBox3;
                internal TextBox extensionBox2;
                internal Label extensionUnitLabel2;
                internal Label extensionUnitLabel1;
                internal Label extensionCaptionLabel;
                internal Button openScriptsButton;
                internal TabPage connectionTab;
                internal HeaderGroupBox connectionGroup;
                internal TextBox connectionTextBox;
                internal PictureBox connectionIcon;
                internal HeaderGroupBox timeoutGroup;
                internal PictureBox timeoutIcon;
                internal Label timeoutUnitLabel;
                internal TextBox retryTextBox;
                internal Label retryLabel;
                internal TransparentTrackBar connectionTrackBar;
                internal Label connectionCountLabel;
                internal HeaderGroupBox priorityGroup;
                internal ComboBox priorityComboBox;
                internal Label priorityLabel;
                internal TabPage optionsTab;
                internal PictureBox optionsIcon;
                internal RadioButton namingRadio4;
                internal RadioButton namingRadio2;
                internal RadioButton namingRadio1;
                internal Label namingLabel;
                internal HeaderGroupBox crawlOrderGroup;
                internal RadioButton crawlOrderRadio3;
                internal CheckBox optionsCheckBox;
                internal TabPage cookiesTab;
                internal HeaderGroupBox cookiesGroup;
                internal PictureBox cookiesIcon;
                internal Button editCookieButton;
                internal Button addCookieButton;
                internal ColumnHeader firstColumn;
                internal ColumnHeader thirdColumn;
                internal CheckBox cookieOptionCheck;
                internal TabPage authenticationTab;
                internal HeaderGroupBox authenticationGroup;
                internal PictureBox authenticationIcon;
                internal TextBox passwordTextBox;
                internal Label authHintLabel;
                internal Label passwordLabel;
                internal Label userLabel;
                internal Label authCaptionLabel;
                internal HeaderGroupBox settingsGroup;
                internal Button extraButton;
                internal PictureBox settingsIcon;
                internal CheckBox hostCheck;
                internal PictureBox hostIcon;
                internal ProjectHost2 jC;

                internal BoundControlSet() {
                }
            }
        }

        internal sealed partial class FilteredEnumerator : IEnumerator<PageEntry>, System.Collections.IEnumerator,
                                   IDisposable {
            /// <summary>
            /// Enumerator of the collection given to the constructor, taken once per
            /// FilteredEnumerator.
            /// </summary>
            private IEnumerator entries;
            private ControlLocator locator;
            private Regex filter;

            /// <summary>
            /// Starts positioned before the first entry, as returned by the collection's
            /// GetEnumerator.
            /// </summary>
            internal FilteredEnumerator(ControlLocator locator, IEntryCollection collection,
                        Regex pattern) {
                this.locator = locator;
                this.entries = collection.GetEnumerator();
                this.filter = pattern;
            }

            /// <summary>
            /// Each entry is cast to IFileEntry and wrapped with the locator's source. An entry of
            /// another type throws InvalidCastException here or in MoveNext.
            /// </summary>
            public PageEntry Current {
                get {
                    return (new PageEntry(this.locator.m,
                                   (IFileEntry)this.entries.Current));
                }
            }

            /// <summary>
            /// Only drops the reference; the underlying enumerator is not disposed, and MoveNext or
            /// Reset cannot be used afterwards.
            /// </summary>
            public void Dispose() {
                this.entries = null;
            }

            object System.Collections.IEnumerator.Current {
                get { return (Current); }
            }

            /// <summary>
            /// Rewinds the underlying enumerator; the filter is applied again as MoveNext advances.
            /// </summary>
            public void Reset() {
                this.entries.Reset();
            }

            /// <summary>
            /// Entries whose name the filter does not match are skipped; with no filter every
            /// entry is returned.
            /// </summary>
            public bool MoveNext() {
                while (this.entries.MoveNext()) {
                    // Name() is read only when a filter is set, so an unfiltered walk never calls
                    // it.
                    if (this.filter == null || this.filter.IsMatch(((IFileEntry)this.entries.Current).Name()))
                        return true;
                }
                return false;
            }

            static FilteredEnumerator() {
                Bootstrap.Q();
            }

            internal static WebHeaderCollection GetHeaders<T0>(T0 request, char keyA, int keyB) where T0 : WebRequest {
                return request.Headers;
            }

            internal static ListViewItem.ListViewSubItemCollection GetSubItems<T0>(T0 item, short keyA, short keyB) where T0 : ListViewItem {
                return item.SubItems;
            }

            /// <summary>
            /// Picks the operation from (keyA ^ keyB) - 99. With keyA 96 and keyB 3, 96 ^ 3 is 99,
            /// giving 0 and a concatenation of the three strings. With keyA 100 and keyB 0 the
            /// result is 1, and Regex.Replace is used with second as the pattern. Any other value
            /// returns null.
            /// </summary>
            internal static string ConcatOrReplace<T0, T1, T2>(T0 first, T1 second, T2 third, int keyA, int keyB) where T0 : class where T1 : class where T2 : class {
                switch ((keyA ^ keyB) - 99) {
                case 0:
                    return string.Concat((string)(object)first, (string)(object)second, (string)(object)third);
                case 1:
                    return Regex.Replace((string)(object)first, (string)(object)second, (string)(object)third);
                default:
                    return null;
                }
            }

            internal static FlatButtonAppearance GetFlatAppearance<T0>(T0 button, short keyA, char keyB) where T0 : ButtonBase {
                return button.FlatAppearance;
            }

            /// <summary>
            /// Removes the given characters from the start only. SetFilter uses this to drop
            /// leading '^' anchors, so "^^a" becomes "a".
            /// </summary>
            internal static string TrimStartChars<T0>(T0 text, char[] chars, char keyA, char keyB) where T0 : class {
                return ((string)(object)text).TrimStart(chars);
            }

            internal static Color GetBackColor<T0>(T0 tableStyle, short keyA, char keyB) where T0 : DataGridTableStyle {
                return tableStyle.BackColor;
            }

            internal static void SetBackgroundColor<T0>(T0 grid, Color color, char keyA, int keyB) where T0 : DataGrid {
                grid.BackgroundColor = color;
            }
        }

        /// <summary>
        /// Holds one CharTables value in a mutable field; nothing in this file reads or writes it.
        /// </summary>
        internal sealed class StateHolder {
            internal CharTables Value;

            internal StateHolder() {
            }
        }
    }

}
