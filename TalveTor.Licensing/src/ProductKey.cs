using System;
using System.IO;
using System.Text;
using TalveTor.Licensing.Algorithms;
using TalveTor.Licensing.Enums;
using TalveTor.Licensing.Properties;
using TalveTor.Logging;

namespace TalveTor.Licensing
{
    /// <summary>
    /// Product key model for generating or decomposing licence keys.
    /// </summary>
    public class ProductKey
    {
        private String mPrivateKey;
        private readonly ILogger mLogger;

        private DateTime mCreatedOn;
        private UInt16 mReferenceID;
        private LicenseType mType;
        private Byte mHeader;
        private Byte mProductCode;
        private Byte mVersion;
        private Byte mTrialDays;
        private Edition mEdition;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductKey"/> class.
        /// </summary>
        /// <param name="privateKey">The private key.</param>
        /// <param name="log">The logger reference.</param>
        public ProductKey(String privateKey, ILogger log)
        {
            mPrivateKey = String.Empty;
            mLogger = null;

            mPrivateKey = privateKey;
            mLogger = log;

            Reset();
        }


        /// <summary>
        /// Reset of product key internals.
        /// </summary>
        public void Reset()
        {
            // The upper bound of Next is exclusive, so IDs range from 0 to 65534.
            ReferenceID = (UInt16)new Random().Next(0, 0xFFFF);
            Type = LicenseType.Trial;
            Header = 1;
            ProductCode = 1;
            Edition = Edition.Standard;
            Version = 1;
            CreatedOn = DateTime.Now.Date;
            TrialDays = 30;

        }

        /// <summary>
        /// Compose the internal content to the product key string.
        /// </summary>
        public String Compose()
        {
            try
            {
                // Layout: 0 header, 1 product code, 2 version, 3 edition, 4 type, 5-6 days since
                // 2020-01-01, 7-8 reference ID, 9 always 0 and never read back, 10 trial days.
                // Decompose reads the same offsets.
                Byte[] dataBlock = new Byte[11];
                dataBlock[0] = Header;
                dataBlock[1] = ProductCode;
                dataBlock[2] = Version;
                dataBlock[3] = (Byte)Edition;
                dataBlock[4] = (Byte)Type;
                // Example: created on 2020-03-01 gives 60 days. The CreatedOn setter keeps this
                // nonnegative, and UInt16 covers 65535 days. BitConverter uses machine byte order,
                // which Decompose must share.
                Byte[] days = BitConverter.GetBytes((UInt16)(CreatedOn.Date - new DateTime(2020, 1, 1)).Days);
                Array.Copy(days, 0, dataBlock, 5, days.Length);
                Byte[] reference = BitConverter.GetBytes(ReferenceID);
                Array.Copy(reference, 0, dataBlock, 7, reference.Length);

                dataBlock[9] = 0;
                dataBlock[10] = TrialDays;

                var algorithm = AlgorithmFactory.Create(AlgorithmType.Rijndael, mPrivateKey, AlgorithmHash.MD5);
                var transformed = algorithm.Transform(dataBlock, TransformMode.Encrypt);

                // The 16 encrypted bytes are split 8 and 8 around the plain header and type bytes,
                // 18 bytes in all.
                var productKey = new Byte[18];
                Array.Copy(transformed, 0, productKey, 0, 8);
                productKey[8] = Header;
                productKey[9] = (Byte)Type;
                Array.Copy(transformed, 8, productKey, 10, 8);

                var key = Base32Converter.ToBase32String(productKey);

                // Decompose and IsValid accept exactly 35 characters and strip '-' before
                // decoding, so the mask must produce that form from these six groups of five.
                return String.Format(Resources.lblProductKeyMask, key.Substring(0, 5), key.Substring(5, 5), key.Substring(10, 5), key.Substring(15, 5), key.Substring(20, 5), key.Substring(25, 5));
            }
            catch (Exception excep)
            {
                mLogger.LogError(excep, Resources.lblEx30000);
            }

            // Any failure is logged and yields an empty string, never null.
            return String.Empty;
        }

        /// <summary>
        /// Decompose the provided product key string to the internal content of this instance of the <see cref="ProductKey"/> class.
        /// </summary>
        /// <param name="source">The product key string.</param>
        public DecomposeResult Decompose(String source)
        {
            // Resetting first means a failed decompose leaves defaults, not values from an earlier
            // key.
            Reset();

            if (String.IsNullOrEmpty(source) || source.Length != 35)
            {
                mLogger.LogError(Resources.lblEx30001, source);
                return DecomposeResult.InvalidLength;
            }

            try
            {
                Byte[] productData = new Byte[16];
                Byte[] onBuffer = new Byte[2];
                Byte[] referenceBuffer = new Byte[2];
                Byte[] decomposed;

                using (MemoryStream mem = new MemoryStream(Base32Converter.FromBase32String(source.Replace("-", String.Empty))))
                {
                    mem.Read(productData, 0, 8);
                    // Skip the plain header and type bytes; those fields are taken from the
                    // decrypted block instead.
                    mem.ReadByte();
                    mem.ReadByte();
                    mem.Read(productData, 8, 8);
                }

                var algorithm = AlgorithmFactory.Create(AlgorithmType.Rijndael, mPrivateKey, AlgorithmHash.MD5);
                decomposed = algorithm.Transform(productData, TransformMode.Decrypt);

                Header = decomposed[0];
                ProductCode = decomposed[1];
                Version = decomposed[2];
                Edition = (Edition)decomposed[3];
                Type = (LicenseType)decomposed[4];

                Array.Copy(decomposed, 5, onBuffer, 0, 2);
                UInt16 days = BitConverter.ToUInt16(onBuffer, 0);
                // Inverse of the day count written by Compose.
                CreatedOn = new DateTime(2020, 1, 1).Date.AddDays(days);

                Array.Copy(decomposed, 7, referenceBuffer, 0, 2);
                ReferenceID = BitConverter.ToUInt16(referenceBuffer, 0);
                TrialDays = decomposed[10];

                return DecomposeResult.Success;
            }
            catch (Exception excep)
            {
                mLogger.LogError(excep, Resources.lblEx30002);
            }

            return DecomposeResult.Error;
        }

        /// <summary>
        /// Check the validity of the specified product key string with the internal private key.
        /// </summary>
        public Boolean IsValid(String source)
        {
            if (String.IsNullOrEmpty(source) || source.Length != 35)
                return false;

            try
            {
                Byte[] productData = new Byte[16];

                using (MemoryStream mem = new MemoryStream(Base32Converter.FromBase32String(source.Replace("-", String.Empty))))
                {
                    mem.Read(productData, 0, 8);
                    mem.ReadByte();
                    mem.ReadByte();
                    mem.Read(productData, 8, 8);
                }

                var algorithm = AlgorithmFactory.Create(AlgorithmType.Rijndael, mPrivateKey, AlgorithmHash.MD5);
                var decomposed = algorithm.Transform(productData, TransformMode.Decrypt);

                // A key counts as valid when decryption completes without throwing; the decrypted
                // content is not examined.
                return true;
            }
            catch (Exception excep)
            {
                // Failures are logged at trace level here, not as errors as in Decompose.
                mLogger.LogTrace(excep, Resources.lblEx30004);
            }

            return false;
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            StringBuilder data = new StringBuilder();
            data.AppendLine(String.Format(Resources.lblProductKeyToStrinType, Type));
            data.AppendLine(String.Format(Resources.lblProductKeyToStrinHeader, Header));
            data.AppendLine(String.Format(Resources.lblProductKeyToStrinCode, ProductCode));
            data.AppendLine(String.Format(Resources.lblProductKeyToStrinEdition, Edition));
            data.AppendLine(String.Format(Resources.lblProductKeyToStrinVersion, Version));
            data.AppendLine(String.Format(Resources.lblProductKeyToStrinCreated, CreatedOn.ToString(Resources.lblDateFormat)));
            data.AppendLine(String.Format(Resources.lblProductKeyToStrinTrial, TrialDays));
            data.AppendLine(String.Format(Resources.lblProductKeyToStrinRemaining, TrialDaysRemaining));
            data.AppendLine(String.Format(Resources.lblProductKeyToStrinReference, ReferenceID));

            return data.ToString();
        }

        /// <summary>
        /// Gets or sets the reference ID.
        /// </summary>
        /// <value>
        /// The reference ID.
        /// </value>
        public UInt16 ReferenceID
        {
            get { return mReferenceID; }
            set { mReferenceID = value; }
        }

        /// <summary>
        /// Gets or sets the license type.
        /// </summary>
        /// <value>
        /// The license type.
        /// </value>
        public LicenseType Type
        {
            get { return mType; }
            set { mType = value; }
        }

        /// <summary>
        /// Gets or sets the header.
        /// </summary>
        /// <value>
        /// The header.
        /// </value>
        public Byte Header
        {
            get { return mHeader; }
            set { mHeader = value; }
        }

        /// <summary>
        /// Gets or sets the product code.
        /// </summary>
        /// <value>
        /// The product code.
        /// </value>
        public Byte ProductCode
        {
            get { return mProductCode; }
            set { mProductCode = value; }
        }

        /// <summary>
        /// Gets or sets the edition.
        /// </summary>
        /// <value>
        /// The edition.
        /// </value>
        public Edition Edition
        {
            get { return mEdition; }
            set { mEdition = value; }
        }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        /// <value>
        /// The version.
        /// </value>
        public Byte Version
        {
            get { return mVersion; }
            set { mVersion = value; }
        }

        /// <summary>
        /// Gets or sets the created on.
        /// </summary>
        /// <value>
        /// The created on.
        /// </value>
        public DateTime CreatedOn
        {
            get { return mCreatedOn; }
            // Dates before 2020-01-01 clamp to it and the time of day is dropped, keeping the day
            // offset in Compose nonnegative.
            set { mCreatedOn = value < new DateTime(2020, 1, 1).Date ? new DateTime(2020, 1, 1).Date : value.Date; }
        }

        /// <summary>
        /// Gets or sets the trial days.
        /// </summary>
        /// <value>
        /// The trial days.
        /// </value>
        public Byte TrialDays
        {
            get { return mTrialDays; }
            set { mTrialDays = value; }
        }

        /// <summary>
        /// Gets the days remainig of TRIAL license.
        /// </summary>
        public Int32 TrialDaysRemaining
        {
            get
            {
                if (mType == LicenseType.Trial)
                {
                    // Example: created 2020-01-01 with 30 trial days and checked on 2020-01-21
                    // gives 10; after expiry it stays 0. Non-trial licenses always report 0.
                    return Math.Max((CreatedOn.Date.AddDays(TrialDays) - DateTime.Now.Date).Days, 0);
                }
                else
                    return 0;
            }
        }
    }
}
