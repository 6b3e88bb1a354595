/*
 * Converts between bytes and a 32-symbol alphabet that omits I, O, Q and U. It packs each 3 bytes
 * into 5 characters and unpacks each 5 characters back into 3 bytes.
 */
using System;
using System.Security.Cryptography;

namespace TalveTor.Licensing
{
	public class Base32Converter
	{
		static readonly char[] mBase32Chars = new char[] {
		'0','1','2','3','4','5','6','7',
		'8','9','A','B','C','D','E','F',
		'G','H','J','K','L','M','N','P',
		'R','S','T','V','W','X','Y','Z'
	};

		public static byte[] FromBase32String(string source)
		{
			// Input length must be a multiple of 5, so rest is always 0 past this check.
			int rest = source.Length % 5;
			if (rest != 0)
				throw new InvalidOperationException("Invalid Base32 data");

			byte[] result = new byte[source.Length];
			int count = (source.Length - rest);
			int outChars = 0;
			int i = 0;

			for (; i < count; i += 5)
			{
				// The shifts place the five symbols at bits 19, 14, 9, 4 and 0, mirroring
				// ToBase32String, whose last symbol holds only 4 bits; "ZZZZF" gives 0xFFFFFF,
				// which is three 0xFF bytes.
				long k = ((FromBase32Char(source[i]) << 19) |
						(FromBase32Char(source[i + 1]) << 14) |
						(FromBase32Char(source[i + 2]) << 9) |
						(FromBase32Char(source[i + 3]) << 4) |
						(byte)FromBase32Char(source[i + 4])
					);
				result[outChars] = (byte)((k & 0x00ff0000) >> 16);
				result[outChars + 1] = (byte)((k & 0x0000ff00) >> 8);
				result[outChars + 2] = (byte)(k & 0x000000ff);
				outChars += 3;
			}

			byte[] final = new byte[outChars];
			Array.Copy(result, 0, final, 0, outChars);

			return final;
		}

		private static int FromBase32Char(char ch)
		{
			if (ch == 'I' || ch == 'O' || ch == 'Q' || ch == 'U')
				throw new ArgumentOutOfRangeException();

			// Finds the alphabet index by stepping r down past each skipped letter: for 'Z', 42
			// becomes 26, 25, 24, 23 and 22, and adding 9 gives 31. Lowercase letters land above
			// 31 and throw.
			int r = ch - '0';

			if (r > 9)
			{
				r -= 16;

				if (r > 9)
				{
					r--;
					if (r > 13)
					{
						r--;
						if (r > 14)
						{
							r--;
							if (r > 17)
								r--;
						}
					}
				}
				r += 9;
			}

			if (r < 0 || r > 0x1f)
				throw new ArgumentOutOfRangeException();
			return r;
		}

		public static string ToBase32String(byte[] buffer)
		{
			int rest = buffer.Length % 3;

			// Only whole 3-byte blocks are accepted; a length not divisible by 3 throws.
			if (rest != 0)
				throw new InvalidOperationException("Invalid Base32 data");

			char[] result = new char[(buffer.Length) * 2];
			int count = (buffer.Length - rest);
			int outChars = 0;

			// convert each 3 byte block into 5 characters
			for (int i = 0; i < count; i += 3)
			{

				result[outChars] = mBase32Chars[(buffer[i] & 0xf8) >> 3];
				result[outChars + 1] = mBase32Chars[((buffer[i] & 0x07) << 2) | ((buffer[i + 1] & 0xc0) >> 6)];
				result[outChars + 2] = mBase32Chars[((buffer[i + 1] & 0x3e) >> 1)];
				result[outChars + 3] = mBase32Chars[((buffer[i + 1] & 0x01) << 4) | ((buffer[i + 2] & 0xf0) >> 4)];
				result[outChars + 4] = mBase32Chars[buffer[i + 2] & 0x0f];
				outChars += 5;
			}

			return new string(result, 0, outChars);
		}
	}
}
