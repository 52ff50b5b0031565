namespace Utilities
{
    using System.Resources;

    /// <summary>
    /// The user-interface strings, looked up by name in the UStringGroup resources; a name with no
    /// entry is returned as it is.
    /// </summary>
    public static class UStringGroup
    {
        private static readonly ResourceManager Strings = new ResourceManager(typeof(UStringGroup));

        public static readonly string OSPEError = GetStr("S_OSPEError");

        public static string GetStr(string key)
        {
            try
            {
                return Strings.GetString(key) ?? key;
            }
            catch (MissingManifestResourceException)
            {
                return key;
            }
        }
    }
}
