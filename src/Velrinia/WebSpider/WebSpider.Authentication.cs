/*
 * A serializable, cloneable credential record holding a name, a password, a free hint and an
 * optional tag, plus a flag saying whether name and password are encrypted. Encrypt and Decrypt
 * convert both values together using a Rijndael SymmetricCrypto and a fixed passphrase. The flag
 * makes each call do nothing when the record is already in that state. The short-named methods
 * forward to the descriptive ones.
 */
using System;
using Utilities;

namespace Velrinia.WebSpider
{
	[Serializable]
	public class Authentication : ICloneable
	{
		private string name;

		private string password;

		public string hint;

		/// <summary>
		/// False after construction or Decrypt and true after Encrypt, so encryption is never
		/// applied twice.
		/// </summary>
		private bool isEncrypted;

		public object tag;

		private sealed class CryptoDefaults
		{
			public static readonly SymmetricCrypto.SymmetricCryptographyProviderEnum Algorithm;

			public static readonly string Passphrase;

			static CryptoDefaults()
			{
				CryptoDefaults.Algorithm = SymmetricCrypto.SymmetricCryptographyProviderEnum.Rijndael;
				CryptoDefaults.Passphrase = StringCodec.ResolveString(7, 'l', 1527786484);
			}
		}

		public Authentication(string _name, string _passwd, string _hint)
		{
			this.name = _name;
			this.password = _passwd;
			this.hint = _hint;
			this.isEncrypted = false;
		}

		/// <summary>
		/// Leaves every field at its default, so isEncrypted starts false.
		/// </summary>
		public Authentication()
		{
		}

		/// <summary>
		/// Name and password are copied as stored, so an encrypted record clones as encrypted. A
		/// non-null tag must implement ICloneable or the cast throws.
		/// </summary>
		public object Clone()
		{
			Authentication authentication = new Authentication(this.name, this.password, this.hint);
			authentication.isEncrypted = this.isEncrypted;
			if (this.tag != null)
			{
				authentication.tag = ((ICloneable)this.tag).Clone();
			}
			return authentication;
		}

		public string GetName()
		{
			return this.name;
		}

		public string k()
		{
			return this.GetName();
		}

		public string GetUserName()
		{
			return this.GetName();
		}

		public string GetPassword()
		{
			return this.password;
		}

		public string P()
		{
			return this.GetPassword();
		}

		public bool IsEncryptedState()
		{
			return this.isEncrypted;
		}

		public bool A()
		{
			return this.IsEncryptedState();
		}

		private string encstring(string src, string key)
		{
			// Null passes through unchanged, so a missing name or password stays null in either
			// state.
			if (src == null)
			{
				return src;
			}
			// Inputs that MatchesText pairs with a resolved marker string skip encryption and are
			// returned as they are.
			if (OptionsPanel.MatchesText<string, string>(src, StringCodec.ResolveString(6, 'Î', 1527787339), 376, 334))
			{
				return src;
			}
			SymmetricCrypto crypto = new SymmetricCrypto(CryptoDefaults.Algorithm);
			return crypto.Encrypt(src, key);
		}

		private string decstring(string src, string key)
		{
			if (src == null)
			{
				return src;
			}
			// The same marker check as in encstring lets those values pass through decryption
			// unchanged.
			if (OptionsPanel.MatchesText<string, string>(src, StringCodec.ResolveString(6, 'À', 1527787339), 209, 231))
			{
				return src;
			}
			SymmetricCrypto crypto = new SymmetricCrypto(CryptoDefaults.Algorithm);
			return crypto.Decrypt(src, key);
		}

		public void Encrypt()
		{
			if (!this.isEncrypted)
			{
				// Name and password change in the same call, so the single flag describes both.
				this.name = this.encstring(this.name, CryptoDefaults.Passphrase);
				this.password = this.encstring(this.password, CryptoDefaults.Passphrase);
				this.isEncrypted = true;
			}
		}

		public void s()
		{
			this.Encrypt();
		}

		public void Decrypt()
		{
			if (this.isEncrypted)
			{
				this.name = this.decstring(this.name, CryptoDefaults.Passphrase);
				this.password = this.decstring(this.password, CryptoDefaults.Passphrase);
				this.isEncrypted = false;
			}
		}

		public void j()
		{
			this.Decrypt();
		}
	}
}
