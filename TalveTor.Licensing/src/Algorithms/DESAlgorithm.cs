/*
 * Derives a DES key and IV by hashing the UTF-8 bytes of a secret string, then encrypts or
 * decrypts byte arrays with them through a CryptoStream. Initialize fills the two 8-byte fields
 * once during base construction, and Transform reads them on each call.
 */
using System.Text;
using System.Security.Cryptography;
using System.IO;
using TalveTor.Licensing.Enums;

namespace TalveTor.Licensing.Algorithms
{
    public class DESAlgorithm : BaseAlgorithm
    {
        private byte[] rgbKey;
        private byte[] rgbIV;

		public DESAlgorithm(string secretKey, AlgorithmHash hash)
            : base(secretKey, hash)
        {
        }

		protected override void Initialize(string secretKey, AlgorithmHash algorithmHash)
        {
            // DES takes an 8-byte key and an 8-byte IV, so each branch copies the first 8 hash
            // bytes into the key and the last 8 hash bytes, reversed, into the IV.
            rgbKey = new byte[8];
            rgbIV = new byte[8];
            byte[] pwd = System.Text.Encoding.UTF8.GetBytes(secretKey);
			switch (algorithmHash)
			{
				case AlgorithmHash.SHA1:
					using (SHA1Managed sha1 = new SHA1Managed())
					{
						sha1.ComputeHash(pwd);
						byte[] refHash = sha1.Hash;
						for (int i = 0; i != 8; i++)
							rgbKey[i] = refHash[i];
						// With SHA1's 20-byte hash, i runs from 19 down to 12, so rgbIV[0] =
						// hash[19] and rgbIV[7] = hash[12].
						for(int i = 19; i > 11; i--)
							rgbIV[19 - i] = refHash[i];
					}
					break;
				case AlgorithmHash.SHA256:
					using (SHA256Managed sha256 = new SHA256Managed())
					{
						sha256.ComputeHash(pwd);
						byte[] refHash = sha256.Hash;
						for (int i = 0; i != 8; i++)
							rgbKey[i] = refHash[i];
						for (int i = 31; i >= 24; i--)
							rgbIV[31 - i] = refHash[i];
					}
					break;
				case AlgorithmHash.SHA384:
					using (SHA384Managed sha384 = new SHA384Managed())
					{
						sha384.ComputeHash(pwd);
						byte[] refHash = sha384.Hash;
						for (int i = 0; i != 8; i++)
							rgbKey[i] = refHash[i];
						for (int i = 47; i > 39; i--)
							rgbIV[47 - i] = refHash[i];
					}
					break;
				case AlgorithmHash.SHA512:
					using (SHA512Managed sha512 = new SHA512Managed())
					{
						sha512.ComputeHash(pwd);
						byte[] refHash = sha512.Hash;
						for (int i = 0; i != 8; i++)
							rgbKey[i] = refHash[i];
						for (int i = 63; i > 55; i--)
							rgbIV[63 - i] = refHash[i];
					}
					break;
				case AlgorithmHash.MD5:
					using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
					{
						md5.ComputeHash(pwd);
						byte[] refHash = md5.Hash;
						for (int i = 0; i != 8; i++)
							rgbKey[i] = refHash[i];
						for (int i = 15; i >= 8; i--)
							rgbIV[15 - i] = refHash[i];
					}
					break;
			}
        }

        public override byte[] Transform(byte[] data, TransformMode mode)
        {
            // Null or empty input returns null instead of ciphertext; BaseAlgorithm filters out
            // empty strings first, so it never passes empty data.
            if (data == null || data.Length == 0)
                return null;

            // A new DES object per call keeps the library defaults (CBC mode, PKCS7 padding), so
            // the other side must use the same settings.
            using (DES cipher = DES.Create())
            {
                cipher.Key = rgbKey;
                cipher.IV = rgbIV;

                using (ICryptoTransform transform = (mode == TransformMode.Encrypt) ? cipher.CreateEncryptor() : cipher.CreateDecryptor())
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        using (CryptoStream cs = new CryptoStream(ms, transform, CryptoStreamMode.Write))
                        {
                            cs.Write(data, 0, data.Length);
                            // FlushFinalBlock writes the last padded block, or strips the padding
                            // when decrypting, before ms.ToArray reads the buffer; without it the
                            // tail bytes would be missing.
                            cs.FlushFinalBlock();

                            return ms.ToArray();
                        }
                    }
                }
            }
        }
    }
}
