/*
 * Turns a secret string into a fixed 32-byte key and 16-byte IV by hashing it with the chosen
 * digest, then encrypts or decrypts whole byte arrays with Rijndael in one pass. Initialize fills
 * the two fields that Transform reads, so every Transform call reuses the same key and IV and
 * creates a fresh Rijndael object.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using TalveTor.Licensing.Enums;

namespace TalveTor.Licensing.Algorithms
{
    /// <summary>
    /// This algorithm uses the <see cref="Rijndael"/> algorithm for encrypt/decrypt operations.
    /// </summary>
    public class RijndaelAlgorithm : BaseAlgorithm
    {
        /// <summary>
        /// 32 bytes, so the cipher always runs with a 256-bit key; digests shorter than 32 bytes
        /// fill only its front and leave the remaining bytes zero.
        /// </summary>
        private Byte[] mKey;

        /// <summary>
        /// 16 bytes, matching Rijndael's default 128-bit block.
        /// </summary>
        private Byte[] mIV;

        /// <summary>
        /// Initializes a new instance of the <see cref="RijndaelAlgorithm"/> class.
        /// </summary>
        public RijndaelAlgorithm(String secretKey, AlgorithmHash hash)
            : base(secretKey, hash)
        {
        }

        /// <summary>
        /// Initialize the secret key and managed algorithm.
        /// </summary>
        /// <param name="secretKey">The secret key.</param>
        /// <param name="algorithmHash">The algorithm hash to use for generate the key based.</param>
        protected override void Initialize(String secretKey, AlgorithmHash algorithmHash)
        {
            mKey = new Byte[32];
            mIV = new Byte[16];

            // The digest of these UTF-8 bytes is the only source for both key and IV.
            Byte[] rawKey = Encoding.UTF8.GetBytes(secretKey);

            switch (algorithmHash)
            {
                // SHA1 gives 20 bytes, so key bytes 0–19 come from the digest and bytes 20–31
                // remain zero.
                case AlgorithmHash.SHA1:
                    {
                        using (SHA1Managed sha1 = new SHA1Managed())
                        {
                            sha1.ComputeHash(rawKey);
                            Byte[] hashed = sha1.Hash;
                            for (Int32 i = 0; i < hashed.Length; i++)
                            {
                                mKey[i] = hashed[i];
                            }
                            // IV is digest bytes 16 down to 1: mIV[0] = hashed[16], mIV[15] =
                            // hashed[1]. Byte 0 is skipped, and these bytes overlap the key.
                            for (Int32 i = 16; i > 0; i--)
                            {
                                mIV[16 - i] = hashed[i];
                            }
                        }
                    }
                    break;

                case AlgorithmHash.SHA256:
                    {
                        using (SHA256Managed sha256 = new SHA256Managed())
                        {
                            sha256.ComputeHash(rawKey);
                            Byte[] hashed = sha256.Hash;
                            for (Int32 i = 0; i < 32; i++)
                            {
                                mKey[i] = hashed[i];
                            }
                            // Same reversed slice as SHA1, so the IV repeats bytes 1–16 that are
                            // also in the key.
                            for (Int32 i = 16; i > 0; i--)
                            {
                                mIV[16 - i] = hashed[i];
                            }
                        }
                    }
                    break;

                case AlgorithmHash.SHA384:
                    {
                        using (SHA384Managed sha384 = new SHA384Managed())
                        {
                            sha384.ComputeHash(rawKey);
                            Byte[] hashed = sha384.Hash;
                            for (Int32 i = 0; i < 32; i++)
                            {
                                mKey[i] = hashed[i];
                            }
                            // Takes bytes 47 down to 32, so this IV shares no bytes with the
                            // 32-byte key.
                            for (Int32 i = 47; i > 31; i--)
                            {
                                mIV[47 - i] = hashed[i];
                            }
                        }
                    }
                    break;

                case AlgorithmHash.SHA512:
                    {
                        using (SHA512Managed sha512 = new SHA512Managed())
                        {
                            sha512.ComputeHash(rawKey);
                            Byte[] hashed = sha512.Hash;
                            for (Int32 i = 0; i < 32; i++)
                            {
                                mKey[i] = hashed[i];
                            }
                            // 0x2F is 47, so i runs 63..48: mIV[0] = hashed[63], mIV[15] =
                            // hashed[48], the digest's last 16 bytes reversed.
                            for (Int32 i = 63; i > 0x2F; i--)
                            {
                                mIV[63 - i] = hashed[i];
                            }
                        }
                    }
                    break;

                // MD5 gives 16 bytes: key bytes 16–31 remain zero.
                case AlgorithmHash.MD5:
                    {
                        using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
                        {
                            md5.ComputeHash(rawKey);
                            Byte[] hashed = md5.Hash;
                            for (Int32 i = 0; i < 16; i++)
                            {
                                mKey[i] = hashed[i];
                            }
                            // The IV is the whole digest reversed: mIV[0] = hashed[15], mIV[15] =
                            // hashed[0].
                            for (Int32 i = 15; i >= 0; i--)
                            {
                                mIV[15 - i] = hashed[i];
                            }
                        }
                    }
                    break;


                default:
                    break;
            }

        }

        /// <summary>
        /// Transforms the specified data with the specified transformation mode.
        /// </summary>
        /// <param name="data">The data to transform.</param>
        /// <param name="mode">The <see cref="TransformMode"/> transform mode.</param>
        public override Byte[] Transform(Byte[] data, TransformMode mode)
        {
            // Empty or null input yields null, not an empty array, so callers must check for null.
            if (data == null || data.Length == 0)
                return null;

            // Default CBC mode with PKCS7 padding applies, so an 11-byte input encrypts to 16
            // bytes.
            using (Rijndael managed = Rijndael.Create())
            {
                managed.Key = mKey;
                managed.IV = mIV;

                // Any mode other than Encrypt takes the decrypt path.
                using (ICryptoTransform transform = mode == TransformMode.Encrypt ? managed.CreateEncryptor() : managed.CreateDecryptor())
                {
                    using (MemoryStream result = new MemoryStream())
                    {
                        using (CryptoStream stream = new CryptoStream(result, transform, CryptoStreamMode.Write))
                        {
                            stream.Write(data, 0, data.Length);
                            // Writes the final padded block (or strips padding when decrypting);
                            // without it the output is missing its last block. A wrong key or
                            // corrupt input usually throws here.
                            stream.FlushFinalBlock();

                            // Read before the CryptoStream is disposed, which is safe only because
                            // FlushFinalBlock has already run.
                            return result.ToArray();
                        }
                    }
                }
            }
        }
    }
}
