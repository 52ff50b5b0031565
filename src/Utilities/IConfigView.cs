namespace Utilities
{
    using System.Windows.Forms;

    /// <summary>
    /// A page of the project settings dialog.
    /// </summary>
    public interface IConfigView
    {
        void yo();

        Control yn();

        string yx();

        string yy();

        void yw();

        bool ye();

        bool yh();
    }
}
