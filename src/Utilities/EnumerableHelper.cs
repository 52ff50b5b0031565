using System.Collections;
using System.Windows.Forms;

namespace Utilities
{
    /// <summary>
    /// Number box for how many links are fetched at a time, from 1 to CacheLimits.PageSize.
    /// </summary>
    internal class EnumerableHelper : NumericUpDown
    {
        public EnumerableHelper()
        {
            this.Minimum = 1;
            this.Maximum = CacheLimits.PageSize;
        }

        internal int G()
        {
            return (int)this.Value;
        }

        internal void W(int value)
        {
            this.Value = value;
        }

        internal static long e<T0>(T0 text, char key1, char key2) where T0 : class
        {
            return long.Parse((string)(object)text);
        }

        internal static ICollection GetKeys<T0>(T0 table, int key1, int key2) where T0 : Hashtable
        {
            return table.Keys;
        }
    }
}
