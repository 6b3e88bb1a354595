using System;
using System.IO;
using System.Linq;
using System.Text;
using TalveTor.Fts.Common.Helpers;
using TalveTor.Fts.Common.Messages;
using TalveTor.Fts.Common.Types;
using Xunit;

namespace TalveTor.Tests.FtsCommon
{
    /// <summary>
    /// Packets (FTS-0001 type 2, FSC-0039/0048 type 2+, FSC-0045 type 2.2) read through PackedMessageHelper.
    /// </summary>
    public class PacketTests : TempFolder
    {
        const string Privet = "\u041f\u0440\u0438\u0432\u0435\u0442";
        // The body bytes of the echomail's first text line are CP866, as its CHRS kludge says.
        static readonly string Echo = "AREA:TEST.ECHO\r\u0001MSGID: 2:5020/52 1a2b3c4d\r\u0001PID: TestPid 1.0\r\u0001CHRS: CP866 2\r" +
            Cp437.GetString(Encoding.GetEncoding(866).GetBytes(Privet)) + "\rHello echo\r--- TestTear\r * Origin: Test Origin (2:5020/52)\rSEEN-BY: 5020/1 52\rSEEN-BY: 5030/7\r\u0001PATH: 5020/52\r";
        const string Net = "\u0001INTL 2:5020/1 2:5020/52\r\u0001FMPT 3\r\u0001TOPT 7\r\u0001MSGID: 2:5020/52.3 deadbeef\rHello netmail\r";

        internal static void Header(BinaryWriter w, string type)
        {
            // 2:5020/52 -> 2:5020/1, 2024-03-05 13:45:10 (month 2 is March), password "PW".
            w.Write((ushort)52); w.Write((ushort)1);
            if (type == "Type22")
            {
                w.Write((ushort)0); w.Write((ushort)0); w.Write(new byte[8]); w.Write((ushort)2); w.Write((ushort)2);
            }
            else
            {
                foreach (var v in new ushort[] { 2024, 2, 5, 13, 45, 10, 9600, 2 }) w.Write(v);
            }
            w.Write((ushort)5020); w.Write((ushort)5020); w.Write((byte)0xFE); w.Write((byte)1);
            Text(w, "PW", 8);
            w.Write((ushort)2); w.Write((ushort)2);
            if (type == "Type22") { Text(w, "fidonet", 8); Text(w, "fidonet", 8); w.Write(new byte[4]); }
            else if (type == "Type2+") { foreach (var v in new ushort[] { 0, 0x0100, 0, 1, 2, 2, 0, 0 }) w.Write(v); w.Write(0); }
            else w.Write(new byte[20]);
        }

        internal static void Message(BinaryWriter w, ushort origNode, ushort destNode, ushort attr, string to, string from, string subject, string body)
        {
            foreach (var v in new ushort[] { 2, origNode, destNode, 5020, 5020, attr, 0 }) w.Write(v);
            Text(w, "05 Mar 24  13:45:10", 20);
            Text(w, to); Text(w, from); Text(w, subject); Text(w, body);
        }

        string Packet(string type)
        {
            return Save(type.Replace("+", "p") + ".$$$", PacketBytes(type));
        }

        /// <summary>A packet of the given header type with an echomail and a netmail message.</summary>
        internal static byte[] PacketBytes(string type)
        {
            var ms = new MemoryStream();
            using (var w = new BinaryWriter(ms))
            {
                Header(w, type);
                Message(w, 52, 1, 0, "All", "Echo Author", "Echo subject", Echo);
                Message(w, 52, 1, (ushort)MessageAttribute.Private, "Sysop", "Net Author", "Net subject", Net);
                w.Write((ushort)0);
            }
            return ms.ToArray();
        }

        [Theory]
        [InlineData("Type2")]
        [InlineData("Type2+")]
        [InlineData("Type22")]
        public void Open_EachHeaderType_ReadsHeaderAndEchoAndNetmail(string type)
        {
            using (var helper = new PackedMessageHelper(TestLog.Create(), new PackedProvider(new ProgramInfo())))
            {
                Assert.True(helper.Open(Packet(type)));
                Assert.Equal(PacketMode.Packed, helper.Mode);
                Assert.Equal(type, helper.Header.HeaderName);
                Assert.Equal("2:5020/52", helper.Header.OrigAddress.ToString(FtsAddressFormat.ZoneNetNode));
                Assert.Equal("2:5020/1", helper.Header.DestAddress.ToString(FtsAddressFormat.ZoneNetNode));
                Assert.Equal("PW", helper.Header.Password);
                // A 2.2 header's domain is printed after an '@', as the address's Parse reads it back.
                string orig = helper.Header.OrigAddress.ToString();
                Assert.Equal(type == "Type22" ? "2:5020/52@fidonet" : "2:5020/52", orig);
                Assert.Equal(orig, new FtsAddress(orig).ToString());
                // The DNS form of the distributed nodelist, and back.
                string dns = helper.Header.OrigAddress.ToString(FtsAddressFormat.DNSDistributedNodelist);
                Assert.Equal("f52.n5020.z2.fidonet", dns);
                Assert.Equal("2:5020/52@fidonet", new FtsAddress(dns).ToString());
                Assert.Equal(type == "Type22" ? new DateTime(1900, 1, 1) : new DateTime(2024, 3, 5, 13, 45, 10), helper.Header.DateTime);

                helper.LoadMessages(true);
                Assert.Equal(2, helper.Messages.Count);

                var echo = helper.Messages[0];
                Assert.False(echo.ReadDetails.IsCorrupt);
                Assert.Equal("TEST.ECHO", echo.ReadDetails.AreaName);
                Assert.Equal("Echo Author", echo.FmName);
                Assert.Equal("All", echo.ToName);
                Assert.Equal("Echo subject", echo.Subject);
                Assert.Equal(new DateTime(2024, 3, 5, 13, 45, 10), echo.DateTime);
                Assert.Equal("2:5020/52", echo.OriginAddress.ToString());
                Assert.Equal("2:5020/1", echo.DestinationAddress.ToString());
                Assert.Equal(new[] { Privet, "Hello echo" }, echo.ApplyCharSet(echo.LinesLessCtlA).Take(2));
                Assert.Equal(new[] { "Hello echo", "--- TestTear", " * Origin: Test Origin (2:5020/52)", "SEEN-BY: 5020/1 52", "SEEN-BY: 5030/7" },
                    echo.LinesLessCtlA.Skip(1));
                var lines = echo.ControlLineProcessor;
                Assert.Equal("TEST.ECHO", lines.AreaLine.Text);
                Assert.Equal("TestTear", lines.TearLine.Text);
                Assert.Equal("Test Origin", lines.OriginLine.Message);
                Assert.Equal("2:5020/52", lines.OriginLine.FromAddress.ToString());
                Assert.Equal("CP866", lines.ChrsLine.Identifier);
                Assert.Equal(2, lines.ChrsLine.Level);
                Assert.Equal("2:5020/52", lines.MsgidLine.OriginAddress);
                Assert.Equal(0x1a2b3c4d, lines.MsgidLine.SerialNumber);
                Assert.Equal(new[] { "\u0001PID: TestPid 1.0", "\u0001PATH: 5020/52" },
                    lines.CtlALines.Select(l => l.ToString(false)));
                Assert.Equal(new[] { "5020/1", "5020/52", "5030/7" }, lines.SeenByAddresses.Addresses.Select(a => a.ToString(FtsAddressFormat.NetNode)));
                Assert.Equal(new[] { "5020/52" }, lines.PathAddresses.Addresses.Select(a => a.ToString(FtsAddressFormat.NetNode)));

                // Netmail: INTL, FMPT and TOPT override the addresses of the message header.
                var net = helper.Messages[1];
                Assert.Equal(MessageAttribute.Private, net.Attribute);
                Assert.Equal("Net Author", net.FmName);
                Assert.Equal("Net subject", net.Subject);
                Assert.Equal("2:5020/52.3", net.OriginAddress.ToString());
                Assert.Equal("2:5020/1.7", net.DestinationAddress.ToString());
                Assert.Null(net.ControlLineProcessor.AreaLine);
                Assert.Equal(new[] { "Hello netmail" }, net.LinesLessCtlA);
                Assert.Empty(net.ControlLineProcessor.SeenByAddresses.Addresses);
            }
        }

        [Fact]
        public void Extract_KeepsThePathLinesInTheirOrder()
        {
            var message = new PackedMessage();
            message.Lines.AddRange(new[] { "AREA:TEST.ECHO", "Hello", "SEEN-BY: 5020/1", "\u0001PATH: 5020/52 1", "\u0001PATH: 5030/7" });
            message.ControlLineProcessor.Extract(false);
            Assert.Equal(new[] { "5020/52", "5020/1", "5030/7" },
                message.ControlLineProcessor.PathAddresses.Addresses.Select(a => a.ToString(FtsAddressFormat.NetNode)));
        }

        [Fact]
        public void LoadMessages_PacketCutInsideTheLastText_MarksThatMessageCorrupt()
        {
            byte[] bytes = PacketBytes("Type2");
            using (var helper = new PackedMessageHelper(TestLog.Create(), new PackedProvider(new ProgramInfo())))
            {
                Assert.True(helper.Open(Save("cut.$$$", bytes.Take(bytes.Length - 5).ToArray())));
                helper.LoadMessages(false);
                Assert.Equal(new[] { false, true }, helper.Messages.Select(m => m.ReadDetails.IsCorrupt));
            }
        }
    }
}
