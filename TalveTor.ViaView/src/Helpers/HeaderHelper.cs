using System;
using System.IO;
using System.Windows.Forms;
using TalveTor.ViaView.Enums;
using TalveTor.Fts.Common.Helpers;
using TalveTor.Fts.Common.Interfaces;
using TalveTor.Fts.Common.Packets;
using TalveTor.Fts.Common.Types;
using TalveTor.ViaView.Forms;
using DevExpress.XtraEditors;
using TalveTor.Logging;
 
namespace TalveTor.ViaView.Helpers
{
    /// <summary>
    /// A class to help with MessageHeaders
    /// </summary>
    public class HeaderHelper : IDisposable
    {
        private ILogger _logger;

        /// <summary>
        /// Created in the constructor and released in Dispose, after which it is null; calling any
        /// edit or convert method after Dispose will fail on it.
        /// </summary>
        protected PackedMessageHelper MessageHelper { get; private set; }

        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="packedProvider"></param>
        public HeaderHelper(ILogger logger, IPackedProvider packedProvider)
        {
            _logger = logger;
            MessageHelper = new PackedMessageHelper(logger, packedProvider);
        }

        /// <summary>
        /// Edits the Packet Header of the given filename.  If the file does not exist it will be created.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="header"></param>
        /// <returns></returns>
        public bool EditPacketHeader(string fileName, IPacketHeader header) 
        {
            var result = false;
            try
            {
                // Only "Type2", "Type22" and "Type2+" open an editor; any other header name falls
                // through and the method returns false without writing anything.
                switch (header.HeaderName)
                {
                    case "Type2":
                        using (var form = new Type2Form())
                        {
                            // The cast must match the header name, so a header whose name and
                            // concrete type disagree throws here and is logged and reported as
                            // false by the catch below.
                            form.Initialize(fileName, (FtsPacketType2)header);
                            if (form.ShowDialog() == DialogResult.OK)
                            {
                                // The file is only rewritten when the user confirms with OK;
                                // cancelling leaves the packet untouched and returns false.
                                result = MessageHelper.UpdateHeader(fileName, form.Header);
                            }
                        }
                        break;
                    case "Type22":
                        using (var form = new Type22Form())
                        {
                            form.Initialize(fileName, (FtsPacketType22)header);
                            if (form.ShowDialog() == DialogResult.OK)
                            {
                                result = MessageHelper.UpdateHeader(fileName, form.Header);
                            }
                        }
                        break;
                    case "Type2+":
                        using (var form = new Type2PlusForm())
                        {
                            form.Initialize(fileName, (FtsPacketType2Plus)header);
                            if (form.ShowDialog() == DialogResult.OK)
                            {
                                result = MessageHelper.UpdateHeader(fileName, form.Header);
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Every failure, including a bad cast or a failed write, is logged and collapsed
                // into a false result, so callers cannot tell a cancel from an error.
                _logger.LogError(ex, "Editing Packet Header failed.");
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Edits the Packet Header of the given filename.  Will error if the path is invalid or if the file does not exist.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public bool EditPacketHeader(string fileName )
        {
            var result = false;
            if (File.Exists(fileName))
            {
                // Open is false for a file whose packet header can't be read; Mode tells it apart
                // below, and the user is told so.
                MessageHelper.Open(fileName);
                {
                    if (MessageHelper.Mode == PacketMode.Packed)
                    {
                        var header = MessageHelper.Header;
                        // The header is read first and the packet is closed before the dialog
                        // opens, so the edit dialog and UpdateHeader work on a file this helper no
                        // longer holds open.
                        MessageHelper.Close();
                        result = EditPacketHeader(fileName, header);
                    }
                    else
                    {
                        // No packet header was read (the file is shorter than one, say), so there
                        // is none to edit.
                        XtraMessageBox.Show(string.Format(Resource.InvalidPacketHeaderMessage, fileName), Resource.InvalidPacketHeaderTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            else
            {
                // This edit path reuses the convert dialog title for its missing-file warning.
                XtraMessageBox.Show(string.Format(Resource.PacketDoesNotExistMessage, fileName), Resource.ConvertPacketTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return result;
        }

        /// <summary>
        /// Convert the Packet Header of the given filename to the specific mail system.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public bool ConvertPacketHeader(string fileName, ConvertToFormat format)
        {
            var result = false;
            if (File.Exists(fileName))
            {
                // Open is false for a file whose packet header can't be read; Mode tells it apart
                // below, and the user is told so.
                MessageHelper.Open(fileName);
                {
                    if (MessageHelper.Mode == PacketMode.Packed)
                    {
                        var header = MessageHelper.Header;
                        MessageHelper.Close();
                        // Stays null if the format has no case below; the null then reaches
                        // EditPacketHeader, where reading HeaderName throws and the catch turns it
                        // into false.
                        IPacketHeader newHeader = null;
                        switch (format)
                        {
                            case ConvertToFormat.Type2:
                                newHeader = new FtsPacketType2(header);
                                break;
                            case ConvertToFormat.Type22:
                                newHeader = new FtsPacketType22(header);
                                break;
                            case ConvertToFormat.Type2Plus:
                                newHeader = new FtsPacketType2Plus(header);
                                break;
                        }
                        // Conversion is never written directly; the converted header goes through
                        // the matching edit dialog, so nothing changes on disk unless the user
                        // accepts it there.
                        result = EditPacketHeader(fileName, newHeader);
                    }
                    else
                    {
                        XtraMessageBox.Show(string.Format(Resource.InvalidPacketHeaderMessage, fileName), Resource.InvalidPacketHeaderTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            else
            {
                XtraMessageBox.Show(string.Format(Resource.PacketDoesNotExistMessage, fileName), Resource.ConvertPacketTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return result;
        }

        /// <summary>
        /// Dispose of the main Object
        /// </summary>
        public void Dispose()
        {
            if (MessageHelper != null)
            {
                MessageHelper.Dispose();
                MessageHelper = null;
            }
        }
    }
}
