namespace Utilities
{
    internal static class NumericHelpers
    {
        internal static bool MatchesText(string text)
        {
            return text == string.Empty;
        }
    }
}
