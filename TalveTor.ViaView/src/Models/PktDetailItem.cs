/*
 * A file detail item that adds values read from a packed message file's header: type name, origin
 * and destination addresses, header date, product code and password. Load runs the base load
 * first, then opens the file with PackedMessageHelper and copies the header values into the
 * properties. Reset returns these values to empty ones. Each property raises OnPropertyChanged
 * only when the new value differs, so bound views are notified only of real changes.
 */
using System;
using TalveTor.Fts.Common.Types;
using TalveTor.Fts.Common.Helpers;
using System.IO;
using TalveTor.Logging;

namespace TalveTor.ViaView.Models
{
    public class PktDetailItem : FileDetailItem
    {
        #region Fields

        private string typeName;
        private FtsAddress origAddress;
        private FtsAddress destAddress;
        private DateTime headerDT;
        private UInt16 productCode;
        private string password;

        #endregion

        #region Constructor

        /// <summary>
        /// Fields are set directly rather than through the properties, so construction raises no
        /// change notifications.
        /// </summary>
        public PktDetailItem()
        {
            typeName = string.Empty;
            origAddress = FtsAddress.Empty;
            destAddress = FtsAddress.Empty;
            headerDT = DateTime.MinValue;
            productCode = 0;
            password = string.Empty;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Unlike the constructor, this goes through the properties, so each value that was not
        /// already empty raises a notification. base.Reset runs first.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            TypeName = string.Empty;
            OrigAddress = FtsAddress.Empty;
            DestAddress = FtsAddress.Empty;
            HeaderDT = DateTime.MinValue;
            ProductCode = 0;
            Password = string.Empty;
        }
        /// <summary>
        /// With a null fileInfo only the base load runs. If Open returns false, the header
        /// properties keep their current values; they are not cleared here.
        /// </summary>
        public override void Load(ILogger logger, FileInfo fileInfo)
        {
            base.Load(logger, fileInfo);

            if (fileInfo != null)
            {
                // The helper is disposed when the block ends, after the header values have been
                // copied out. Its second argument is passed as null.
                using (PackedMessageHelper pkti = new PackedMessageHelper(logger, null))
                {
                    if (pkti.Open(fileInfo.FullName))
                    {
                        TypeName = pkti.Header.HeaderName;
                        OrigAddress = pkti.Header.OrigAddress;
                        DestAddress = pkti.Header.DestAddress;
                        HeaderDT = pkti.Header.DateTime;
                        ProductCode = pkti.Header.ProductCode;
                        Password = pkti.Header.Password;
                    }
                }
            }
        }
        #endregion

        #region Properties
        public string TypeName
        {
            get { return typeName; }
            set
            {
                if (typeName != value)
                {
                    typeName = value;
                    OnPropertyChanged("TypeName");
                }
            }
        }
        public FtsAddress OrigAddress
        {
            get { return origAddress; }
            set
            {
                // Addresses are compared with CompareTo, so a value that compares as equal raises
                // nothing. For example, setting FtsAddress.Empty on a freshly built item does
                // nothing.
                if (origAddress.CompareTo(value) != 0)
                {
                    origAddress = value;
                    OnPropertyChanged("OrigAddress");
                }
            }
        }
        public FtsAddress DestAddress
        {
            get { return destAddress; }
            set
            {
                if (destAddress.CompareTo(value) != 0)
                {
                    destAddress = value;
                    OnPropertyChanged("DestAddress");
                }
            }
        }
        public DateTime HeaderDT
        {
            get { return headerDT; }
            set
            {
                if (headerDT != value)
                {
                    headerDT = value;
                    OnPropertyChanged("HeaderDT");
                }
            }
        }
        /// <summary>
        /// 0 is the value the constructor and Reset use when no product code has been read.
        /// </summary>
        public UInt16 ProductCode
        {
            get { return productCode; }
            set
            {
                if (productCode != value)
                {
                    productCode = value;
                    OnPropertyChanged("ProductCode");
                }
            }
        }
        public string Password
        {
            get { return password; }
            set
            {
                // The string comparison is ordinal, so a change of case alone counts as a change
                // and raises a notification.
                if (password != value)
                {
                    password = value;
                    OnPropertyChanged("Password");
                }
            }
        }
        #endregion
    }
}
