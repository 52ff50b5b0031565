/*
 * Maps keyword strings to FavoriteOption numbers so a caller can look up an option by name. The
 * constructor runs Initialize, which fills one Hashtable from nine keyword arrays, each tagged
 * with one option from Title through Proxy. GetOptionValue then reads that table, and two static
 * helpers pass straight through to Hashtable.Clear and ManagementObjectCollection.GetEnumerator.
 */
using System.Management;
using System.Threading;
using System.Collections;
using System.Windows.Forms;

namespace Utilities
{
    public class FavoriteOptionMap
    {
        /// <summary>
        /// Filled by Initialize; keys are keywords and values are boxed ints of FavoriteOption.
        /// </summary>
        protected Hashtable OptionTable;

        public FavoriteOptionMap()
        {
            Initialize();
        }

        protected void Initialize()
        {
            // Replaces any existing table, so calling Initialize again drops earlier entries
            // before the arrays are reloaded.
            OptionTable = new Hashtable(199);

            // Order matters: a keyword listed in more than one array keeps the option of the first
            // array that has it, because AppendArray skips keys already present.
            AppendArray(Velrinia.Application.WebSpiderFamily.UserInterface.Model.MyFavoritesOptions.GetPageKeywords(), FavoriteOption.Title);
            AppendArray(Velrinia.Application.WebSpiderFamily.UserInterface.Model.MyFavoritesOptions.GetVideoKeywords(), FavoriteOption.Url);
            AppendArray(Velrinia.Application.WebSpiderFamily.UserInterface.Model.MyFavoritesOptions.GetArchiveKeywords(), FavoriteOption.Depth);
            AppendArray(Velrinia.Application.WebSpiderFamily.UserInterface.Model.MyFavoritesOptions.GetDocumentKeywords(), FavoriteOption.Limit);
            AppendArray(Velrinia.Application.WebSpiderFamily.UserInterface.Model.MyFavoritesOptions.GetExecutableKeywords(), FavoriteOption.Timeout);
            AppendArray(Velrinia.Application.WebSpiderFamily.UserInterface.Model.MyFavoritesOptions.GetImageKeywords(), FavoriteOption.Delay);
            AppendArray(Velrinia.Application.WebSpiderFamily.UserInterface.Model.MyFavoritesOptions.GetAudioKeywords(), FavoriteOption.Format);
            AppendArray(Velrinia.Application.WebSpiderFamily.UserInterface.Model.MyFavoritesOptions.GetScriptKeywords(), FavoriteOption.Browser);
            AppendArray(Velrinia.Application.WebSpiderFamily.UserInterface.Model.MyFavoritesOptions.GetFontKeywords(), FavoriteOption.Proxy);
        }

        private void AppendArray(string[] names, FavoriteOptionMap.FavoriteOption option)
        {
            foreach(string name in names)
            {
                if (OptionTable.ContainsKey(name))
                {
                    continue;
                }
                // Stored as int so GetOptionValue can unbox it with a plain int cast.
                OptionTable[name] = (int)option;
            }
        }


        public enum FavoriteOption
        {
            Title,
            Url,
            Depth,
            Limit,
            Timeout,
            Delay,
            Format,
            Browser,
            Proxy,
            /// <summary>
            /// Sort, value 9, is not assigned to any keyword by Initialize; GetOptionValue returns
            /// it for keywords not in the table.
            /// </summary>
            Sort,
        }


        public int GetOptionValue(string key)
        {
            object value;
            // The Hashtable indexer throws on a null key, so null is answered with 0, the value of
            // Title.
            if (key == null)
            {
                return 0;
            }
            value = OptionTable[key];
            if (value != null)
            {
                return (int)value;
            }
            // A key absent from all nine arrays falls through to 9, the value of Sort.
            return 9;
        }

        internal static void ClearTable<T0>(T0 table, int key1, int key2) where T0 : Hashtable
        {
            table.Clear();
        }

        internal static ManagementObjectCollection.ManagementObjectEnumerator GetManagementEnumerator(ManagementObjectCollection instances, int key1, int key2)
        {
            return instances.GetEnumerator();
        }
    }
}
