using TalveTor.Fts.Common.Packets;
using TalveTor.ViaView.Helpers;

namespace TalveTor.ViaView.Forms
{
    /// <summary>
    /// Shows and edits the fields of a type 2 (FTS-0001) packet header; the packet's date is kept
    /// as the header stores it, with months counted from 0.
    /// </summary>
    public class Type2Form : FieldDialog
    {
        public void Initialize(string fileName, FtsPacketType2 header)
        {
            InitializeHeader(fileName, header, "type 2", AppHelpHelper.HTML_ORGANIZATION_PACKEDMSGS_GROUP_PKTHEADER_TYPE2,
                "Year", "Year", "Month (0-11)", "Month",
                "Day", "Day", "Hour", "Hour",
                "Minute", "Minute", "Second", "Second",
                "Baud", "Baud", "Password", "Password",
                "Product code", "ProdCode", "Serial number", "SerialNo");
        }

        /// <summary>The header with the values accepted by OK.</summary>
        public FtsPacketType2 Header
        {
            get { return (FtsPacketType2)Target; }
        }
    }
}
