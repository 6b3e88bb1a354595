/*
 * Reads binary packet files made of a recognised header followed by packed messages, and writes
 * messages back in the same layout. Open tries each header type in turn, reads the matching header
 * and sets Mode to Open. LoadMessages then seeks past the header and calls Read repeatedly, a
 * byte-by-byte state machine over each message; after a corrupt message, ReadSynchronize scans
 * forward to a likely next message start. Message bodies are decoded through LoadLines, either
 * during that scan or later by LoadMessageLines from recorded offsets. All reading methods share
 * one BinaryReader and reposition it themselves; Close and Dispose release it.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using TalveTor.Logging;
using TalveTor.Fts.Common.Interfaces;
using TalveTor.Fts.Common.Messages;
using TalveTor.Fts.Common.Packets;

namespace TalveTor.Fts.Common.Helpers
{
    public class PackedMessageHelper : IDisposable
    {
        /// <summary>
        /// States of Read's scan, in the order the null-terminated fields follow the fixed 34-byte
        /// message header.
        /// </summary>
        protected enum MessageLoadState
        {
            ToName,
            FmName,
            Subject,
            Text
        }

        /// <summary>
        /// States of ReadSynchronize's search for a zero byte followed by the bytes 02 00, which is
        /// message type 2 as a little-endian word.
        /// </summary>
        protected enum SychronizeState
        {
            SearchForNull,
            NullFound,
            Candidate
        }

        /// <summary>
        /// Open uses the first type whose IsPacketType accepts the reader, so when more than one
        /// would match, the earlier entry wins.
        /// </summary>
        protected Type[] packetTypes = new Type[]
        {
            typeof(FtsPacketType22),
            typeof(FtsPacketType2Plus),
            typeof(FtsPacketType2)
        };

        /// <summary>
        /// Code page 437 decodes body text in LoadLines and ReadLines.
        /// </summary>
        private static Encoding cp437Encoding = Encoding.GetEncoding(437);

        /// <summary>
        /// Becomes Open only after a header is both recognised and read without error; ReadBytes,
        /// ReadLines, LoadMessages and LoadMessageLines all check it first.
        /// </summary>
        public PacketMode Mode { get; protected set; }

        protected ILogger Logger { get; private set; }

        protected IPackedProvider PackedProvider { get; private set; }

        protected BinaryReader Reader { get; private set; }

        public IPacketHeader Header { get; protected set; }

        public List<PackedMessage> Messages { get; private set; }

        /// <summary>
        /// The cast holds because Open only ever wraps a FileStream; with no file open the result
        /// is empty.
        /// </summary>
        public string FileName
        {
            get
            {
                if (Reader.IsNotNull())
                    return (Reader.BaseStream as FileStream).Name;
                return string.Empty;
            }
        }

        /// <summary>
        /// Messages is created once here and reused; LoadMessages clears it rather than replacing
        /// it.
        /// </summary>
        public PackedMessageHelper(ILogger logger, IPackedProvider packedProvider)
        {
            Logger = logger;
            PackedProvider = packedProvider;
            Mode = PacketMode.Closed;
            Header = null;
            Messages = new List<PackedMessage>();
        }

        /// <summary>
        /// StreamReader.ReadLine splits on CR, LF or CRLF, and each line is cut at its first null
        /// byte. Closing the StreamReader also closes the stream passed in, so callers must not use
        /// it afterwards.
        /// </summary>
        protected void LoadLines(Stream stream, PackedMessage message)
        {
            string line;

            StreamReader sr = new StreamReader(stream, cp437Encoding);

            try
            {
                while (sr.Peek() >= 0)
                {
                    line = sr.ReadLine();
                    int pos = line.IndexOf('\0');
                    line = pos == -1 ? line : line.Substring(0, pos);

                    // Empty lines are dropped, so blank lines in the body are not kept in Lines,
                    // nor is the terminator after the last CR.
                    if (line != String.Empty)
                    {
                        message.Lines.Add(line);
                    }
                }
            }
            finally
            {
                sr.Close();
            }
        }

        /// <summary>
        /// Each line gets a CR only, which LoadLines splits on again; Write adds the single zero
        /// that ends the text.
        /// </summary>
        protected void WriteLines(BinaryWriter writer, PackedMessage message)
        {
            foreach (string item in message.Lines)
                writer.Write(PropertyHelper.EncodeString(item + "\r"));
        }

        /// <summary>
        /// Example: with bytes 00 02 00 at offsets 0x100 to 0x102, reading 0x102 hits the Candidate
        /// case with position at 0x103. The stream is then sought to 0x101, the start of the type
        /// word, so the next Read sees type 2. ResyncOffset records 0x100, the zero byte.
        /// </summary>
        protected bool ReadSynchronize(BinaryReader reader, PackedMessage message)
        {
            // The last two bytes of the stream are never scanned, the same limit that Read and
            // LoadMessages use.
            long length = reader.BaseStream.Length - 2;
            long position = reader.BaseStream.Position;
            Logger.LogDebug(@"Resync position 0x{0:X} Length 0x{1:X}", position, length);
            SychronizeState state = SychronizeState.SearchForNull;
            byte db;
            for (; position < length; )
            {
                db = reader.ReadByte();
                position++;
                switch (state)
                {
                    case SychronizeState.SearchForNull:
                        state = db == 0 ? SychronizeState.NullFound : SychronizeState.SearchForNull;
                        break;
                    case SychronizeState.NullFound:
                        state = db == 2 ? SychronizeState.Candidate : SychronizeState.SearchForNull;
                        break;
                    case SychronizeState.Candidate:
                        if (db == 0)
                        {
                            reader.BaseStream.Seek(position - 2, SeekOrigin.Begin);
                            Logger.LogDebug(@"Resync at 0x{0:X}", position - 2);
                            message.ReadDetails.ResyncOffset = position - 3;
                            message.ReadDetails.ResyncSuccessful = true;
                            return true;
                        }
                        state = SychronizeState.SearchForNull;
                        break;
                }
            }
            // On failure the reader is left at the scan limit, so the loop in LoadMessages stops.
            Logger.LogDebug(@"Resync failed");
            message.ReadDetails.ResyncOffset = length;
            return false;
        }

        /// <summary>
        /// IsCorrupt starts true, so any early return, including a bad type word, reports the
        /// message as corrupt and makes LoadMessages resynchronise. The stream is left just past
        /// the last byte consumed.
        /// </summary>
        protected virtual PackedMessage Read(BinaryReader reader, bool loadBody)
        {
            PackedMessage message = new PackedMessage(this);
            message.ReadDetails.IsCorrupt = true;
            long length = reader.BaseStream.Length - 2;
            long position = reader.BaseStream.Position;
            message.ReadDetails.MarkerOffset = position;
            ushort messageType = reader.ReadUInt16();
            if (messageType == 2)
            {
                ushort origNode = reader.ReadUInt16();
                ushort destNode = reader.ReadUInt16();
                ushort origNet = reader.ReadUInt16();
                ushort destNet = reader.ReadUInt16();
                // The message header carries only net and node, so the zone comes from the packet
                // header and the point is 0.
                message.OriginAddress = new Types.FtsAddress(Header.OrigAddress.Zone, origNet, origNode, 0, string.Empty);
                message.DestinationAddress = new Types.FtsAddress(Header.DestAddress.Zone, destNet, destNode, 0, string.Empty);
                message.Attribute = (MessageAttribute)reader.ReadUInt16();
                message.Cost = reader.ReadUInt16();
                message.DateTime = PropertyHelper.FtsDateTimeStringToDateTime(PropertyHelper.DecodeBytes(reader.ReadBytes(20)));
                // The fixed header is 34 bytes: seven 16-bit fields (14) plus the 20-byte date.
                position += 34;
                // Each offset is the position just after the previous terminator, that is, the
                // first byte of the field it names.
                message.ReadDetails.ToNameOffset = position;
                bool done = false;
                StringBuilder sb = new StringBuilder();
                bool gotAreaName = false;
                MessageLoadState state = MessageLoadState.ToName;
                // Collects the bytes of the current field, terminating zero included. Each field's
                // bytes go to DecodeBytes with that zero, and the buffer is emptied for the next
                // field.
                MemoryStream ms = new MemoryStream();
                while ((position < length) && !done)
                {
                    byte db = reader.ReadByte();
                    ms.WriteByte(db);
                    position++;
                    switch (state)
                    {
                        case MessageLoadState.ToName:
                            // The zero is tested before the length, so a name may hold up to 35
                            // characters. A 36th non-zero byte makes ms.Length 36 and ends the
                            // read as corrupt. Subject allows 71 the same way.
                            if (db == 0)
                            {
                                message.ToName = PropertyHelper.DecodeBytes(ms.ToArray());
                                state = MessageLoadState.FmName;
                                message.ReadDetails.FmNameOffset = position;
                                ms.SetLength(0);
                            }
                            else if (ms.Length >= 36)
                            {
                                message.ReadDetails.StatusMessage = string.Format(@"Corrupt To Name (near offset 0x{0:X}", position - 1);
                                Logger.LogDebug(message.ReadDetails.StatusMessage);
                                return message;
                            }
                            break;
                        case MessageLoadState.FmName:
                            if (db == 0)
                            {
                                message.FmName = PropertyHelper.DecodeBytes(ms.ToArray());
                                state = MessageLoadState.Subject;
                                message.ReadDetails.SubjectOffset = position;
                                ms.SetLength(0);
                            }
                            else if (ms.Length >= 36)
                            {
                                message.ReadDetails.StatusMessage = string.Format(@"Corrupt From Name (near offset 0x{0:X}", position - 1);
                                Logger.LogDebug(message.ReadDetails.StatusMessage);
                                return message;
                            }
                            break;
                        case MessageLoadState.Subject:
                            if (db == 0)
                            {
                                message.Subject = PropertyHelper.DecodeBytes(ms.ToArray());
                                state = MessageLoadState.Text;
                                message.ReadDetails.TextOffset = position;
                                ms.SetLength(0);
                            }
                            else if (ms.Length >= 72)
                            {
                                message.ReadDetails.StatusMessage = string.Format(@"Corrupt Subject (near offset 0x{0:X}", position - 1);
                                Logger.LogDebug(message.ReadDetails.StatusMessage);
                                return message;
                            }
                            break;
                        // Text bytes stay in ms for LoadLines, and this state only looks for the
                        // terminating zero and the area name.
                        case MessageLoadState.Text:
                            if (db == 0)
                            {
                                done = true;
                            }
                            else
                            {
                                // Only the first line, up to the first CR, is checked. For
                                // example, "area: Foo\r" becomes "AREA: FOO" and AreaName becomes
                                // "FOO". A zero before any CR leaves AreaName unset. The bytes are
                                // cast straight to char, not decoded through code page 437.
                                if (!gotAreaName)
                                {
                                    if (db == 13)
                                    {
                                        gotAreaName = true;
                                        string text = sb.ToString().Trim().ToUpper();
                                        if (text.StartsWith(@"AREA:"))
                                            message.ReadDetails.AreaName = text.Substring(5).Trim();
                                    }
                                    else
                                        sb.Append((char)db);
                                }
                            }
                            break;
                    }
                }
                // When done is true, this count includes the terminating zero. LoadMessageLines
                // subtracts one to drop it.
                message.ReadDetails.TextLen = ms.Length;
                // Cleared only when the text's zero turned up before the two-byte limit at the end
                // of the stream.
                message.ReadDetails.IsCorrupt = !done;

                // Decoding LoadLines closes ms, so nothing may read ms after this block.
                if (loadBody)
                {
                    ms.Seek(0, SeekOrigin.Begin);
                    LoadLines(ms, message);
                    message.ControlLineProcessor.Extract(false);
                }
            }
            else
                Logger.LogDebug(@"Invalid packet marker (near offset 0x{0:X})", position - 1);
            return message;
        }

        /// <summary>
        /// Fields go out in the order Read consumes them. Zone and point are not written, since
        /// Read takes them from the packet header.
        /// </summary>
        protected virtual void Write(BinaryWriter writer, PackedMessage message)
        {
            ushort messageType = 2;
            ushort attributeWord = Convert.ToUInt16(message.Attribute);
            writer.Write(messageType);
            writer.Write(message.OriginAddress.Node);
            writer.Write(message.DestinationAddress.Node);
            writer.Write(message.OriginAddress.Net);
            writer.Write(message.DestinationAddress.Net);
            writer.Write(attributeWord);
            writer.Write(message.Cost);
            writer.Write(PropertyHelper.EncodeString(PropertyHelper.FtsDateTimeString(message.DateTime) + '\0'));
            writer.Write(PropertyHelper.EncodeString(message.ToName + '\0'));
            writer.Write(PropertyHelper.EncodeString(message.FmName + '\0'));
            writer.Write(PropertyHelper.EncodeString(message.Subject + '\0'));
            WriteLines(writer, message);
            writer.Write((byte)0);
        }

        /// <summary>
        /// Can be called with nothing open; Mode and Header are reset either way, while Messages is
        /// left as it was.
        /// </summary>
        public void Close()
        {
            if (Reader.IsNotNull())
            {
                string named = (Reader.BaseStream as FileStream).Name;
                Reader.Close();
                Reader = null;
                Logger.LogDebug(@"Closed {0}, message helper file", named);
            }
            Mode = PacketMode.Closed;
            Header = null;
        }

        /// <summary>
        /// Moves the shared reader, so any caller that resumes reading must seek again. Returns an
        /// empty array when closed or when count is zero or negative.
        /// </summary>
        public byte[] ReadBytes(long offset, long count)
        {
            if ((Mode == PacketMode.Open) && (count > 0))
            {
                Reader.BaseStream.Seek(offset, SeekOrigin.Begin);
                return Reader.ReadBytes((int)count);
            }
            return new byte[] { };
        }

        public byte[] ReadBytesAll()
        {
            // With no file open the count is 0, so ReadBytes returns an empty array.
            return ReadBytes(0, Mode == PacketMode.Open ? Reader.BaseStream.Length : 0);
        }

        /// <summary>
        /// Null bytes become U+000B before splitting, so they stay visible in the returned lines
        /// instead of ending them. Unlike LoadLines, empty lines are kept.
        /// </summary>
        public List<string> ReadLines(long offset, long count)
        {
            List<string> results = new List<string>();
            if ((Mode == PacketMode.Open) && (count > 0))
            {
                Reader.BaseStream.Seek(offset, SeekOrigin.Begin);
                StringReader sr = new StringReader(cp437Encoding.GetString(Reader.ReadBytes((int)count)).Replace('\0', '\u000B'));
                while (sr.Peek() >= 0)
                    results.Add(sr.ReadLine());
            }
            return results;
        }

        public List<string> ReadLinesAll()
        {
            return ReadLines(0, Mode == PacketMode.Open ? Reader.BaseStream.Length : 0);
        }

        /// <summary>
        /// Close runs first, so a file that is already open is released even when the new path is
        /// missing.
        /// </summary>
        public bool Open(string path)
        {
            Close();
            if (!File.Exists(path))
            {
                Logger.LogInformation(@"File not found {0}", path);
                return false;
            }
            try
            {
                FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read);
                Reader = new BinaryReader(stream);
                Logger.LogDebug(@"Opened {0} message helper file", path);
                foreach (Type type in packetTypes)
                {
                    IPacketHeader ifh = (IPacketHeader)Activator.CreateInstance(type);
                    if (ifh.IsPacketType(Reader))
                    {
                        Header = ifh;
                        break;
                    }
                }
                // If Header.Read throws, the error is logged and Mode stays Closed, so the method
                // returns false.
                if (Header != null)
                {
                    try
                    {
                        Header.Read(Reader);
                        Logger.LogDebug(@"Packet file {0}:{1}{2}", path, Environment.NewLine, Header.ToString().TrimEnd());
                        Mode = PacketMode.Open;
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError(ex, @"<{0}> is corrupt, path={1}", Header.GetType().Name, path);
                    }
                }
                else
                {
                    Logger.LogWarning(@"Unsupported file type {0}", path);
                    Close();
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, @"Failed to open {0}", path);
                Close();
            }
            return (Mode == PacketMode.Open);
        }

        /// <summary>
        /// IDs are 1-based in reading order and include corrupt entries. After each corrupt entry,
        /// ReadSynchronize places the reader at the next candidate or at the scan limit, which ends
        /// the loop.
        /// </summary>
        public void LoadMessages(bool loadBody)
        {
            Messages.Clear();
            if (Mode == PacketMode.Open)
            {
                Reader.BaseStream.Seek(Header.HeaderSize, SeekOrigin.Begin);
                // Stops two bytes short of the end, the same limit used by Read and
                // ReadSynchronize.
                while (Reader.BaseStream.Position < Reader.BaseStream.Length - 2)
                {
                    PackedMessage pkm = Read(Reader, loadBody);
                    pkm.ID = Messages.Count + 1;
                    Messages.Add(pkm);
                    if (pkm.ReadDetails.IsCorrupt)
                        ReadSynchronize(Reader, pkm);
                }
            }
            else
                Logger.LogWarning(@"{0} is not a packed message file", Mode);
        }

        /// <summary>
        /// Rereads the body straight from the file, so it works after LoadMessages ran with
        /// loadBody false. Example: TextLen 12 reads 11 bytes from TextOffset. A TextLen of 1, only
        /// the zero, leaves Lines empty.
        /// </summary>
        public void LoadMessageLines(PackedMessage message)
        {
            if (Mode != PacketMode.Open || message.IsNull())
                return;
            message.Lines.Clear();
            int len = (int)message.ReadDetails.TextLen - 1;
            if (len <= 0)
                return;
            MemoryStream ms = new MemoryStream();
            Reader.BaseStream.Seek(message.ReadDetails.TextOffset, SeekOrigin.Begin);
            ms.Write(Reader.ReadBytes(len), 0, len);
            ms.Seek(0, SeekOrigin.Begin);
            LoadLines(ms, message);
            message.ControlLineProcessor.Extract(false);
        }

        /// <summary>
        /// Opens the file on its own, for write without truncation, and overwrites only the bytes
        /// that header.Write emits from offset 0. While the same file is open through Open, its
        /// FileStream allows only read sharing, so this open is expected to throw and the method
        /// returns false.
        /// </summary>
        public bool UpdateHeader(string path, IPacketHeader header)
        {
            if (!File.Exists(path))
            {
                Logger.LogInformation(@"File not found {0}", path);
                return false;
            }
            try
            {
                using (BinaryWriter writer = new BinaryWriter(File.Open(path, FileMode.Open, FileAccess.Write)))
                {
                    writer.Seek(0, SeekOrigin.Begin);
                    header.Write(writer);
                }
                Logger.LogDebug(@"Packet file header updated for {0}", path);
                return true;
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, @"Failed to update packet file header, {0}", path);
            }
            return false;
        }

        /// <summary>
        /// Dispose only calls Close, so the helper can still be reopened with Open.
        /// </summary>
        public void Dispose()
        {
            Close();
        }
    }
}
