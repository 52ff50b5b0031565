using System.Drawing;
using System.Windows.Forms;

namespace Utilities
{
    internal static class Helpers
    {
        /// <summary>
        /// The product name, used for captions, registry paths and the instance mutex.
        /// </summary>
        internal static string GetEnvironmentText(char key1, char key2)
        {
            return Application.ProductName;
        }

        internal static void SetLinkColor<T0>(T0 link, Color color, int key1, int key2) where T0 : LinkLabel
        {
            link.LinkColor = color;
        }
    }
}
