namespace Utilities
{
    internal static class Util
    {
        /// <summary>
        /// The message for an internal error number. The message texts are not part of this code,
        /// so the number itself is the message.
        /// </summary>
        internal static string GetMessage(int code)
        {
            return code.ToString();
        }
    }
}
