using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using TalveTor.Fts.Common.Interfaces;
using TalveTor.Fts.Common.Messages;
using TalveTor.Fts.Common.Types;
using TalveTor.Logging;

namespace TalveTor.Fts.Common.Helpers
{
    /// <summary>
    /// Reads the stored messages of a folder: files "&lt;number&gt;.$MO", each a 190-byte FTS-0001
    /// message header followed by the CR-separated text and a zero byte.
    /// </summary>
    public class StoredMessageHelper
    {
        public const int HeaderSize = 190;

        private static Encoding cp437 = Encoding.GetEncoding(437);

        public StoredMessageHelper(ILogger logger, IStoredProvider storedProvider)
        {
            Logger = logger;
            Messages = new List<StoredMessage>();
        }

        /// <summary>
        /// Replaces the list with the numbered messages of the folder, in number order. A file
        /// that cannot be read is still listed, marked corrupt with the reason.
        /// </summary>
        public virtual void LoadMessages(string path, bool loadBody)
        {
            Messages.Clear();
            foreach (var fileName in Directory.EnumerateFiles(path, "*.$MO"))
            {
                int number;
                if (int.TryParse(Path.GetFileNameWithoutExtension(fileName), out number))
                {
                    Messages.Add(Read(fileName, loadBody));
                }
            }
            Messages.Sort(new StoredMessageComparer());
            Logger.LogDebug("LoadMessages: {0} messages in <{1}>", Messages.Count, path);
        }

        protected virtual StoredMessage Read(string fileName, bool loadBody)
        {
            var message = new StoredMessage(this);
            message.FileName = fileName;
            try
            {
                byte[] data = File.ReadAllBytes(fileName);
                message.ReadDetails.Size = data.Length;
                if (data.Length < HeaderSize)
                {
                    message.ReadDetails.StatusMessage = string.Format("Too short for a stored message: {0} bytes", data.Length);
                    Logger.LogWarning("{0} <{1}>", message.ReadDetails.StatusMessage, fileName);
                    return message;
                }
                using (var reader = new BinaryReader(new MemoryStream(data)))
                {
                    message.FmName = PropertyHelper.DecodeBytes(reader.ReadBytes(36));
                    message.ToName = PropertyHelper.DecodeBytes(reader.ReadBytes(36));
                    message.Subject = PropertyHelper.DecodeBytes(reader.ReadBytes(72));
                    message.DateTime = PropertyHelper.FtsDateTimeStringToDateTime(PropertyHelper.DecodeBytes(reader.ReadBytes(20)));
                    message.TimesRead = reader.ReadUInt16();
                    ushort destNode = reader.ReadUInt16();
                    ushort origNode = reader.ReadUInt16();
                    message.Cost = reader.ReadUInt16();
                    ushort origNet = reader.ReadUInt16();
                    ushort destNet = reader.ReadUInt16();
                    // The eight bytes after the nets hold the zones and points (zero when unused).
                    ushort destZone = reader.ReadUInt16();
                    ushort origZone = reader.ReadUInt16();
                    ushort destPoint = reader.ReadUInt16();
                    ushort origPoint = reader.ReadUInt16();
                    message.OriginAddress = new FtsAddress(origZone, origNet, origNode, origPoint, string.Empty);
                    message.DestinationAddress = new FtsAddress(destZone, destNet, destNode, destPoint, string.Empty);
                    message.ReplyTo = reader.ReadUInt16();
                    message.Attribute = (MessageAttribute)reader.ReadUInt16();
                    message.NextReply = reader.ReadUInt16();
                }
                if (loadBody)
                {
                    // The text ends at the first zero byte; lines end with CR, a LF after it is soft.
                    string text = PropertyHelper.DecodeBytes(data.Skip(HeaderSize).ToArray()).Replace("\n", string.Empty);
                    message.Lines.AddRange(text.TrimEnd('\r').Split('\r'));
                    message.ControlLineProcessor.Extract(false);
                }
                message.ReadDetails.IsCorrupt = false;
            }
            catch (Exception e)
            {
                message.ReadDetails.StatusMessage = e.Message;
                Logger.LogError(e, "Read: stored message <{0}>", fileName);
            }
            return message;
        }

        /// <summary>
        /// The whole file, or no bytes when it cannot be read.
        /// </summary>
        public byte[] ReadBytesAll(string fileName)
        {
            try
            {
                return File.ReadAllBytes(fileName);
            }
            catch (Exception e)
            {
                Logger.LogError(e, "Error reading stored message <{0}>", fileName);
                return new byte[0];
            }
        }

        /// <summary>
        /// The whole file as CP437 text lines, header included; zero bytes show as \x0B.
        /// </summary>
        public string[] ReadLinesAll(string fileName)
        {
            var lines = new List<string>();
            using (var reader = new StringReader(cp437.GetString(ReadBytesAll(fileName)).Replace('\0', '\x0B')))
            {
                for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
                {
                    lines.Add(line);
                }
            }
            return lines.ToArray();
        }

        protected ILogger Logger { get; private set; }

        public List<StoredMessage> Messages { get; private set; }
    }
}
