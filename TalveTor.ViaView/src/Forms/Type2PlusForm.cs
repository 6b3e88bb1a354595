using TalveTor.Fts.Common.Packets;
using TalveTor.ViaView.Helpers;

namespace TalveTor.ViaView.Forms
{
    /// <summary>
    /// Shows and edits the fields of a type 2+ packet header: the type 2 fields, points,
    /// the QMail zones, the two-byte product code and revision, and the capability word.
    /// </summary>
    public class Type2PlusForm : FieldDialog
    {
        public void Initialize(string fileName, FtsPacketType2Plus header)
        {
            InitializeHeader(fileName, header, "type 2+", AppHelpHelper.HTML_ORGANIZATION_PACKEDMSGS_GROUP_PKTHEADER_TYPE2PLUS,
                "Origin point", "OrigPoint", "Destination point", "DestPoint",
                "QMail origin zone", "QOrigZone", "QMail dest. zone", "QDestZone",
                "Year", "Year", "Month (0-11)", "Month",
                "Day", "Day", "Hour", "Hour",
                "Minute", "Minute", "Second", "Second",
                "Baud", "Baud", "Password", "Password",
                "Product code", "ProductCode", "Capability word", "CapWord",
                "Revision major", "ProdRevisionMajor", "Revision minor", "ProdRevisionMinor",
                "Product data", "ProdData");
        }

        /// <summary>The header with the values accepted by OK.</summary>
        public FtsPacketType2Plus Header
        {
            get { return (FtsPacketType2Plus)Target; }
        }
    }
}
