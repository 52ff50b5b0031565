using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;

namespace Utilities
{
    /// <summary>
    /// A flat tool bar whose button images are refreshed after its image list is set.
    /// </summary>
    public class HoverToolBar : ToolBar
    {
        /// <summary>
        /// Assigns the image list again, so the buttons redraw with the images it now holds.
        /// </summary>
        public void RefreshImages()
        {
            ImageList images = this.ImageList;
            this.ImageList = null;
            this.ImageList = images;
        }

        /// <summary>
        /// 18 gives the window background colour, 19 the control text colour.
        /// </summary>
        internal static Color GetColor(int key1, int key2)
        {
            switch (key1 ^ key2)
            {
                case 18:
                    return SystemColors.Window;
                case 19:
                    return SystemColors.ControlText;
            }
            return default(Color);
        }

        internal static object CloneAsBitmap(Image image)
        {
            return new Bitmap(image);
        }

        internal static void CloseKey<T0>(T0 key, int key1, int key2) where T0 : class
        {
            ((RegistryKey)(object)key).Close();
        }

        internal static void CloseRegistryKey<T0>(T0 key, int key1, int key2) where T0 : class
        {
            ((RegistryKey)(object)key).Close();
        }

        internal static void m<T0>(T0 key, int key1, int key2) where T0 : class
        {
            ((RegistryKey)(object)key).Close();
        }

        /// <summary>
        /// Without a resource manager there is no text, and null comes back.
        /// </summary>
        internal static string GetResourceString<T0, T1>(T0 manager, T1 name, int key1, int key2) where T0 : ResourceManager where T1 : class
        {
            if (manager == null)
            {
                return null;
            }
            return manager.GetString((string)(object)name);
        }

        internal static void WriteElement<T0, T1, T2>(T2 writer, T0 localName, T1 value, int key1, int key2) where T0 : class where T1 : class where T2 : XmlWriter
        {
            writer.WriteElementString((string)(object)localName, (string)(object)value);
        }
    }
}
