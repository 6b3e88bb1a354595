/*
 * Holds one entry header read from a binary stream and decodes it field by field with a
 * BinaryReader, in the little-endian order BinaryReader always uses. ReadInternal reads a fixed
 * record and stops early when the next-entry offset is 0. Otherwise it may read an extended block
 * sized by two length bytes, then seeks away briefly to fetch the comment and restores the
 * position. Read hands off to the base Read and then seeks to NextEntryPosition, so repeated calls
 * on one reader walk from entry to entry. The constructor and Reset clear most fields so one
 * instance can be reused across entries.
 */
using System;
using System.IO;
using TalveTor.Fts.Common.Helpers;
using TalveTor.IO.Compression.Interfaces;
namespace TalveTor.IO.Compression.Zoo
{
	/// <summary>
	/// Offsets held here are absolute positions from the start of the reader's stream. Fetching a
	/// comment or moving to the next entry calls Seek, which throws NotSupportedException on a
	/// stream that cannot seek.
	/// </summary>
	public class FileHeader : BaseHeader
	{
		/// <summary>
		/// Assigns the same zero and empty values as Reset, so strings start empty rather than
		/// null. FileStructure is not listed and keeps its byte default of 0.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public FileHeader()
		{
			EntryType = 0;
			Method = 0;
			NextEntryPosition = 0;
			HeaderPosition = 0;
			Date = 0;
			Time = 0;
			FileCrc = 0;
			UncompressedSize = 0;
			CompressedSize = 0;
			MajorVersion = 0;
			MinorVersion = 0;
			IsDeleted = false;
			CommentOffset = 0;
			CommentLength = 0;
			Comment = string.Empty;
			FileName = string.Empty;
			VariablePartLength = 0;
			TimeZone = 0;
			HeaderCrc = 0;
			LongFileNameLength = 0;
			PathLength = 0;
			LongFileName = string.Empty;
			Path = string.Empty;
			SystemID = 0;
			Attributes = 0;
			VersionFlags = 0;
			FileVersion = 0;
		}
		#region Реквизиты
		/// <summary>
		/// Тип записи: 0 or 2 - File, 1 - Directory Header
		/// </summary>
		private byte entryType;
		public byte EntryType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{ return entryType;} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{entryType = value;} }
		/// <summary>
		/// Метод сжатия файла (pack method)
		/// </summary>
		private byte method;
		public byte Method { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{ return method;} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{method = value;} }
		/// <summary>
		/// смешение Следующей записи
		/// </summary>
		private int nextEntryPosition;
		/// <summary>
		/// Absolute stream offset of the following entry. A value of 0 makes ReadInternal return
		/// after its first 10 bytes, and makes Read leave the stream where it is instead of
		/// seeking.
		/// </summary>
		public int NextEntryPosition { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{ return nextEntryPosition;} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{nextEntryPosition = value;} }
		/// <summary>
		/// Смешение текущей записи
		/// </summary>
		private int headerPosition;
		public int HeaderPosition { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{ return headerPosition;} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{headerPosition = value;} }
		/// <summary>
		/// Дата файла в DOS формате
		/// </summary>
		private ushort date;
		public ushort Date { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{ return date;} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{date = value;} }
		/// <summary>
		/// Время в DOS формате
		/// </summary>
		private ushort time;
		public ushort Time { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{ return time;} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{time = value;} }
		/// <summary>
		/// Контрольная ссумма файла
		/// </summary>
		private ushort fileCrc;
		public ushort FileCrc { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{ return fileCrc;} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{fileCrc = value;} }
		/// <summary>
		/// Размер распакованного файла
		/// </summary>
		private int uncompressedSize;
		/// <summary>
		/// Filled with ReadInt32, so a stored size at or above 2^31 shows up here as a negative
		/// number.
		/// </summary>
		public int UncompressedSize { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{ return uncompressedSize;} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{uncompressedSize = value;} }
		/// <summary>
		/// Размер запакованного файла
		/// </summary>
		private int compressedSize;
		public int CompressedSize { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{ return compressedSize;} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{compressedSize = value;} }
		/// <summary>
		/// Старший номер версии
		/// </summary>
		private byte majorVersion;
		public byte MajorVersion { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{ return majorVersion;} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{majorVersion = value;} }
		/// <summary>
		/// Младший номер версии
		/// </summary>
		private byte minorVersion;
		public byte MinorVersion { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{ return minorVersion;} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{minorVersion = value;} }
		/// <summary>
		/// Это удалённый вход
		/// </summary>
		private bool isDeleted;
		/// <summary>
		/// ReadInternal sets this only for a raw byte of exactly 1; 0, 2 or any other value reads
		/// as false.
		/// </summary>
		public bool IsDeleted { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{ return isDeleted;} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{isDeleted = value;} }
		/// <summary>
		/// Структура файла
		/// </summary>
		private byte fileStructure;
		public byte FileStructure { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{ return fileStructure;} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{fileStructure = value;} }
		/// <summary>
		/// Смешение комментария
		/// </summary>
		private int commentOffset;
		/// <summary>
		/// Absolute offset from the start of the stream, not relative to this header. A comment is
		/// fetched only when this and CommentLength are both above 0.
		/// </summary>
		public int CommentOffset { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{ return commentOffset;} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{commentOffset = value;} }
		/// <summary>
		/// Длина комментария
		/// </summary>
		private ushort commentLength;
		public ushort CommentLength { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{ return commentLength;} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{commentLength = value;} }
		/// <summary>
		/// Комментарий
		/// </summary>
		private string comment;
		public string Comment { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{ return comment;} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{comment = value;} }
		/// <summary>
		/// Имя файла
		/// </summary>
		private string fileName;
		public string FileName { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{ return fileName;} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{fileName = value;} }
		/// <summary>
		/// Длина переменной части, should be 0x2D for V2.0+
		/// </summary>
		private ushort variablePartLength;
		/// <summary>
		/// ReadInternal uses only whether this is nonzero. The extended block it then reads is 15
		/// bytes plus LongFileNameLength plus PathLength, whatever this value holds.
		/// </summary>
		public ushort VariablePartLength { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{ return variablePartLength;} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{variablePartLength = value;} }
		/// <summary>
		/// Часовой пояс
		/// </summary>
		private byte timeZone;
		public byte TimeZone { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{ return timeZone;} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{timeZone = value;} }
		/// <summary>
		/// Контрольная ссумма заголовка
		/// </summary>
		private ushort headerCrc;
		public ushort HeaderCrc { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{ return headerCrc;} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{headerCrc = value;} }
		/// <summary>
		/// Длина длинного имени файла
		/// </summary>
		private byte longFileNameLength;
		/// <summary>
		/// A single byte, so the long name read from the extended block is at most 255 bytes long;
		/// a value of 0 reads an empty array.
		/// </summary>
		public byte LongFileNameLength { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{ return longFileNameLength;} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{longFileNameLength = value;} }
		/// <summary>
		/// Длина путри
		/// </summary>
		private byte pathLength;
		public byte PathLength { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{ return pathLength;} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{pathLength = value;} }
		/// <summary>
		/// Длинное имя файла
		/// </summary>
		private string longFileName;
		public string LongFileName { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{ return longFileName;} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{longFileName = value;} }
		/// <summary>
		/// Путь файла
		/// </summary>
		private string path;
		public string Path { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{ return path;} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{path = value;} }
		/// <summary>
		/// OC ID
		/// </summary>
		private ushort systemID;
		public ushort SystemID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{ return systemID;} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{systemID = value;} }
		/// <summary>
		/// Аттрибуты файла для конкретной OC
		/// </summary>
		private uint attributes;
		public uint Attributes { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{ return attributes;} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{attributes = value;} }
		/// <summary>
		/// Флаги версии
		/// </summary>
		private ushort versionFlags;
		public ushort VersionFlags { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{ return versionFlags;} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{versionFlags = value;} }
		/// <summary>
		/// Версия файла
		/// </summary>
		private ushort fileVersion;
		public ushort FileVersion { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{ return fileVersion;} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{fileVersion = value;} }
		/// <summary>
		/// Date goes into the high 16 bits and Time into the low 16 bits before conversion; for
		/// example, Date 0x5A21 and Time 0x6000 pass 0x5A216000. A Date of 0 yields
		/// DateTime.MinValue whatever Time holds.
		/// </summary>
		public DateTime DateTime { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{ return Date > 0 ? (FileHelper.DosFileDateToDateTime((Date << 16) + Time)) : DateTime.MinValue; } }
		public string PackMethodText { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			string result;
			// Only method bytes 1 and 2 get a name; 0 and every other value map to "Unknown".
			switch (Method)
			{
				case 0x01:
				result = "Store/Stowed";
				break;
				case 0x02:
				result = "LZD-Store/Advanced Stowed";
				break;
				default:
				result = "Unknown";
				break;
			}
			return result;
		} }
		#endregion
		#region Перегруженные методы
		/// <summary>
		/// Сброс в дефлотные значения
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void Reset()
		{
			// Runs the base reset first, then clears the fields ReadInternal fills. Without this,
			// a reused instance would carry over Comment or the extended-block fields from an
			// earlier entry that had them, because ReadInternal skips those reads when they are
			// absent.
			base.Reset();
			EntryType = 0;
			Method = 0;
			NextEntryPosition = 0;
			HeaderPosition = 0;
			Date = 0;
			Time = 0;
			FileCrc = 0;
			UncompressedSize = 0;
			CompressedSize = 0;
			MajorVersion = 0;
			MinorVersion = 0;
			IsDeleted = false;
			CommentOffset = 0;
			CommentLength = 0;
			Comment = string.Empty;
			FileName = string.Empty;
			VariablePartLength = 0;
			TimeZone = 0;
			HeaderCrc = 0;
			LongFileNameLength = 0;
			PathLength = 0;
			LongFileName = string.Empty;
			Path = string.Empty;
			SystemID = 0;
			Attributes = 0;
			VersionFlags = 0;
			FileVersion = 0;
		}
		/// <summary>
		/// Чтение файловой записи
		/// </summary>
		/// <param name="reader">Binary reader</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void ReadInternal(BinaryReader reader)
		{
			// Runs before the signature read, so anything the base consumes lies ahead of the
			// 4-byte signature in the stream.
			base.ReadInternal(reader);
			this.Signature = reader.ReadBytes(4);
			EntryType = reader.ReadByte();
			Method = reader.ReadByte();
			NextEntryPosition = reader.ReadInt32();
			// After ten bytes (signature 4, entry type 1, method 1, next offset 4), a zero
			// next-entry offset ends the record. Every field read below then keeps whatever value
			// it already had.
			if (NextEntryPosition == 0)
			{
				return;
			}
			// Rest of the fixed part, counted from the signature: header offset at 10, date 14,
			// time 16, file CRC 18, sizes at 20 and 24, version bytes 28 and 29, deleted flag 30,
			// structure 31, comment offset 32, comment length 36, name 38 to 50 and variable-part
			// length 51. The fixed part ends at byte 53.
			HeaderPosition = reader.ReadInt32();
			Date = reader.ReadUInt16();
			Time = reader.ReadUInt16();
			FileCrc = reader.ReadUInt16();
			UncompressedSize = reader.ReadInt32();
			CompressedSize = reader.ReadInt32();
			MajorVersion = reader.ReadByte();
			MinorVersion = reader.ReadByte();
			IsDeleted = reader.ReadByte() == 0x01;
			FileStructure = reader.ReadByte();
			CommentOffset = reader.ReadInt32();
			CommentLength = reader.ReadUInt16();
			// The name takes a fixed 13 bytes. ReadBytes returns a shorter array at the end of the
			// stream, and the ReadUInt16 that follows then throws EndOfStreamException.
			FileName = PropertyHelper.DecodeBytes(reader.ReadBytes(13));
			VariablePartLength = reader.ReadUInt16();
			// Extended block: time zone 1, header CRC 2, two length bytes, the long name and path
			// of those lengths, then system ID 2, attributes 4, version flags 2 and file version
			// 2. With lengths 8 and 5 this is 15 + 8 + 5 = 28 bytes.
			if (VariablePartLength > 0)
			{
				TimeZone = reader.ReadByte();
				HeaderCrc = reader.ReadUInt16();
				LongFileNameLength = reader.ReadByte();
				PathLength = reader.ReadByte();
				// The two length bytes read just above must come first, because they size these
				// two reads; the name and path follow each other with no separator.
				LongFileName = PropertyHelper.DecodeBytes(reader.ReadBytes(LongFileNameLength));
				Path = PropertyHelper.DecodeBytes(reader.ReadBytes(PathLength));
				SystemID = reader.ReadUInt16();
				Attributes = reader.ReadUInt32();
				VersionFlags = reader.ReadUInt16();
				FileVersion = reader.ReadUInt16();
			}
			// Reads the comment out of line and restores the saved position afterwards, so further
			// reading continues right after the record. For example, at position 90 with
			// CommentOffset 400 and CommentLength 12, bytes 400 to 411 are decoded and the stream
			// goes back to 90.
			if (CommentOffset > 0 && CommentLength > 0)
			{
				long saveReaderPosition = reader.BaseStream.Position;
				reader.BaseStream.Seek(CommentOffset, SeekOrigin.Begin);
				Comment = PropertyHelper.DecodeBytes(reader.ReadBytes(CommentLength));
				reader.BaseStream.Seek(saveReaderPosition, SeekOrigin.Begin);
			}
		}
		/// <summary>
		/// Чтение файловой записи
		/// </summary>
		/// <param name="reader">Bineary reader</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void Read(BinaryReader reader)
		{
			base.Read(reader);
			// Moves to the next entry only for a positive offset. At 0 or below, the stream stays
			// where the header reading left it.
			if (NextEntryPosition > 0)
			{
				reader.BaseStream.Seek(NextEntryPosition, SeekOrigin.Begin);
			}
		}
		#endregion
	}
}
