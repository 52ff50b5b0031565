/*
 * Copies string collections and dictionary keys, deep-clones ArrayLists and Hashtables, and maps
 * integer ids to short text keys. CloneList and CloneTable lock the source's SyncRoot while
 * walking it, recurse into nested ArrayLists, clone ICloneable items and share everything else by
 * reference. ResolveString and FormatMessage both go through Placeholder, so equal id and a values
 * give equal text. The remaining helpers parse a short, set a control's height and bundle
 * enumeration state.
 */
namespace Utilities
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Threading;
    using System.Windows.Forms;

    public class StringCodec
    {
        /// <summary>
        /// Replaces the contents of b with those of a, in a's enumeration order; whatever b held
        /// before is discarded, and an empty a leaves b empty.
        /// </summary>
        public static void CopyStrings(ICollection<string> a, ICollection<string> b)
        {
            b.Clear();
            using (IEnumerator<string> enumerator = a.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    string current = enumerator.Current;
                    b.Add(current);
                }
            }
        }

        /// <summary>
        /// Appends each key of a to b without clearing b first; a key that is not a string makes
        /// the cast throw InvalidCastException partway, leaving the keys already added in b.
        /// </summary>
        public static void CopyKeys(IDictionary a, ICollection<string> b)
        {
            IEnumerator enumerator = a.Keys.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    string current = (string) enumerator.Current;
                    b.Add(current);
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        public static ArrayList CloneList(ArrayList a)
        {
            ArrayList list = new ArrayList();
            object syncRoot = a.SyncRoot;
            // Holding the source's SyncRoot for the whole walk blocks other code that locks the
            // same root from changing the list mid-copy; a nested ArrayList takes its own root in
            // the recursive call.
            Monitor.Enter(syncRoot);
            try
            {
                IEnumerator enumerator = a.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        object current = enumerator.Current;
                        object obj3 = null;
                        // A null item matches neither test and is copied as null; an item that is
                        // neither a list nor ICloneable ends up shared between the source and the
                        // copy.
                        if (current is ArrayList)
                        {
                            obj3 = CloneList((ArrayList) current);
                        }
                        else if (current is ICloneable)
                        {
                            obj3 = ((ICloneable) current).Clone();
                        }
                        else
                        {
                            obj3 = current;
                        }
                        list.Add(obj3);
                    }
                }
                finally
                {
                    if (enumerator is IDisposable)
                    {
                        (enumerator as IDisposable).Dispose();
                    }
                }
            }
            finally
            {
                Monitor.Exit(syncRoot);
            }
            return list;
        }

        public static Hashtable CloneTable(Hashtable a)
        {
            Hashtable hashtable = new Hashtable();
            object syncRoot = a.SyncRoot;
            Monitor.Enter(syncRoot);
            try
            {
                IEnumerator enumerator = a.Keys.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        object current = enumerator.Current;
                        // Keys are reused by reference and only values are cloned; Add never meets
                        // a duplicate here because the source table's keys are already distinct.
                        object obj3 = a[current];
                        object obj4 = null;
                        if (obj3 is ArrayList)
                        {
                            obj4 = CloneList((ArrayList) obj3);
                        }
                        else if (obj3 is ICloneable)
                        {
                            obj4 = ((ICloneable) obj3).Clone();
                        }
                        else
                        {
                            obj4 = obj3;
                        }
                        hashtable.Add(current, obj4);
                    }
                }
                finally
                {
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
            finally
            {
                Monitor.Exit(syncRoot);
            }
            return hashtable;
        }

        /// <summary>
        /// The strings are not held in the program: each decoder hands out a stand-in made from
        /// its own prefix and the effective key, so every call that names the same slot gets the
        /// same text and two slots never share one.
        /// </summary>
        internal static string Placeholder(string family, int key)
        {
            return family + key.ToString("X8");
        }

        public static string ResolveString(int a, char b, int id)
        {
            // Worked example: id 0x10 with a 0x01 gives key 0x11, which Placeholder turns into
            // "Sc00000011"; b plays no part in the result.
            return Placeholder("Sc", id ^ a);
        }

        public static string FormatMessage(int a, char b, int id)
        {
            // Returns exactly what ResolveString returns for the same arguments.
            return ResolveString(a, b, id);
        }

        internal static short ParseShort(string text, char a, int b)
        {
            // short.Parse throws FormatException for non-numeric text and OverflowException
            // outside -32768 to 32767, so "40000" throws rather than wrapping; a and b do not
            // affect the result.
            return short.Parse(text);
        }

        internal static void SetControlHeight<T>(T control, int height, char a, int b) where T : Control
        {
            control.Height = height;
        }

        /// <summary>
        /// Groups a position, an enumerator and a source into one object so they can be passed
        /// around and updated together.
        /// </summary>
        internal sealed class StateHolder
        {
            internal int Position;
            internal IEnumerator Enumerator;
            internal ReaderState Source;

            internal StateHolder()
            {
            }
        }
    }
}
