/*
 * Derives a Triple DES key and IV from a secret string by hashing its UTF-8 bytes with the chosen
 * AlgorithmHash, then encrypts or decrypts byte arrays with them. Initialize fills the Key and IV
 * properties, and Transform reads them on every call, building a fresh TripleDES instance each
 * time, so Initialize must have run before any Transform.
 */
using System.Linq;
using System.Text;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using TalveTor.Licensing.Enums;

namespace TalveTor.Licensing.Algorithms
{
    public class TripleDESAlgorithm : BaseAlgorithm
    {
        /// <summary>
        /// Eight bytes, the Triple DES block size, taken from the hash in reverse order by
        /// Initialize.
        /// </summary>
        byte[] IV { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set; }
        /// <summary>
        /// 24 bytes, a three-key Triple DES key; how many of them are filled depends on the hash
        /// length.
        /// </summary>
        byte[] Key { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set; }

        /// <summary>
        /// Passes both arguments to BaseAlgorithm and adds no work of its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TripleDESAlgorithm(string secretkey, AlgorithmHash hash)
            : base(secretkey, hash)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize(string secretKey, AlgorithmHash algorithmHash)
        {
            // Both arrays are allocated before the switch, so an AlgorithmHash value that no case
            // matches leaves them as allocated.
            this.Key = new byte[24];
            this.IV = new byte[8];

            byte[] hash;
            // Hashing the UTF-8 bytes of the secret means the same string always yields the same
            // key and IV.
            var data = UTF8Encoding.UTF8.GetBytes(secretKey);
            switch (algorithmHash)
            {
                case AlgorithmHash.SHA1:
                    using (var provider = new SHA1Managed())
                    {
                        provider.ComputeHash(data);
                        hash = provider.Hash;  // Get data hashing value has 20 bytes long                                           

                        // SHA-1 gives only 20 bytes, so Key bytes 20 to 23 are not written in this
                        // case.
                        for (int i = 0; i < 20; i++)
                        {
                            this.Key[i] = hash[i];
                        }
                        // i runs from 16 down to 9, so IV[0] = hash[16] through IV[7] = hash[9];
                        // these bytes also went into the key.
                        for (int i = 16; i > 8; i--)
                        {
                            this.IV[16 - i] = hash[i];
                        }
                    }
                    break;

                case AlgorithmHash.SHA256:
                    using (var provider = new SHA256Managed())
                    {
                        provider.ComputeHash(data);
                        hash = provider.Hash;  // Get data hashing value has 32 bytes long                        

                        // The first 24 of the 32 hash bytes become the key.
                        for (int i = 0; i < 24; i++)
                        {
                            this.Key[i] = hash[i];
                        }
                        // The last 8 bytes go in reverse: IV[0] = hash[31] through IV[7] =
                        // hash[24]. None of them is shared with the key.
                        for (int i = 31; i >= 24; i--)
                        {
                            this.IV[31 - i] = hash[i];
                        }
                    }
                    break;

                case AlgorithmHash.SHA384:
                    using (var provider = new SHA384Managed())
                    {
                        provider.ComputeHash(data);
                        hash = provider.Hash;  // Get data hashing value has 48 bytes long

                        for (int i = 0; i < 24; i++)
                        {
                            this.Key[i] = hash[i];
                        }
                        // i runs from 47 down to 40, giving IV[0] = hash[47] through IV[7] =
                        // hash[40].
                        for (int i = 47; i>39; i--)
                        {
                            this.IV[47 - i] = hash[i];
                        }
                    }
                    break;

                case AlgorithmHash.SHA512:
                    using (var provider = new SHA512Managed())
                    {
                        provider.ComputeHash(data);
                        hash = provider.Hash;  // Get data hashing value has 64 bytes long

						// copy the first value to the Key 
                        for (int i = 0; i < 24; i++)
                        {
                            this.Key[i] = hash[i];
                        }
                        // i runs from 63 down to 56, reversing the last 8 of the 64 bytes into the
                        // IV.
                        for (int i = 63; i>55; i--)
                        {
                            this.IV[63 - i] = hash[i];
                        }
                    }
                    break;

                case AlgorithmHash.MD5:
                    using (var provider = new MD5CryptoServiceProvider())
                    {
                        provider.ComputeHash(data);
                        hash = provider.Hash;  // Get data hashing value has 16 bytes long

                        // MD5 gives 16 bytes, so only Key[0] through Key[15] are written.
                        for (int i = 0; i < 16; i++)
                        {
                            this.Key[i] = hash[i];
                        }
                        // The IV is hash bytes 15 down to 8, which are also Key[8] through
                        // Key[15].
                        for (int i = 15; i >= 8; i--)
                        {
                            this.IV[15 - i] = hash[i];
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Runs the whole input through a single CryptoStream pass with the default TripleDES mode
        /// and padding, which are CBC and PKCS7 in .NET. Encrypting 10 bytes therefore gives 16,
        /// and decrypting needs whole 8-byte blocks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override byte[] Transform(byte[] data, TransformMode mode)
        {
            // Null or empty input returns null, not an empty array.
            if (data == null || data.Length == 0)
                return null;

            using (var provider = TripleDES.Create())
            {
                // The TripleDES Key setter throws CryptographicException for lengths other than 16
                // or 24 bytes and for keys it rejects as weak.
                provider.Key = this.Key;
                provider.IV = this.IV;

                using (var trans = mode == TransformMode.Encrypt ? provider.CreateEncryptor() : provider.CreateDecryptor())
                {
                    using (var pack = new MemoryStream())
                    {
                        using (var crypto = new CryptoStream(pack, trans, CryptoStreamMode.Write))
                        {
                            crypto.Write(data, 0, data.Length);
                            // FlushFinalBlock writes the padded last block, or checks and strips
                            // the padding when decrypting. ToArray must come after it, or the
                            // result would lack the last block. A wrong key on decrypt usually
                            // throws here.
                            crypto.FlushFinalBlock();
                            return pack.ToArray();
                        }
                    }
                }
            }
        }
    }
}
