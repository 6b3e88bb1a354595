using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using TalveTor.IO.Compression.Arc;
using TalveTor.IO.Compression.Arj;
using TalveTor.IO.Compression.Common;
using TalveTor.IO.Compression.Helpers;
using TalveTor.IO.Compression.Interfaces;
using TalveTor.IO.Compression.Lha;
using TalveTor.IO.Compression.Other;
using TalveTor.IO.Compression.Pak;
using TalveTor.IO.Compression.Rar4;
using TalveTor.IO.Compression.Rar5;
using TalveTor.IO.Compression.Zip;
using TalveTor.IO.Compression.Zoo;
using TalveTor.Logging;
using TalveTor.Tests.FtsCommon;
using Xunit;

namespace TalveTor.Tests.Compression
{
    /// <summary>
    /// The archive viewer's jobs: find the packer for a file, list its entries, extract a ZIP entry.
    /// Each archive is written here byte by byte; every entry holds 10 packed bytes of 25 original ones.
    /// </summary>
    public class PackerTests : TempFolder
    {
        internal static readonly DateTime Stamp = new DateTime(2024, 1, 15, 12, 34, 56);
        const ushort DosDate = (44 << 9) | (1 << 5) | 15, DosTime = (12 << 11) | (34 << 5) | 28;
        const int DosStamp = (DosDate << 16) | DosTime;
        static readonly byte[] Data = Encoding.ASCII.GetBytes("0123456789");

        readonly RecordingLogger log = new RecordingLogger();
        IPacker detected;

        /// <summary>As the archive pane does: detect the format on a stream, then list the file by name.</summary>
        IPacker List(string name, byte[] bytes)
        {
            string file = Save(name, bytes);
            using (var stream = new FileStream(file, FileMode.Open, FileAccess.Read))
                detected = new PackerHelper(log).DetermineFormat(stream);
            if (detected != null) detected.LoadFileEntries(file);
            return detected;
        }

        /// <summary>Lists the file as List does, by the packer T, which names the format.</summary>
        IPacker List<T>(string name, byte[] bytes, string format)
        {
            IPacker packer = List(name, bytes);
            Assert.IsType<T>(packer);
            Assert.Equal(format, packer.Format);
            return packer;
        }

        /// <summary>A listing that fails is logged, then thrown on to the pane, which reports it.</summary>
        void AssertListingFails<T>(string name, byte[] bytes, string message)
        {
            Exception error = Assert.ThrowsAny<Exception>(() => List(name, bytes));
            Assert.IsType<T>(detected);
            Assert.Empty(detected.FileEntries);
            Assert.Equal(error.Message, Assert.Single(log.Errors));
            Assert.Contains(message, error.Message);
        }

        static void AssertEntry(FileEntry entry, string name, string path, DateTime date)
        {
            Assert.Equal(name, entry.Name);
            Assert.Equal(path, entry.Path);
            Assert.Equal(25, entry.Size);
            Assert.Equal(10, entry.PackSize);
            Assert.Equal(date, entry.DateTime);
        }

        internal static byte[] Bytes(Action<BinaryWriter> write)
        {
            var stream = new MemoryStream();
            using (var writer = new BinaryWriter(stream)) write(writer);
            return stream.ToArray();
        }

        internal static byte[] Text(string value, int size = 0) { return Encoding.ASCII.GetBytes(value.PadRight(size, '\0')); }

        static void ArcRecord(BinaryWriter w, byte marker, byte version, string name, int size)
        {
            w.Write(marker); w.Write(version); w.Write(Text(name, 13)); w.Write(size);
            w.Write(DosDate); w.Write(DosTime); w.Write((ushort)0x1234); w.Write(25);
            if (size > 0) w.Write(Data);
        }

        internal static byte[] Arc()
        {
            return Bytes(w => {
                ArcRecord(w, 0x1A, 8, "A.TXT", 10);
                ArcRecord(w, 0x1A, 30, "DOCS", 0); // a folder: its records follow up to its own end marker
                ArcRecord(w, 0x1A, 2, "B.TXT", 10);
                w.Write(new byte[] { 0x1A, 0, 0x1A, 0 });
            });
        }

        [Fact]
        public void Arc_ListsFilesAndFolderEntries_OneHourEarlier()
        {
            IPacker packer = List<ArcPacker>("test.arc", Arc(), "ARC");
            Assert.Equal(2, packer.FileEntries.Count);
            AssertEntry(packer.FileEntries[0], "A.TXT", "", Stamp.AddHours(-1));
            AssertEntry(packer.FileEntries[1], "B.TXT", "DOCS", Stamp.AddHours(-1));
        }

        internal static byte[] Pak()
        {
            return Bytes(w => {
                ArcRecord(w, 0x1A, 2, "A.TXT", 10);
                w.Write(new byte[] { 0x1A, 0 });
                w.Write(new byte[] { 0xFE, 2 }); w.Write((ushort)1); w.Write(4); w.Write(Text("DOCS"));
            });
        }

        [Fact]
        public void Pak_NeedsItsExtension_AndTakesThePathFromAnExtendedRecord()
        {
            IPacker packer = List<PakPacker>("test.pak", Pak(), "PAK");
            AssertEntry(Assert.Single(packer.FileEntries), "A.TXT", "DOCS", Stamp.AddHours(-1));
        }

        internal static byte[] Lha(params string[] names)
        {
            return Bytes(w => {
                foreach (string name in names)
                {
                    w.Write((byte)(22 + name.Length)); w.Write((byte)0); w.Write(Text("-lh0-")); w.Write(10); w.Write(25);
                    w.Write(DosStamp); w.Write((byte)0x20); w.Write((byte)0); w.Write((byte)name.Length); w.Write(Text(name));
                    w.Write((ushort)0x1234); w.Write(Data);
                }
                w.Write((byte)0);
            });
        }

        [Fact]
        public void Lha_ListsLevel0Entries()
        {
            IPacker packer = List<LhaPacker>("test.lzh", Lha("a.txt"), "LHA");
            AssertEntry(Assert.Single(packer.FileEntries), "a.txt", "", Stamp);
        }

        [Fact]
        public void Lha_TruncatedArchive_ListsNothing()
        {
            byte[] archive = Lha("a.txt", "b.txt");
            AssertListingFails<LhaPacker>("cut.lzh", archive.Take(archive.Length - 12).ToArray(), "");
        }

        [Fact]
        public void Lha_Level1FolderHeader_EndsInAPathSeparator()
        {
            byte[] archive = Bytes(w => {
                w.Write((byte)27); w.Write((byte)0); w.Write(Text("-lh0-")); w.Write(18); w.Write(25); w.Write(DosStamp);
                w.Write((byte)0x20); w.Write((byte)1); w.Write((byte)5); w.Write(Text("a.txt")); w.Write((ushort)0x1234); w.Write((byte)'U');
                w.Write((ushort)8); w.Write((byte)2); w.Write(Text("docs")); w.Write((byte)0xFF); w.Write((ushort)0);
                w.Write(Data); w.Write((byte)0);
            });
            FileEntry entry = Assert.Single(List<LhaPacker>("docs.lzh", archive, "LHA").FileEntries);
            AssertEntry(entry, "a.txt", "docs" + Path.DirectorySeparatorChar, Stamp);
            Assert.Equal(Path.Combine("docs", "a.txt"), entry.FullPath);
        }

        [Fact]
        public void Lha_Level2Header_ListsNameFolderSizesAndUnixDate()
        {
            int unixStamp = (int)(Stamp.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
            byte[] archive = Bytes(w => {
                w.Write((ushort)51); w.Write(Text("-lh0-")); w.Write(10); w.Write(25); w.Write(unixStamp); w.Write((byte)0x20); w.Write((byte)2);
                w.Write((ushort)0x1234); w.Write((byte)'U'); w.Write((ushort)5); w.Write((byte)0); w.Write((ushort)0xABCD);
                w.Write((ushort)12); w.Write((byte)1); w.Write(Text("notes.txt")); w.Write((ushort)8); w.Write((byte)2); w.Write(Text("docs")); w.Write((byte)0xFF);
                w.Write((ushort)0); w.Write(Data); w.Write((byte)0);
            });
            FileEntry entry = Assert.Single(List<LhaPacker>("level2.lzh", archive, "LHA").FileEntries);
            AssertEntry(entry, "notes.txt", "docs" + Path.DirectorySeparatorChar, Stamp);
        }

        static void ArjHeader(BinaryWriter w, byte[] body)
        {
            w.Write(new byte[] { 0x60, 0xEA }); w.Write((ushort)body.Length); w.Write(body); w.Write(0); w.Write((ushort)0);
        }

        internal static byte[] Arj()
        {
            return Bytes(w => {
                ArjHeader(w, Bytes(b => { b.Write(new byte[] { 30, 3, 1, 0, 0, 0, 2, 0 }); b.Write(new byte[22]); b.Write(Text("TEST.ARJ\0\0")); }));
                ArjHeader(w, Bytes(b => {
                    b.Write(new byte[] { 30, 3, 1, 0, 0, 0, 0, 0 }); b.Write(DosStamp); b.Write(10); b.Write(25); b.Write(0x12345678);
                    b.Write(new byte[6]); b.Write(Text("docs/a.txt\0\0"));
                }));
                w.Write(Data);
                w.Write(new byte[] { 0x60, 0xEA, 0, 0 });
            });
        }

        [Fact]
        public void Arj_ListsFileHeadersAfterTheMainHeader()
        {
            IPacker packer = List<ArjPacker>("test.arj", Arj(), "ARJ");
            AssertEntry(Assert.Single(packer.FileEntries), "a.txt", "docs", Stamp);
        }

        static void ZooEntry(BinaryWriter w, int next)
        {
            w.Write(new byte[] { 0xDC, 0xA7, 0xC4, 0xFD, 2, 0 }); w.Write(next);
        }

        internal static byte[] Zoo()
        {
            return Bytes(w => {
                w.Write(Text("ZOO 2.10 Archive.\x1A", 20)); w.Write(new byte[] { 0xDC, 0xA7, 0xC4, 0xFD }); w.Write(42); w.Write(-42);
                w.Write(new byte[] { 2, 1, 1 }); w.Write(0); w.Write((ushort)0); w.Write((byte)0);
                ZooEntry(w, 124); w.Write(114); w.Write(DosDate); w.Write(DosTime); w.Write((ushort)0x1234); w.Write(25); w.Write(10);
                w.Write(new byte[] { 2, 1, 0, 0 }); w.Write(0); w.Write((ushort)0); w.Write(Text("a.txt", 13)); w.Write((ushort)19);
                w.Write(new byte[] { 127, 0, 0, 0, 4 }); w.Write(Text("docs")); w.Write(new byte[10]);
                w.Write(Data);
                ZooEntry(w, 0); w.Write(new byte[43]);
            });
        }

        [Fact]
        public void Zoo_FollowsTheEntryChain()
        {
            IPacker packer = List<ZooPacker>("test.zoo", Zoo(), "ZOO");
            AssertEntry(Assert.Single(packer.FileEntries), "a.txt", "docs", Stamp);
        }

        static void Rar4Block(BinaryWriter w, byte type, ushort flags, byte[] body)
        {
            w.Write((ushort)0); w.Write(type); w.Write(flags); w.Write((ushort)(7 + body.Length)); w.Write(body);
        }

        internal static byte[] Rar4()
        {
            Func<string, ushort, byte[]> file = (name, flags) => Bytes(b => {
                b.Write((ushort)0); b.Write((byte)0x74); b.Write((ushort)(0x8000 | flags)); b.Write((ushort)(32 + name.Length));
                b.Write(10); b.Write(25); b.Write((byte)2); b.Write(0x12345678); b.Write(DosStamp); b.Write((byte)29); b.Write((byte)0x33);
                b.Write((ushort)name.Length); b.Write(0x20); b.Write(Text(name)); b.Write(Data);
            });
            return Bytes(w => {
                w.Write(Text("Rar!\x1A\x07\0"));
                Rar4Block(w, 0x73, 0, new byte[6]);
                w.Write(file("docs", 0xE0)); w.Write(file("docs\\a.txt", 0));
                Rar4Block(w, 0x7B, 0x4000, new byte[0]);
            });
        }

        [Fact]
        public void Rar4_ListsFileBlocksAndSkipsFolders()
        {
            IPacker packer = List<Rar4Packer>("test.rar", Rar4(), "RAR");
            AssertEntry(Assert.Single(packer.FileEntries), "a.txt", "docs", Stamp);
            Assert.Equal("Normal", packer.FileEntries[0].PackMethod);
        }

        /// <summary>A RAR 5 header: CRC32, size (one byte here), then the body from the type on.</summary>
        static void Rar5Header(BinaryWriter w, params byte[] body)
        {
            w.Write(0); w.Write((byte)body.Length); w.Write(body);
        }

        static readonly byte[] Rar5Signature = Text("Rar!\x1A\x07\x01\0");

        /// <summary>One file, docs/a.txt; an extra record given here goes in the extra areas of the main and file headers.</summary>
        internal static byte[] Rar5(params byte[] extra)
        {
            uint unixTime = (uint)new DateTimeOffset(Stamp, TimeSpan.Zero).ToUnixTimeSeconds();
            return Bytes(w => {
                w.Write(Rar5Signature);
                Rar5Header(w, extra.Length > 0 ? new byte[] { 1, 1, (byte)extra.Length, 0 }.Concat(extra).ToArray() : new byte[] { 1, 0, 0 });
                Rar5Header(w, Bytes(b => {
                    b.Write(new byte[] { 2, (byte)(extra.Length > 0 ? 3 : 2) });
                    if (extra.Length > 0) b.Write((byte)extra.Length);
                    b.Write(new byte[] { 10, 6, 25, 0x20 }); b.Write(unixTime); b.Write(0x12345678);
                    b.Write(new byte[] { 0x80, 0x03, 0, 10 }); b.Write(Text("docs/a.txt")); b.Write(extra);
                }));
                w.Write(Data);
                Rar5Header(w, 5, 0, 0);
            });
        }

        [Fact]
        public void Rar5_ListsFileHeaders()
        {
            IPacker packer = List<Rar5Packer>("test.rar", Rar5(), "RAR");
            AssertEntry(Assert.Single(packer.FileEntries), "a.txt", "docs", DateTime.SpecifyKind(Stamp, DateTimeKind.Utc).ToLocalTime());
            Assert.Equal("Normal", packer.FileEntries[0].PackMethod);
        }

        [Fact]
        public void Rar5_SkipsAnExtraRecordItDoesNotRead()
        {
            // A record that neither header reads (in a file header, service data): size 3 (type and two bytes of data), type 7.
            IPacker packer = List<Rar5Packer>("test.rar", Rar5(3, 7, 0x81, 1), "RAR");
            AssertEntry(Assert.Single(packer.FileEntries), "a.txt", "docs", DateTime.SpecifyKind(Stamp, DateTimeKind.Utc).ToLocalTime());
        }

        internal static byte[] Rar5Encrypted()
        {
            return Bytes(w => { w.Write(Rar5Signature); Rar5Header(w, 4, 0, 0, 0); w.Write(new byte[40]); });
        }

        [Fact]
        public void Rar5_EncryptedHeaders_ListNothingAndReportAPassword()
        {
            AssertListingFails<Rar5Packer>("secret.rar", Rar5Encrypted(), "password");
        }

        [Fact]
        public void NoArchive_GivesNoPacker()
        {
            Assert.Null(List("readme.txt", Text("This is plain text, not an archive.")));
        }

        internal static readonly byte[] Deflatable = Encoding.ASCII.GetBytes(string.Concat(Enumerable.Repeat("FidoNet archive line\r\n", 50)));
        internal static readonly byte[] Plain = Encoding.ASCII.GetBytes("stored as it is");

        static uint Crc32(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1));
            }
            return ~crc;
        }

        /// <summary>
        /// A folder, a deflated and a stored entry. Written here because ZipArchive never stores an entry uncompressed;
        /// the deflated data comes from System.IO.Compression.
        /// </summary>
        internal static byte[] Zip()
        {
            var central = new MemoryStream();
            var c = new BinaryWriter(central);
            return Bytes(w => {
                foreach (var e in new[] { Tuple.Create("docs/", new byte[0], false), Tuple.Create("docs/a.txt", Deflatable, true), Tuple.Create("b.txt", Plain, false) })
                {
                    var packed = new MemoryStream();
                    using (var deflate = new DeflateStream(packed, CompressionMode.Compress)) if (e.Item3) deflate.Write(e.Item2, 0, e.Item2.Length);
                    byte[] data = e.Item3 ? packed.ToArray() : e.Item2;
                    int offset = (int)w.BaseStream.Position;
                    Action<BinaryWriter> fields = x => {
                        x.Write((ushort)20); x.Write((ushort)0); x.Write((ushort)(e.Item3 ? 8 : 0)); x.Write(DosTime); x.Write(DosDate);
                        x.Write(Crc32(e.Item2)); x.Write(data.Length); x.Write(e.Item2.Length); x.Write((ushort)e.Item1.Length); x.Write((ushort)0);
                    };
                    w.Write(0x04034b50); fields(w); w.Write(Text(e.Item1)); w.Write(data);
                    c.Write(0x02014b50); c.Write((ushort)20); fields(c); c.Write(new byte[10]); c.Write(offset); c.Write(Text(e.Item1));
                }
                int start = (int)w.BaseStream.Position;
                w.Write(central.ToArray());
                w.Write(0x06054b50); w.Write(0); w.Write((ushort)3); w.Write((ushort)3); w.Write((int)central.Length); w.Write(start); w.Write((ushort)0);
            });
        }

        [Fact]
        public void Zip_ListsCentralDirectoryWithoutFolders()
        {
            IPacker packer = List<ZipPacker>("test.zip", Zip(), "ZIP");
            Assert.Equal(2, packer.FileEntries.Count);
            FileEntry deflated = packer.FileEntries[0], stored = packer.FileEntries[1];
            Assert.Equal(new object[] { "a.txt", "docs", Deflatable.Length, "Deflated", Stamp },
                         new object[] { deflated.Name, deflated.Path, deflated.Size, deflated.PackMethod, deflated.DateTime });
            Assert.True(deflated.PackSize < deflated.Size);
            Assert.Equal(new object[] { "b.txt", "", Plain.Length, Plain.Length, "Stored" },
                         new object[] { stored.Name, stored.Path, stored.Size, stored.PackSize, stored.PackMethod });
        }

        [Fact]
        public void ZipStorer_ExtractsStoredAndDeflatedEntries()
        {
            using (ZipStorer zip = ZipStorer.Open(Save("test.zip", Zip()), FileAccess.Read))
            {
                List<ZipStorer.ZipFileEntry> dir = zip.ReadCentralDir();
                foreach (var item in new[] { Tuple.Create("docs/a.txt", Deflatable), Tuple.Create("b.txt", Plain) })
                {
                    string target = Path.Combine(Folder, Path.GetFileName(item.Item1));
                    zip.ExtractFile(dir.Find(x => x.FilenameInZip == item.Item1), target);
                    Assert.Equal(item.Item2, File.ReadAllBytes(target));
                }
                zip.Close();
            }
        }

        /// <summary>Keeps the errors the packers log, which is how a failed listing is reported.</summary>
        class RecordingLogger : ILogger
        {
            public readonly List<string> Errors = new List<string>();
            public void Start() { }
            public void Stop() { }
            public void LogTrace(Exception ex, string format, params object[] args) { }
            public void LogDebug(string format, params object[] args) { }
            public void LogInformation(string format, params object[] args) { }
            public void LogWarning(string format, params object[] args) { }
            public void LogError(string format, params object[] args) { Errors.Add(string.Format(format, args)); }
            public void LogError(Exception ex, string format, params object[] args) { Errors.Add(ex.Message); }
        }
    }
}
