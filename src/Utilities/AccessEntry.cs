using System;
using System.Text;
using System.Net;

namespace Utilities
{
    /// <summary>
    /// One access entry: a target plus either raw data (Full) or a user name and password (Key),
    /// with encoded copies of each field for saving.
    /// </summary>
    [Serializable]
    public class AccessEntry
    {
        public AccessKind Kind;

        [NonSerialized]
        public string Target = null;
        [NonSerialized]
        public string UserName = null;
        [NonSerialized]
        public string Password = null;
        [NonSerialized]
        public byte[] Data = null;

        [NonSerialized]
        public NetworkCredential Credential = null;

        public string TargetEncoded = null;
        public string DataEncoded = null;
        public string UserNameEncoded = null;
        public string PasswordEncoded = null;

        //////////////////////////////////////////////////////////////////////
        public AccessEntry()
        {
        }

        public AccessEntry(AccessKind kind, string target, byte[] data, string userName, string password)
        {
            Kind = kind;

            Target = target;

            // Only the fields that belong to the kind are stored; for any other kind both data and
            // credentials stay null.
            switch (Kind)
            {
            case AccessKind.Full:
                Data = data;
                break;
            case AccessKind.Key:
                UserName = userName;
                Password = password;
                break;
            }
        }

        //////////////////////////////////////////////////////////////////////
        internal bool EnsureCredential()
        {
            // Always returns true; a Credential is created only for Key entries, and other kinds
            // keep whatever value they already had.
            if (Kind == AccessKind.Key)
                Credential = new NetworkCredential(UserName, Password);

            return true;
        }

        internal static string EncodeText(string text)
        {
            return text != null ? StaticHolder.EncodeString(text) : null;
        }

        internal static string EncodeBytes(byte[] bytes)
        {
            return bytes != null ? Convert.ToBase64String(bytes) : null;
        }

        internal static string DecodeText(string text)
        {
            // Decoding always reads Base64 and then UTF-8, so EncodeText must produce Base64 of
            // UTF-8 bytes for text to round-trip.
            return text != null ? Encoding.UTF8.GetString(Convert.FromBase64String(text)) : null;
        }

        internal static byte[] DecodeBytes(string text)
        {
            return text != null ? StaticHolder.DecodeToBytes(text) : null;
        }

        //////////////////////////////////////////////////////////////////////
        private void EncodeFields(EntryBatch.ApplyMode mode)
        {
            if (!EntryBatch.IsDefaultMode(mode))
                return;

            // Every field is encoded regardless of kind; null fields become null encoded values
            // instead of throwing.
            TargetEncoded = EncodeText(Target);
            DataEncoded = EncodeBytes(Data);
            UserNameEncoded = EncodeText(UserName);
            PasswordEncoded = EncodeText(Password);
        }

        private void DecodeFields(EntryBatch.ApplyMode mode)
        {
            if (!EntryBatch.IsDefaultMode(mode))
                return;

            Target = DecodeText(TargetEncoded);
            Data = DecodeBytes(DataEncoded);
            UserName = DecodeText(UserNameEncoded);
            Password = DecodeText(PasswordEncoded);
        }

        public void Encode(EntryBatch.ApplyMode mode)
        {
            EncodeFields(mode);
        }

        public void Decode(EntryBatch.ApplyMode mode)
        {
            // The credential is rebuilt only after the plain fields are restored, so it uses the
            // decoded user name and password.
            DecodeFields(mode);
            EnsureCredential();
        }

        //////////////////////////////////////////////////////////////////////
        public static string DescribeKind(AccessEntry entry)
        {
            switch (entry.Kind)
            {
                case AccessKind.Full:
                    return ExtensionHelpers.GetText(387215335, 9, 4);
                case AccessKind.Key:
                    return StringDecoder3.DecodeString(4, 1820855414, null);
                default:
                    return ExecAction.DecryptString(2, null, 531697369, 7);
            }
        }

        public static string GetDataText(AccessEntry entry)
        {
            // Null and zero-length data both give null, so callers cannot tell an empty payload
            // from a missing one.
            if (entry.Data == null || entry.Data.Length == 0)
                return null;

            return Encoding.ASCII.GetString(entry.Data);
        }

        public static byte[] ToBytes(string text)
        {
            // An empty string maps to null, not to an empty array.
            if (String.IsNullOrEmpty(text))
                return null;

            return Encoding.ASCII.GetBytes(text);
        }

        public static string GetValue(AccessEntry entry)
        {
            switch (entry.Kind)
            {
                case AccessKind.Full:
                    return GetDataText(entry);
                case AccessKind.Key:
                    return entry.UserName + StringDecoder3.DecodeString(6, 1820855365, null);
                default:
                    return ExecAction.DecryptString(8, null, 531697369, 7);
            }
        }

        public static bool Matches(string text, AccessEntry entry)
        {
            switch (entry.Kind)
            {
            case AccessKind.Full:
                return text.Equals(entry.Target);
            case AccessKind.Key:
                // Full entries need an exact match, while Key entries match when the target
                // appears anywhere in the text; a null text throws in both cases.
                return text.IndexOf(entry.Target) == -1 ? false : true;
            default:
                throw new Exception(CollectionCloner.GetText(1, 22, 425941319, null));
            }

        }
    };
}
