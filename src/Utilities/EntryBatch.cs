using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Utilities
{
    /// <summary>
    /// Holds a set of access entries and a mode byte, and encodes or decodes every entry together
    /// using that mode.
    /// </summary>
    [Serializable]
    public class EntryBatch
    {
        public enum ApplyMode : byte
        {
            Default
        }

        public static readonly string ErrorCaption;

        public byte Mode;
        public List<AccessEntry> Items;

        static EntryBatch()
        {
            ErrorCaption = ConfigHolder.TypeLookup.GetText(2, typeof(DownloadPanel.DownloadMode), null, 2095202781);
        }

        public EntryBatch()
        {
            Items = new List<AccessEntry>();
        }

        //////////////////////////////////////////////////////////////////////
        public static bool IsDefaultMode(ApplyMode mode)
        {
            return mode == ApplyMode.Default;
        }

        private bool HasDefaultMode()
        {
            return IsDefaultMode((ApplyMode)Mode);
        }

        //////////////////////////////////////////////////////////////////////
        public void ApplyAll()
        {
            // An empty or null list returns before the mode is checked, so no dialog appears.
            if (Items == null || Items.Count() == 0)
                return;

            // Entries are encoded only when the mode byte is Default; any other value leaves them
            // untouched without notice.
            if (!HasDefaultMode())
                return;

            foreach (AccessEntry entry in Items)
                entry.Encode((ApplyMode)Mode);
        }

        public void RestoreAll()
        {
            if (Items == null || Items.Count() == 0)
                return;

            // Unlike ApplyAll, an unsupported mode here shows an error dialog before returning, so
            // no entry is decoded.
            if (!HasDefaultMode())
            {
                MessageDialog.ShowSimpleDialog(null, SystemIcons.Error, Application.ProductName, ErrorCaption, null);
                return;
            }

            foreach (AccessEntry entry in Items)
                entry.Decode((ApplyMode)Mode);
        }

        [System.Runtime.Serialization.OnSerializing]
        private void OnSerializing(System.Runtime.Serialization.StreamingContext context)
        {
            ApplyAll();
        }

        [System.Runtime.Serialization.OnDeserialized]
        private void OnDeserialized(System.Runtime.Serialization.StreamingContext context)
        {
            RestoreAll();
        }
    };
}
