using TalveTor.Fts.Common.Packets;
using TalveTor.ViaView.Helpers;

namespace TalveTor.ViaView.Forms
{
    /// <summary>
    /// Shows and edits the fields of a type 2.2 packet header, which carries points and
    /// domains but no date or baud rate.
    /// </summary>
    public class Type22Form : FieldDialog
    {
        public void Initialize(string fileName, FtsPacketType22 header)
        {
            InitializeHeader(fileName, header, "type 2.2", AppHelpHelper.HTML_ORGANIZATION_PACKEDMSGS_GROUP_PKTHEADER_TYPE22,
                "Origin point", "OrigPoint", "Destination point", "DestPoint",
                "Origin domain", "OriginDomain", "Destination domain", "DestinationDomain",
                "Product code", "ProdCode", "Product revision", "ProdRevision",
                "Password", "Password");
        }

        /// <summary>The header with the values accepted by OK.</summary>
        public FtsPacketType22 Header
        {
            get { return (FtsPacketType22)Target; }
        }
    }
}
