using System;
using System.Collections;
using System.Windows.Forms;

namespace Utilities
{
    /// <summary>
    /// Sorts a list view by the text of the column last clicked; clicking the same column again
    /// reverses the order.
    /// </summary>
    public class ColumnSorter : IComparer
    {
        private int column;
        private SortOrder order;

        public ColumnSorter(ListView listView)
        {
            column = 0;
            order = SortOrder.Ascending;
            listView.ColumnClick += delegate(object sender, ColumnClickEventArgs e)
            {
                if (e.Column == column)
                    order = order == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
                else
                {
                    column = e.Column;
                    order = SortOrder.Ascending;
                }
                listView.Sort();
            };
        }

        public int Compare(object x, object y)
        {
            int result = string.Compare(GetText((ListViewItem)x), GetText((ListViewItem)y), StringComparison.CurrentCultureIgnoreCase);
            return order == SortOrder.Descending ? -result : result;
        }

        private string GetText(ListViewItem item)
        {
            return column < item.SubItems.Count ? item.SubItems[column].Text : string.Empty;
        }

        internal static double GetTotalMinutes(ref TimeSpan span, int key1, int key2)
        {
            return span.TotalMinutes;
        }

        internal struct Counter
        {
            internal int Total;
        }
    }
}
