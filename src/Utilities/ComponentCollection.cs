/*
 * Exposes a sequence of ByteTables in one of two modes, chosen by the constructor: walking records
 * read from an IComponentSource, or wrapping an IFileCollection. The first constructor leaves
 * options.Context null, and the second sets it. GetEnumerator, Count and the indexer each branch
 * on that Context. Without a Context, Count and the indexer replay a fresh ComponentEnumerator
 * from the first record on every call, so their cost grows with the collection size or the index.
 * The class also carries small generic helpers that forward to one framework member each and
 * ignore their key arguments.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml;

namespace Utilities
{
#nullable disable

    /// <summary>
    /// Provides access to the project files. This class supports iteration over the file collection.
    /// </summary>
    public sealed class ComponentCollection : IEnumerable<ByteTables>, IDisposable
    {
        /// <summary>
        /// Assigned from the source's cu only by the first constructor, and cleared by Dispose.
        /// </summary>
        private CacheSession session;

        /// <summary>
        /// Holds Source, Target and Context. A null Context selects record-walking mode and a
        /// non-null one selects proxied mode.
        /// </summary>
        private ArgumentParser.OptionHolder options = new ArgumentParser.OptionHolder();

        internal ComponentCollection(IComponentSource i)
        {
            options.Source = i;
            session = i.cu;
        }

        /// <summary>
        /// Target uses an as-cast, so it becomes null when F is not a DataContext.
        /// </summary>
        internal ComponentCollection(IComponentSource i, IFileCollection files)
        {
            options.Source = i;
            options.Target = i.F as DataContext;
            options.Context = files;
        }

        /// <summary>
        /// Releases the references held by this collection.
        /// </summary>
        public void Dispose()
        {
            session = null;
            options.Target = null;
            // Only a present file collection is passed to ReleaseCom. Source is left in place.
            if (options.Context != null)
            {
                ResourceEntry.ReleaseCom<object>(options.Context, 148, 224);
            }
        }

        /// <summary>
        /// Gets an enumerator that iterates through the file information in the collection.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.Generic.IEnumerator`1"></see> for the collection of file information.
        /// </returns>
        public IEnumerator<ByteTables> GetEnumerator()
        {
            // Picks the enumerator that matches the mode fixed at construction.
            if (options.Context == null)
            {
                return new ComponentEnumerator(options.Source);
            }
            return new ProxiedEnumerator(options.Source, options.Context);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Gets the number of files in the collection.
        /// </summary>
        public int Count
        {
            get
            {
                if (options.Context != null)
                {
                    return options.Context.Count();
                }
                // Counts by stepping a new enumerator to the end. Because MoveNext skips records
                // whose t differs from PropertyBag.s, five records with three matches give 3.
                int num = 0;
                for (IEnumerator<ByteTables> enumerator = new ComponentEnumerator(options.Source); enumerator.MoveNext(); num++)
                {
                }
                return num;
            }
        }

        /// <summary>
        /// Retrieves a single file based on the positional index provided.
        /// </summary>
        /// <param name="index">The position of the file to retrieve.</param>
        /// <returns>
        /// A single file information object.
        /// </returns>
        /// <exception cref="T:System.ArgumentOutOfRangeException">Index is out of range.</exception>
        [IndexerName("K")]
        public ByteTables this[int index]
        {
            get
            {
                if (options.Context != null)
                {
                    // Item is called with index + 1, so index 0 reads Item(1). Range checking in
                    // this branch is left to Item. The entry comes from IComponentSource.W using
                    // the item's Location.
                    object item = options.Context.Item(index + 1);
                    return new ByteTables(options.Source, IComponentSource.W((DataContext)options.Source.F, ((IItemInfo)item).Location()), (IItemInfo)item);
                }
                // position is compared before it is incremented. For index 2, the match happens on
                // the third matching record. A negative index, or one past the last match, ends
                // the loop and throws.
                int position = 0;
                ComponentEnumerator enumerator = new ComponentEnumerator(options.Source);
                while (enumerator.MoveNext())
                {
                    if (position++ == index)
                    {
                        return enumerator.Current;
                    }
                }
                throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Each of these helpers ignores its two key parameters and returns or performs the single
        /// framework call it wraps.
        /// </summary>
        internal static string GetVersionText(int key1, int key2) => Application.ProductVersion;

        internal static StackFrame GetStackFrame<T0>(T0 trace, int index, int key1, int key2) where T0 : StackTrace => trace.GetFrame(index);

        internal static void HaltWebBrowser<T0>(T0 browser, short key1, short key2) where T0 : WebBrowser => browser.Stop();

        internal static double ToMilliseconds(ref TimeSpan span, char key1, char key2) => span.TotalMilliseconds;

        internal static Assembly GetAssembly<T0>(T0 type, int key1, int key2) where T0 : Type => type.Assembly;

        /// <summary>
        /// Wraps a ResultEnumerator and yields only the records whose t equals PropertyBag.s.
        /// </summary>
        internal sealed class ComponentEnumerator : IEnumerator<ByteTables>, IDisposable, IEnumerator
        {
            private IComponentSource source;

            private PageResults.ResultEnumerator results;

            internal ComponentEnumerator(IComponentSource i)
            {
                source = i;
                results = new PageResults.ResultEnumerator(i);
            }

            public bool MoveNext()
            {
                if (results.MoveNext())
                {
                    // A non-matching record makes MoveNext call itself, so one outer call steps
                    // past a whole run of non-matching records.
                    if (results.Current
                        .t == PropertyBag
                        .s)
                    {
                        return true;
                    }
                    return MoveNext();
                }
                return false;
            }

            /// <summary>
            /// Every read calls ReadRecord and builds a new ByteTables, so reading Current twice
            /// gives two separate objects.
            /// </summary>
            public ByteTables Current => new ByteTables(source, results.ReadRecord());

            public void Dispose()
            {
                results
                    .Dispose();
            }

            object IEnumerator.Current => Current;

            public void Reset()
            {
                results
                    .Reset();
            }

            /// <summary>
            /// Casts value to string before parsing, and DateTime.Parse uses the current culture's
            /// formats.
            /// </summary>
            internal static DateTime ParseDate<T0>(T0 value, char key1, short key2) where T0 : class => DateTime.Parse((string)(object)value);

            internal static void SetMinimum<T0>(T0 control, decimal minimum, char key1, short key2) where T0 : NumericUpDown
            {
                control.Minimum = minimum;
            }

            internal static ICryptoTransform CreateEncryptorFor<T0>(T0 algorithm, short key1, int key2) where T0 : SymmetricAlgorithm => algorithm.CreateEncryptor();

            internal static void CloseForm<T0>(T0 form, int key1, short key2) where T0 : Form
            {
                form.Close();
            }

            internal static void ActivateForm<T0>(T0 form, char key1, int key2) where T0 : Form => form.Activate();

            internal static double RoundValue(double value, int digits, short key1, short key2) => Math.Round(value, digits);

            internal static Size GetButtonSize<T0>(T0 toolBar, short key1, int key2) where T0 : ToolBar => toolBar.ButtonSize;

            /// <summary>
            /// XmlConvert writes the xs:duration form, so 90 minutes becomes PT1H30M.
            /// </summary>
            internal static string FormatDuration(TimeSpan span, short key1, char key2) => XmlConvert.ToString(span);
        }

        /// <summary>
        /// Walks the wrapped file collection without filtering, resolving each item to a file entry
        /// through the source's F.
        /// </summary>
        internal sealed class ProxiedEnumerator : IEnumerator<ByteTables>, IEnumerator, IDisposable
        {
            private IComponentSource source;

            private DataContext context;

            private ReaderState.EnumeratorHolder holder;

            internal ProxiedEnumerator(IComponentSource i, IFileCollection files)
            {
                source = i;
                context = i
                    .F;
                // The collection's enumerator is stored via an as-cast into the holder's f field,
                // which MoveNext, Reset and Current all use.
                holder.f = files
                    .GetEnumerator() as IEnumerator;
            }

            public ByteTables Current
            {
                get
                {
                    object item = (IItemInfo)holder.f.Current;
                    object entry = null;
                    // Any exception from W is swallowed. When the lookup fails or returns
                    // something other than an IFileEntry, Current yields null rather than skipping
                    // the item, so callers can receive null elements.
                    try
                    {
                        entry = IComponentSource.W(context, ((IItemInfo)item).Location());
                    }
                    catch
                    {
                    }
                    if (!(entry is IFileEntry))
                    {
                        return null;
                    }
                    return new ByteTables(source, (IFileEntry)entry, (IItemInfo)item);
                }
            }

            /// <summary>
            /// Drops both references, after which MoveNext, Reset and Current can no longer reach
            /// the wrapped enumerator.
            /// </summary>
            public void Dispose()
            {
                context = null;
                holder.f = null;
            }

            object IEnumerator.Current => Current;

            /// <summary>
            /// Delegates directly to the wrapped enumerator, so every item in the file collection
            /// is visited.
            /// </summary>
            public bool MoveNext() => holder.f
                .MoveNext();

            public void Reset()
            {
                holder
                    .f
                    .Reset();
            }
        }
    }
}
