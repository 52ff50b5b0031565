/*
 * ShellHelper builds preset save dialogs and launches explorer.exe; its static constructor runs
 * Bootstrap.Q before filling ConfigValue.
 */
using System.Diagnostics;
using System.Windows.Forms;

namespace Utilities
{
    public static class ShellHelper
    {
        public static  SaveFileDialog CreateSaveDialog(string title, string fileName, string filter)
        {
            var sfd2 = new SaveFileDialog();
            sfd2.Title = title;

            if (!string.IsNullOrEmpty(fileName))
            {
                sfd2.FileName = fileName;
            }
            if (!string.IsNullOrEmpty(filter))
            {
                sfd2.Filter = filter;
            }
            return sfd2;
        }
        public static void OpenUrl(string dir1, string dir2)
        {

            try
            {

                // When dir2 is non-empty, the argument becomes dir1 + "\/root," + dir2, so "C:\a"
                // with "b" gives "C:\a\/root,b". Any exception from starting the process is
                // swallowed.
                Process.Start("explorer.exe",dir1 + (string.IsNullOrEmpty(dir2) ? "" : "\\"+"/root," + dir2));

            }
            catch
            {
            }
            
        }
        static ShellHelper()
        {
            Bootstrap.Q();
            ConfigValue = StringDecoder3.DecodeString(8, 1820859074, null);
        }
        public static readonly string ConfigValue;
    }
}
