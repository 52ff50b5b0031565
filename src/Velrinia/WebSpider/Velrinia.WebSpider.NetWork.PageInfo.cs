/*
 * Keeps a set of page extensions in a string HashSet, filled with built-in defaults on
 * construction and replaced through the public methods. For binary serialization, the set is
 * mirrored into a Hashtable just before writing and dropped afterwards. On reading, that Hashtable
 * is turned back into a fresh set and discarded, so extensionTable is only non-null around a
 * serialization pass. HasExtension combines set membership with a fallback rule for values outside
 * the set. The default list comes from KeyNames, whose static fields are filled once when that
 * class is first used.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Utilities;
namespace Velrinia.WebSpider
{
    /// <summary>
    /// The set of file extensions that count as web pages. The runtime set is __et. extensionTable
    /// exists only to carry data to and from serialized state.
    /// </summary>
    [
        Serializable()
    ]
    public class PageInfo : ICloneable, IDeserializationCallback
    {
        /// <summary>
        /// Non-null only between OnSerializing and OnSerialized, or from deserialization until
        /// OnDeserialization consumes it.
        /// </summary>
        protected Hashtable extensionTable;
        [
            NonSerialized()
        ]
        private HashSet<string> __et;
        public object tag;

        public PageInfo()
        {
            __et = new HashSet<string>();
            // A new instance therefore starts with the default extensions, with any duplicates
            // among them collapsed by AddExtension.
            InitializeExtensions();
        }

        void IDeserializationCallback.OnDeserialization(object sender)
        {
            // The steps run in order: restore the table, copy its keys into a new set, then clear
            // and null the table so that afterwards only __et holds the data.
            if (extensionTable != null)
            {
                WizardDialog.RestoreHashtable<object, Hashtable>(extensionTable, sender, 251, 184);
                __et = new HashSet<string>();
                StringCodec.CopyKeys(extensionTable, __et);
                FavoriteOptionMap.ClearTable<Hashtable>(extensionTable, 851, 794);
                extensionTable = null;
            }
        }

        /// <summary>
        /// The set is written through extensionTable, which holds each extension as a key and is
        /// dropped again once written.
        /// </summary>
        [OnSerializing]
        private void OnSerializing(StreamingContext context)
        {
            extensionTable = new Hashtable();
            // A HashSet's enumeration order is unspecified, so a round trip preserves which
            // extensions are present but not their order.
            foreach (string extension in __et)
            {
                extensionTable[extension] = null;
            }
        }

        [OnSerialized]
        private void OnSerialized(StreamingContext context)
        {
            // Paired with OnSerializing so the mirror table never outlives a single write.
            extensionTable = null;
        }

        public object Clone()
        {
            PageInfo obj;
            obj = new PageInfo();
            // The constructor has already loaded the defaults; replacing the set here keeps them
            // out of the clone, so its contents come only from CopyStrings.
            obj.__et = new HashSet<string>();
            StringCodec.CopyStrings(__et, obj.__et);
            return obj;
        }

        protected void LoadExtensions(ICollection<string> extensions)
        {
            // Clearing first makes this a replacement: a null collection leaves the set empty
            // rather than keeping the old entries.
            __et.Clear();
            if (extensions == null)
            {
                return;
            }
            foreach (string extension in extensions)
            {
                AddExtension(extension);
            }
        }

        protected void InitializeExtensions()
        {
            LoadExtensions(DefaultExtensions());
        }

        /// <summary>
        /// Also replaces the whole set rather than appending. Unlike LoadExtensions, it normalizes
        /// each item first and skips empty results. A null array throws NullReferenceException
        /// after the set has already been cleared.
        /// </summary>
        public void AddExtensions(string[] extensions)
        {
            __et.Clear();
            foreach (string item in extensions)
            {
                string text = NetworkUtilities.NormalizePathText<string>(item, 357, 'ķ');
                if (!ItemList.IsEmptyString<string>(text, 'ϲ', 949))
                {
                    AddExtension(text);
                }
            }
        }

        public void j(string[] extensions)
        {
            AddExtensions(extensions);
        }

        public void AddExtension(string extension)
        {
            // The set uses the default string comparer, so matching is ordinal and case-sensitive,
            // and an exact duplicate is ignored.
            if (!__et.Contains(extension))
            {
                __et.Add(extension);
            }
        }

        /// <summary>
        /// Checks run in order: null counts as a page, and a member of the set counts. Otherwise
        /// the ParseLength result must lie between 1 and 7, and the character GetCharAt returns at
        /// index 0 must be '-'. For example, a value outside the set with a ParseLength of 8 gives
        /// false, while one with a ParseLength of 4 and '-' at index 0 gives true.
        /// </summary>
        public bool HasExtension(string extension)
        {
            if (extension == null)
            {
                return true;
            }
            if (__et.Contains(extension))
            {
                return true;
            }
            if (JobClient.ParseLength<string>(extension, 353, 'ś') > 7)
            {
                return false;
            }
            if (JobClient.ParseLength<string>(extension, 694, 'ʌ') <= 0)
            {
                return false;
            }
            return RoundedPanel.GetCharAt<string>(extension, 0, 679, 715) == '-';
        }

        public string[] GetExtensions()
        {
            // The array is a copy, so callers may change it without touching the set. Its order
            // follows HashSet enumeration and is unspecified, and an empty set yields an empty
            // array.
            ICollection<string> items = __et;
            string[] Result = new string[items.Count];
            items.CopyTo(Result, 0);
            return Result;
        }

        public string[] D()
        {
            return GetExtensions();
        }

        /// <summary>
        /// Builds a new array on every call, so callers may modify it; all 22 slots come from
        /// KeyNames, whose static constructor fills them on first access.
        /// </summary>
        public static string[] DefaultExtensions()
        {
            string[] Result;
            Result = new string[22];
            Result[0] = PageInfo.KeyNames.KeyL;
            Result[1] = PageInfo.KeyNames.KeyV;
            Result[2] = PageInfo.KeyNames.KeyK;
            Result[3] = PageInfo.KeyNames.KeyF;
            Result[4] = PageInfo.KeyNames.KeyJ;
            Result[5] = PageInfo.KeyNames.KeyD;
            Result[6] = PageInfo.KeyNames.KeyX;
            Result[7] = PageInfo.KeyNames.KeyW;
            Result[8] = PageInfo.KeyNames.KeyR;
            Result[9] = PageInfo.KeyNames.KeyEUpper;
            Result[10] = PageInfo.KeyNames.KeyT;
            Result[11] = PageInfo.KeyNames.KeyG;
            Result[12] = PageInfo.KeyNames.KeyP;
            Result[13] = PageInfo.KeyNames.KeyN;
            Result[14] = PageInfo.KeyNames.KeyO;
            Result[15] = PageInfo.KeyNames.KeyS;
            Result[16] = PageInfo.KeyNames.KeyC;
            Result[17] = PageInfo.KeyNames.KeyY;
            Result[18] = PageInfo.KeyNames.KeyH;
            Result[19] = PageInfo.KeyNames.KeyQ;
            Result[20] = PageInfo.KeyNames.KeyM;
            Result[21] = PageInfo.KeyNames.KeyB;
            return Result;
        }

        static PageInfo()
        {
            Bootstrap.Initialize();
        }

        private sealed class KeyNames
        {
            public static readonly short KeyE;
            public static readonly string KeyV;
            public static readonly string KeyL;
            public static readonly string KeyX;
            public static readonly string KeyJ;
            public static readonly string KeyD;
            public static readonly string KeyW;
            public static readonly string KeyR;
            public static readonly string KeyEUpper;
            public static readonly string KeyT;
            public static readonly string KeyF;
            public static readonly string KeyK;
            public static readonly string KeyG;
            public static readonly string KeyP;
            public static readonly string KeyN;
            public static readonly string KeyO;
            public static readonly string KeyS;
            public static readonly string KeyC;
            public static readonly string KeyY;
            public static readonly string KeyH;
            public static readonly string KeyQ;
            public static readonly string KeyM;
            public static readonly string KeyB;

            public KeyNames()
            {
            }

            /// <summary>
            /// Bootstrap.Initialize runs before any value is produced; each field is assigned once
            /// here and then reused.
            /// </summary>
            static KeyNames()
            {
                Bootstrap.Initialize();
                KeyE = 37;
                KeyV = ConstraintBuilder.DecodeHelpers.DecodeEntry(1, 0, 10L, 296616956);
                KeyL = ConstraintBuilder.DecodeHelpers.DecodeEntry(1, 9, 12L, 296616933);
                KeyX = ConstraintBuilder.DecodeHelpers.DecodeEntry(7, 6, 13L, 296616937);
                KeyJ = ConstraintBuilder.DecodeHelpers.DecodeEntry(3, 10, 6L, 296615955);
                KeyD = ConstraintBuilder.DecodeHelpers.DecodeEntry(3, 3, 3L, 296615961);
                KeyW = ConstraintBuilder.DecodeHelpers.DecodeEntry(1, 5, 9L, 296615964);
                KeyR = ConstraintBuilder.DecodeHelpers.DecodeEntry(4, 13, 0L, 296615939);
                KeyEUpper = ConstraintBuilder.DecodeHelpers.DecodeEntry(5, 2, 4L, 296615947);
                KeyT = ConstraintBuilder.DecodeHelpers.DecodeEntry(7, 9, 1L, 296615988);
                KeyF = ConstraintBuilder.DecodeHelpers.DecodeEntry(3, 5, 7L, 296615990);
                KeyK = ConstraintBuilder.DecodeHelpers.DecodeEntry(1, 13, 1L, 296615996);
                KeyG = ConstraintBuilder.DecodeHelpers.DecodeEntry(4, 13, 9L, 296615969);
                KeyP = ConstraintBuilder.DecodeHelpers.DecodeEntry(4, 8, 14L, 296615979);
                KeyN = ConstraintBuilder.DecodeHelpers.DecodeEntry(3, 3, 7L, 296616018);
                KeyO = ConstraintBuilder.DecodeHelpers.DecodeEntry(3, 3, 8L, 296616024);
                KeyS = ConstraintBuilder.DecodeHelpers.DecodeEntry(6, 0, 4L, 296616027);
                KeyC = ConstraintBuilder.DecodeHelpers.DecodeEntry(4, 7, 14L, 296616003);
                KeyY = CollectionCloner.DecodeString(4, 12, 425942114, null);
                KeyH = ConstraintBuilder.DecodeHelpers.DecodeEntry(5, 13, 7L, 296616659);
                KeyQ = ExtensionHelpers.DecodeString(387213567, 11, 7);
                KeyM = ConstraintBuilder.DecodeHelpers.DecodeEntry(2, 15, 11L, 296616011);
                KeyB = ConstraintBuilder.DecodeHelpers.DecodeEntry(4, 0, 5L, 296616055);
            }
        }
    }
}
