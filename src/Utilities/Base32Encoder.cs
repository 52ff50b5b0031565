/*
 * Turns a byte array into text by cutting it into 5-bit groups, taking the least significant bits
 * of each byte first, and passing each group with a character table that the static constructor
 * fills once. No padding is added.
 */
using System.Windows.Forms;
using System.Xml.Serialization;

using System.Text;

using Microsoft.Win32;

namespace Utilities
{
	public sealed class Base32Encoder
	{
        private static string alphabet;

        static Base32Encoder()
        {
            alphabet = StringDecoder3.DecodeString(6, 1820852668, null);
        }

        public static string EncodeBase32(byte[] bytes)
        {
            byte foo;

            StringBuilder sb = new StringBuilder("");
            // takeBits is the bit offset in bytes[bytePos] where the next group ends, and above 8
            // the group spills into the next byte: one byte gives two groups, its low 5 bits and
            // then its top 3.
            int takeBits = 5, bytePos = 0;
            while (bytePos < bytes.Length)
            {
                if (takeBits > 8)
                {
                    foo = (byte)(bytes[bytePos++] >> takeBits - 5);
                    // At the final byte, the spilling group keeps only the leftover high bits.
                    if (bytePos != bytes.Length)
                        foo = (byte)((byte)(bytes[bytePos] << 16 - takeBits) >> 3 | foo);
                    takeBits -= 3;
                }
                else if (takeBits == 8)
                {
                    foo = (byte)(bytes[bytePos++] >> 3);
                    takeBits -= 3;
                }
                else
                {
                    foo = (byte)((byte)(bytes[bytePos] << 8 - takeBits) >> 3);
                    takeBits += 5;
                }

                ExtensionHelpers.q<StringBuilder>(sb, RoundedPanel.GetCharAt<string>(alphabet, foo, 165, 201), 810, 799);
            }

            return sb.ToString();
        }
    }
}
