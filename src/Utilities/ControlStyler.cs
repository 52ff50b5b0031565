using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web.Mail;

namespace Utilities
{
    /// <summary>
    /// The key packet for every tag other than 0. It knows no fuzzy rule, so no other key ever
    /// matches it.
    /// </summary>
    internal sealed class ControlStyler : KeyPacket
    {
        public override bool Matches(long key)
        {
            return false;
        }

        public override int GetKind()
        {
            return -1;
        }

        internal static string ConcatPair<T0, T1>(T0 first, T1 second, int key1, int key2)
        {
            return string.Concat((object)first, (object)second);
        }

        internal static string GetSender<T0>(T0 message, int key1, char key2) where T0 : MailMessage
        {
            return message.From;
        }

        internal sealed class RegexCache
        {
            internal List<Regex>[,] Patterns;
        }
    }
}
