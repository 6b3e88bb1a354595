/*
 * Reads the leading header of an archive stream with a BinaryReader: a 20-byte text banner, a
 * 4-byte signature and fixed little-endian fields, 42 bytes in all. An optional comment is fetched
 * from an absolute offset. Read hands off to the base Read and then always seeks to OffsetStart,
 * so the next read on the same reader starts at that offset. The constructor and Reset set every
 * field to zero or empty, so strings start empty rather than null.
 */
using System;
using System.IO;
using TalveTor.Fts.Common.Helpers;
using TalveTor.IO.Compression.Interfaces;
namespace TalveTor.IO.Compression.Zoo
{
	/// <summary>
	/// Comment fields follow the same out-of-line scheme as entry headers: an absolute offset plus
	/// a length.
	/// </summary>
	public class MasterHeader : BaseHeader
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MasterHeader()
		{
			HeaderText = string.Empty;
			OffsetStart = 0;
			OffsetStartNegative = 0;
			ArchiverVersion = 0;
			MinimumVersion = 0;
			ArchiveType = 0;
			CommentOffset = 0;
			CommentLength = 0;
			Version = 0;
			Comment = string.Empty;
		}
		#region Реквизиты
		/// <summary>
		/// Текст заголовка
		/// </summary>
		private string headerText;
		public string HeaderText { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{ return headerText;} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{headerText = value;} }
		/// <summary>
		/// Смешение на первый заголовок вложения
		/// </summary>
		private int offsetStart;
		/// <summary>
		/// Absolute offset from the stream start. Read seeks to it without checking, so a value of
		/// 0 sends the stream back to the beginning.
		/// </summary>
		public int OffsetStart { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{ return offsetStart;} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{offsetStart = value;} }
		/// <summary>
		/// Смещение присоединенного заголовка (~OffsetStart)
		/// </summary>
		private int offsetStartNegative;
		/// <summary>
		/// Stored as read; ReadInternal does not compare it with OffsetStart.
		/// </summary>
		public int OffsetStartNegative { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{ return offsetStartNegative;} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{offsetStartNegative = value;} }
		/// <summary>
		/// Версия архиватора
		/// </summary>
		private byte archiverVersion;
		public byte ArchiverVersion { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{ return archiverVersion;} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{archiverVersion = value;} }
		/// <summary>
		/// Минимальная версия распаковщика
		/// </summary>
		private byte minimumVersion;
		public byte MinimumVersion { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{ return minimumVersion;} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{minimumVersion = value;} }
		/// <summary>
		/// Тип архива: 0 - Старый / Новый / 1 - Новый
		/// </summary>
		private byte archiveType;
		public byte ArchiveType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{ return archiveType;} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{archiveType = value;} }
		/// <summary>
		/// Смешение Комментария
		/// </summary>
		private int commentOffset;
		/// <summary>
		/// Absolute offset from the stream start; the comment is read only when this and
		/// CommentLength are both above 0.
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
		/// Версия Комментария Master Header'а (0 or 1 currently, 0 if MiscInfo.OffsetComment == 0)
		/// </summary>
		private byte version;
		public byte Version { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get{ return version;} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{version = value;} }
		#endregion
		#region Перегруженные методы
		/// <summary>
		/// Сброс в дефлотные значения
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void Reset()
		{
			// Runs the base reset first, then assigns the same values as the constructor, so a
			// reused instance keeps no comment or banner text from an earlier read.
			base.Reset();
			HeaderText = string.Empty;
			OffsetStart = 0;
			OffsetStartNegative = 0;
			ArchiverVersion = 0;
			MinimumVersion = 0;
			ArchiveType = 0;
			CommentOffset = 0;
			CommentLength = 0;
			Version = 0;
			Comment = string.Empty;
		}
		/// <summary>
		/// Чтение файловой записи
		/// </summary>
		/// <param name="reader">Bineary reader</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void ReadInternal(BinaryReader reader)
		{
			base.ReadInternal(reader);
			// The banner always takes 20 bytes. Only trailing 0x1A characters are trimmed, so
			// "Text" followed by two 0x1A becomes "Text", while a 0x1A in the middle stays.
			string rawHeaderText = PropertyHelper.DecodeBytes(reader.ReadBytes(20));
			HeaderText = rawHeaderText.TrimEnd('\x1A');
			// Layout from the banner start: signature at 20, OffsetStart 24, OffsetStartNegative
			// 28, the three version and type bytes at 32 to 34, comment offset 35, comment length
			// 39 and Version 41. The fixed part ends at byte 42.
			this.Signature = reader.ReadBytes(4);
			OffsetStart = reader.ReadInt32();
			OffsetStartNegative = reader.ReadInt32();
			ArchiverVersion = reader.ReadByte();
			MinimumVersion = reader.ReadByte();
			ArchiveType = reader.ReadByte();
			CommentOffset = reader.ReadInt32();
			CommentLength = reader.ReadUInt16();
			Version = reader.ReadByte();
			// The saved position is restored after reading, so the stream sits just past Version
			// again. With CommentOffset 200 and CommentLength 30, bytes 200 to 229 are decoded
			// before returning.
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
			// Runs after the base Read and ignores the current position, so reading resumes at
			// OffsetStart whatever bytes lie between the end of this header and that offset. When
			// OffsetStart equals the position where reading stopped, the seek changes nothing.
			reader.BaseStream.Seek(OffsetStart, SeekOrigin.Begin);
		}
		#endregion
	}
}
