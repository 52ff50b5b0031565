/*
 * Encrypts and decrypts strings with a symmetric algorithm kept in a CipherHolder, which is chosen
 * at construction from the enum or passed in directly. Encrypt and Decrypt both turn the pass
 * phrase into key bytes with FormatKey and write those bytes to the shared algorithm as both Key
 * and IV. They then stream the data through a CryptoStream: Encrypt returns Base64 text, and
 * Decrypt takes that text back. Every call rewrites Key and IV on the same algorithm object, so
 * the text comes back only when both calls get the same pass phrase.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;

namespace Utilities
{
	public class SymmetricCrypto
	{

		[Serializable]
		public enum SymmetricCryptographyProviderEnum 
		{ 
			/// <summary> 
			/// The Rijndael algorithm. This evaluates to System.Security.Cryptography.RijndaelManaged. 
			/// </summary> 
			Rijndael = 0
		}

		public SymmetricCrypto(SymmetricCryptographyProviderEnum symmetricProvider)
		{
			// Only the Rijndael value is handled; any other value assigns no algorithm to the
			// holder.
			switch (symmetricProvider)
			{
				case SymmetricCryptographyProviderEnum.Rijndael:
					RijndaelManaged algorithm =
						new RijndaelManaged();

					SymAlgo.Algorithm = algorithm;
					break;
			}
		}
		public SymmetricCrypto(SymmetricAlgorithm algorithm)
		{
			SymAlgo.Algorithm = algorithm;
		}
		private ControlHelpers6.CipherHolder
		SymAlgo = new ControlHelpers6.CipherHolder();

		/// <summary> 
		/// Makes the key the correct size for the CryptoServiceProvider 
		/// </summary> 
		/// <param name="key">a key to conform</param> 
		/// <returns>the modified key</returns> 
		private byte[] FormatKey(string key)
		{
			string result;
			// Starts at the minimum of the first legal size range and adds SkipSize until the
			// length covers the key's character count times 8, then pads with spaces; with
			// Rijndael's 128-bit minimum and 64-bit step, a 6-character key pads to 16 characters
			// and a 20-character key (160 bits) to 24.
			if (SymAlgo.Algorithm.LegalKeySizes.Length > 0)
			{
				KeySizes keySizes = SymAlgo.Algorithm.LegalKeySizes[0];
				int length = keySizes.MinSize;
				while (key.Length * 8 > length)
				{
					length += keySizes.SkipSize;
				}
				result = key.PadRight(length / 8, ' ');
			}
			else
			{
				result = key;
			}
			return Encoding.UTF8.GetBytes(result);
		}
		public string Encrypt(string input, string passPhrase)
		{
			byte[] inputBytes = Encoding.UTF8.GetBytes(input);
			MemoryStream memoryStream = new MemoryStream();
			byte[] passPhraseBytes = FormatKey(passPhrase);
			SymAlgo.Algorithm.Key = passPhraseBytes;
			SymAlgo.Algorithm.IV = passPhraseBytes;
			CryptoStream encStream =
				new CryptoStream(memoryStream, SymAlgo.Algorithm.CreateEncryptor(), CryptoStreamMode.Write);
			encStream.Write(inputBytes, 0, inputBytes.Length);
			// FlushFinalBlock writes the last, padded block; without it the output would lack that
			// block.
			encStream.FlushFinalBlock();
			// GetBuffer returns the whole internal buffer, which can be longer than the written
			// data, so only memoryStream.Length bytes are encoded.
			byte[] encryptedBytes =
				memoryStream.GetBuffer();
			return
				Convert.ToBase64String(encryptedBytes, 0, (int)memoryStream.Length);
		}
		public string Decrypt(string input, string passPhrase)
		{
			byte[] encryptedBytes = Convert.FromBase64String(input);
			MemoryStream memoryStream = 
				new MemoryStream(encryptedBytes, 0, encryptedBytes.Length);
			byte[] passPhraseBytes = FormatKey(passPhrase);
			SymAlgo.Algorithm.Key = passPhraseBytes;
			SymAlgo.Algorithm.IV = passPhraseBytes;
			CryptoStream encStream =
				new CryptoStream(memoryStream, SymAlgo.Algorithm.CreateDecryptor(), CryptoStreamMode.Read);
			StreamReader reader = new StreamReader(encStream);
			return reader.ReadToEnd();
		}
		
	}
}
