using System.Security.Cryptography;
using System.Text;

namespace Utilities
{
	internal static class HashHelper
	{
		internal enum HashAlgorithmKind
		{
			Default
		}

		internal enum HashFormat
		{
			Hex
		}

		/// <summary>
		/// The MD5 of the text's UTF-8 bytes, as lower-case hex.
		/// </summary>
		internal static string ComputeFileHash(HashAlgorithmKind kind, HashFormat format, string text)
		{
			byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(text));
			StringBuilder builder = new StringBuilder();
			foreach (byte b in hash)
			{
				builder.Append(b.ToString("x2"));
			}
			return builder.ToString();
		}
	}
}
