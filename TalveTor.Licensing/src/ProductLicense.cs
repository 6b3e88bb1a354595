/*
 * Reads and writes a product license file and holds its parsed header, product key and product
 * information. Save packs four header bytes into hex text and base64-encodes it as a prefix. It
 * then appends the ProductInfo XML, encrypted when AlgorithmFactory returns an algorithm, and
 * base64-encodes the whole text. Load reverses those steps, restores the header fields, decrypts,
 * deserializes ProductInfo, decomposes its Key through ProductKey and checks the product ID. Both
 * paths build the cipher from the private key given to the constructor together with Algorithm and
 * Hash.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using TalveTor.Licensing.Enums;
using TalveTor.Licensing.Algorithms;
using TalveTor.Logging;

namespace TalveTor.Licensing
{
    public class ProductLicense
    {
        /// <summary>
        /// Written as the first header byte. Load copies the stored byte back into Header without
        /// comparing it to this constant.
        /// </summary>
        public const byte LICENSE_HEADER = 0x01; // Magic numbers, indicates the file type
        public const byte LICENSE_VERSION = 0x01;   // Version number, to ensure compatibility when updating

        private ILogger m_Logger;

        /// <summary>
        /// Handed to ProductKey and to AlgorithmFactory in both Load and Save.
        /// </summary>
        private string m_PrivateKey;

        /// <summary>
        /// get and set the license file Header
        /// which prevent some random file
        /// </summary>
        public byte Header { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set; }

        /// <summary>
        /// the version of the license,
        /// use when do the algorithm or other
        /// changes.
        /// </summary>
        public byte Version { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set; }

        /// <summary>
        /// get the encryption algorithm
        /// using for encrypt the product information,
        /// default is Rijndael.
        /// </summary>
        public AlgorithmType Algorithm { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set; }

        /// <summary>
        /// get the hash algorithm using for generate the
        /// encryption key.
        /// default is MD5.
        /// </summary>
        public AlgorithmHash Hash { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set; }

        /// <summary>
        /// get the product key object
        /// </summary>
        public ProductKey ProductKey { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]private set; }

        /// <summary>
        /// get the product information object
        /// </summary>
        public ProductInfo ProductInfo { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]private set; }

        /// <summary>
        /// ProductInfo and ProductKey are created before Reset is called, since Reset dereferences
        /// both. Defaults are Rijndael with MD5 until Load overwrites them from a file.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProductLicense(string privateKey, ILogger log)
        {
            m_PrivateKey = string.Empty;
            m_PrivateKey = privateKey;
            m_Logger = log;
            this.ProductInfo = new ProductInfo();
            this.ProductKey = new ProductKey(privateKey, m_Logger);

			// magic number of the file type
            this.Header = LICENSE_HEADER;
            this.Version = LICENSE_VERSION;

            // set the default algorithm
            this.Algorithm = AlgorithmType.Rijndael;
            this.Hash = AlgorithmHash.MD5;

            this.Reset();
        }

        /// <summary>
        /// Reset the all information
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reset()
        {
            this.ProductKey.Reset();
            this.ProductInfo.Reset();
        }

        /// <summary>
        /// Load this license from specified file
        /// </summary>
        /// <param name="fileName">The license file name</param>
        /// <param name="expectedProductID">The product ID the license must belong to</param>
        /// <returns>Return the result of loading the license</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LicenseLoadResult Load(string fileName, string expectedProductID)
        {
            // Clears key and product data first, so a failed load doesn't keep the previous
            // license's values. Header, Version, Algorithm and Hash are not reset, and after a
            // partial read they may hold values from that file.
            this.Reset();

            if (!File.Exists(fileName))
            {
                m_Logger.LogDebug("Can't open License file, the file '{0}' is not available.", fileName);
                return LicenseLoadResult.FileNotFound;
            }

            try
            {
                var originData = File.ReadAllText(fileName);
                if (string.IsNullOrEmpty(originData))
                {
                    m_Logger.LogDebug("Can't read License file, the file '{0}' seems invalid.", fileName);
                    return LicenseLoadResult.FileInvalid;
                }
				// The file holds one base64 string. Its UTF-8 text is a 12-character base64 header
				// followed by the license body.
				originData = UTF8Encoding.UTF8.GetString(Convert.FromBase64String(originData));

                // The first 12 characters decode to hex text of the packed header. For example,
                // header bytes 01 01 02 03 packed little-endian give 0x03020101, written as
                // 3020101, whose base64 form is 12 characters.
                var threebits = UTF8Encoding.UTF8.GetString(Convert.FromBase64String(originData.Substring(0, 12)));
                var headerXml = originData.Substring(12);

                // Parses the hex back to a uint and splits it with BitConverter, which uses
                // machine byte order just as Save did. This way bytes[0] to bytes[3] line up with
                // Header, Version, Algorithm and Hash.
                var bytes =  BitConverter.GetBytes(Convert.ToUInt32(threebits, 16));

                this.Header = bytes[0];
                this.Version = bytes[1];
                // The casts are unchecked, so a byte with no matching enum member becomes an
                // unnamed enum value.
                this.Algorithm = (AlgorithmType)bytes[2];
                this.Hash = (AlgorithmHash)bytes[3];

                // When the factory returns null, the body is read as plain XML. Factory or Decrypt
                // exceptions occur outside the inner try, so they report Error rather than
                // FileInvalid.
                var alg = AlgorithmFactory.Create(this.Algorithm, m_PrivateKey, this.Hash);
                headerXml = alg == null ? headerXml : alg.Decrypt(headerXml);

                try
                {
                    var xml = new XmlSerializer(typeof(ProductInfo));
                    // The as cast yields null for a non-ProductInfo result. The next line then
                    // throws, and the inner catch reports FileInvalid.
                    this.ProductInfo = xml.Deserialize(new StringReader(headerXml)) as ProductInfo;
                    var ret = this.ProductKey.Decompose(this.ProductInfo.Key);
                    if (ret != DecomposeResult.Success)
                    {
                        m_Logger.LogDebug("Can't decompose the product key, the file '{0}' seems invalid, error code {1}", fileName, ret);
                        return LicenseLoadResult.FileInvalid;
                    }

                    // The comparison ignores case, so a license for "abc" matches an expected
                    // "ABC".
                    if (string.Compare(this.ProductInfo.ID, expectedProductID, true) != 0)
                    {
                        m_Logger.LogDebug("Can't validate the product ID, the file might not for this program.");
                        return LicenseLoadResult.WrongProductID;
                    }

                    m_Logger.LogDebug("Successful load the license file '{0}'", fileName);

                    return LicenseLoadResult.Success;
                }
                catch (Exception ex)
                {
                    m_Logger.LogError(ex, "Error occured while decrypt the product information in File '{0}'", fileName);
                    return LicenseLoadResult.FileInvalid;
                }
            }
            catch (Exception ex)
            {
                // Catches read failures, bad base64, text shorter than 12 characters and non-hex
                // header text, all reported as Error.
                m_Logger.LogError(ex, "Error occurred while read license file '{0}'", fileName);
                return LicenseLoadResult.Error;
            }
        }

        /// <summary>
        /// Save this object to the specified file
        /// </summary>
        /// <param name="fileName">The file name</param>
        /// <returns>Return true if save success, otherwise return false</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Save(string fileName)
        {
            try
            {
                // Built before the file is opened, so an exception here leaves any existing file
                // untouched.
                var alg = AlgorithmFactory.Create(this.Algorithm, m_PrivateKey, this.Hash);

                // FileMode.Create truncates an existing file, so an exception after this point
                // leaves it truncated.
                using (var stream = new FileStream(fileName, FileMode.Create))
                {
                    using (var writer = new StreamWriter(stream))
                    {
                        try
                        {
                            var header = new byte[4] { this.Header,
                            this.Version,
                            (byte)this.Algorithm,
                            (byte)this.Hash};

                            // The X format omits leading zeros. The base64 prefix is 12
                            // characters, the length Load reads, when this text has 7 or 8 digits.
                            var flag = BitConverter.ToUInt32(header, 0).ToString("X");
                            flag = Convert.ToBase64String(UTF8Encoding.UTF8.GetBytes(flag));

                            // Trial licenses are saved without a registration number. This also
                            // clears RegNumber on the in-memory ProductInfo.
                            if (this.ProductKey.Type == LicenseType.Trial)
                            {
                                this.ProductInfo.RegNumber = string.Empty;
                            }

                            // write the threebits for deciding the license type and version
							var encryptContent = this.ProductInfo.AsXml();
							encryptContent = alg == null ? encryptContent : alg.Encrypt(encryptContent);
                            // Prefix and body are joined with no separator; Load splits them by
                            // the fixed 12-character length.
                            var whole = flag + encryptContent;

                            writer.Write(Convert.ToBase64String(UTF8Encoding.UTF8.GetBytes(whole)));
                            writer.Flush();

                            m_Logger.LogDebug("Save license file to '{0}'", fileName);
                        }
                        finally
                        {
                            writer.Close();
                        }
                    }
                }

                // Reached only when every write succeeded; any exception above returns false
                // instead.
                return true;
            }
            catch (Exception ex)
            {
                m_Logger.LogError(ex, "Can't save license file to '{0}'", fileName);
                return false;
            }
        }

        /// <summary>
        /// Header and Version print as two hex digits, such as 01. ProductKey and ProductInfo are
        /// appended through their own ToString.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine(string.Format("License Header: {0:X02}", this.Header));
            sb.AppendLine(string.Format("License Version: {0:X02}", this.Version));
            sb.AppendLine(string.Format("License Ecrypt Algorithm: {0}", this.Algorithm));
            sb.AppendLine(string.Format("License Hash Algorithm: {0}", this.Hash));
            sb.AppendLine();
            sb.AppendLine("License Key Information:");
            sb.Append(this.ProductKey);
            sb.AppendLine();
            sb.AppendLine("License Product Information:");
            sb.Append(this.ProductInfo);
            return sb.ToString();
        }
    }
}
