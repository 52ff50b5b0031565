using System.Globalization;
using System.Text;

namespace Utilities
{
    /// <summary>
    /// Picks the encoding for a page's text: the declared charset when it is known, else the
    /// ANSI code page of the declared content language, else the system default.
    /// </summary>
    internal static class EncodingResolver
    {
        internal static Encoding ResolveEncoding(string charset, string language)
        {
            if (charset != null)
            {
                try
                {
                    return Encoding.GetEncoding(charset.Trim());
                }
                catch
                {
                }
            }
            if (language != null)
            {
                try
                {
                    return Encoding.GetEncoding(new CultureInfo(language.Trim()).TextInfo.ANSICodePage);
                }
                catch
                {
                }
            }
            return Encoding.Default;
        }
    }
}
