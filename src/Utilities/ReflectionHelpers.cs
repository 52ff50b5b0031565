/*
 * Gathers gated wrappers for binary deserialization, string joining, ArrayList counts, reflection
 * property reads, type lookup by name, date arithmetic and tooltip settings. It also declares the
 * delegate types used around the spider's jobs and queue. Most helpers use the same key check: the
 * action runs when key1 XOR key2 minus a constant of the method's own is zero, and a fixed
 * fallback is returned otherwise. Deserialize and ReadObject both forward to W. No state is kept
 * between calls.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Collections;
namespace Utilities
{
    public class ReflectionHelpers
    {
        /// <summary>
        /// Callback signatures passed around the job queue; ImageCatalog also carries a new URL
        /// alongside the job.
        /// </summary>
        public delegate void ContentLoader(short kind, System.Collections.Generic.IList<ConfigEntry> entries, Velrinia.WebSpider.JobQueue queue, Velrinia.WebSpider.JobType parent);

        public delegate void ConfigModel(Velrinia.WebSpider.JobType job);

        public delegate void JobCallback(Velrinia.WebSpider.JobType job);

        public delegate void ImageCatalog(Velrinia.WebSpider.JobType job, string newUrl);

        /// <summary>
        /// The formatter is typed only as a class, so it is cast to BinaryFormatter at run time.
        /// Any other formatter type throws InvalidCastException. Deserialize reads one object graph
        /// starting at the stream's current position.
        /// </summary>
        internal static object W<T0, T1>(T1 formatter, T0 stream, int key1, char key2) where T0 : System.IO.Stream where T1 : class
        {
            return ((System.Runtime.Serialization.Formatters.Binary.BinaryFormatter)(object)formatter).Deserialize(stream);
        }

        internal static object Deserialize<T0, T1>(T1 formatter, T0 stream, int key1, char key2) where T0 : System.IO.Stream where T1 : class
        {
            return W<T0, T1>(formatter, stream, key1, key2);
        }

        internal static object ReadObject<T0, T1>(T1 formatter, T0 stream, int key1, char key2) where T0 : System.IO.Stream where T1 : class
        {
            return W<T0, T1>(formatter, stream, key1, key2);
        }

        internal static string JoinToString<T0>(T0 separator, string[] values, int key1, int key2) where T0 : class
        {
            string result = default;
            // The keys must XOR to 2, for example key1 = 3 and key2 = 1. The separator is then
            // cast to string, and "," with {"a", "b"} yields "a,b". A mismatch returns null.
            switch ((key2 ^ key1) - 2)
            {
                case 0:
                    result = string.Join((string)(object)separator, values);
                    break;
                default:
                    result = null;
                    break;
            }
            return result;
        }

        internal static int GetListCount<T0>(T0 list, char key1, short key2) where T0 : System.Collections.ArrayList
        {
            int result = default;
            // The keys must XOR to 4; any other pair returns 12 instead of the real count.
            switch ((key2 ^ key1) - 4)
            {
                case 0:
                    result = list.Count;
                    break;
                default:
                    result = 12;
                    break;
            }
            return result;
        }

        internal static object GetPropertyValue<T0, T1>(T0 property, T1 target, object[] index, short key1, int key2) where T0 : System.Reflection.PropertyInfo
        {
            object result = default;
            // The keys must XOR to 45. Pass null as index for non-indexed properties. The null
            // fallback cannot be told apart from a property whose value is null.
            switch ((key1 ^ key2) - 45)
            {
                case 0:
                    result = property.GetValue(target, index);
                    break;
                default:
                    result = null;
                    break;
            }
            return result;
        }

        internal static Type GetTypeByName<T0>(T0 typeName, char key1, short key2) where T0 : class
        {
            System.Type result = default;
            // The keys must XOR to 48. Type.GetType returns null for a name it cannot resolve, but
            // a key mismatch returns the NotificationOptions type instead.
            switch ((key2 ^ key1) - 48)
            {
                case 0:
                    result = System.Type.GetType((string)(object)typeName);
                    break;
                default:
                    result = typeof(Velrinia.Application.WebSpiderFamily.UserInterface.Model.GeneralOptions.NotificationSettings.NotificationOptions);
                    break;
            }
            return result;
        }

        internal static System.DateTime AddDaysToDate(ref System.DateTime date, double days, int key1, short key2)
        {
            System.DateTime result = default;
            // No constant is subtracted here, so the two keys must simply be equal, for example 7
            // and 7. AddDays returns a new value and leaves the referenced date as it was. A
            // mismatch yields default(DateTime), which is DateTime.MinValue.
            switch (key2 ^ key1)
            {
                case 0:
                    result = date.AddDays(days);
                    break;
                default:
                    result = default;
                    break;
            }
            return result;
        }

        internal static void SetUseAnimation<T0>(T0 toolTip, bool useAnimation, short key1, short key2) where T0 : System.Windows.Forms.ToolTip
        {
            // The keys must XOR to 115; otherwise the tooltip keeps its current animation setting.
            switch ((key2 ^ key1) - 115)
            {
                case 0:
                    toolTip.UseAnimation = useAnimation;
                    break;
            }
        }
    }
}
