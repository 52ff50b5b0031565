using System;
using System.Runtime.InteropServices.ComTypes;
using System.Xml;

namespace Utilities
{
    public class NativeReader
    {
        internal IComponentSource source;

        internal ChildBinding binding;

        internal IFileEntry entry;

        private ItemGroup definition;

        internal NativeReader(IComponentSource source, ChildBinding binding)
        {
            this.source = source;
            this.binding = binding;
        }

        internal NativeReader(IComponentSource source, IFileEntry entry)
        {
            this.source = source;
            this.entry = entry;
        }

        internal string Name
        {
            get
            {
                return entry.Name();
            }
        }

        internal bool B
        {
            get
            {
                return entry.IsEnabled();
            }
            set
            {
                entry.IsEnabled(value);
            }
        }

        internal PropertyBag t
        {
            get
            {
                return entry.Properties();
            }
        }

        internal ItemGroup p
        {
            get
            {
                if (definition == null)
                    definition = new ItemGroup(entry);
                return definition;
            }
        }

        internal void I(params string[] parameters)
        {
            entry.GetSubItem(parameters);
        }

        internal static TimeSpan r(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                try
                {
                    return XmlConvert.ToTimeSpan(text);
                }
                catch
                {
                }
            }
            return TimeSpan.Zero;
        }

        internal static string E(TimeSpan span)
        {
            if (span != TimeSpan.Zero)
                return XmlConvert.ToString(span);
            return null;
        }

        internal static TimeSpan Parse(string text)
        {
            return r(text);
        }

        internal static TimeSpan ParseTimeSpan(string text)
        {
            return r(text);
        }

        internal static string FormatTimeSpan(TimeSpan span)
        {
            return E(span);
        }

        internal static string D(ChildBinding binding)
        {
            string file;
            ((IPersistFile)binding).GetCurFile(out file);
            return file;
        }
    }
}
