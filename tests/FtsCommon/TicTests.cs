using System;
using System.Linq;
using TalveTor.Fts.Common.Helpers;
using TalveTor.Fts.Common.Types;
using Xunit;

namespace TalveTor.Tests.FtsCommon
{
    /// <summary>
    /// TIC files read through TicDataHelper and the keyword line classes.
    /// </summary>
    public class TicTests : TempFolder
    {
        /// <summary>
        /// LDesc appears in two cases, and an unknown key and a blank line sit before Path. Dates
        /// are Unix seconds: 1700000000 is 2023-11-14 22:13:20 UTC, and Release is an hour later.
        /// </summary>
        internal const string AllKeywords = "Area TESTAREA\r\nAreadesc Test file area\r\nOrigin 2:5020/52\r\nFrom 2:5020/52\r\nTo Sysop, 2:5020/1\r\n" +
            "File TEST.ZIP\r\nLfile Test-File.zip\r\nFullname Test File.zip\r\nSize 123\r\nDate 1700000000\r\nDesc Test file\r\n" +
            "LDesc Long one\r\nldesc Long two\r\nCreated by TestTic 1.0\r\nMagic TEST\r\nReplaces TEST*.ZIP\r\nCrc 1A2B3C4D\r\n" +
            "Release 1700003600\r\nAuthor Jane Doe\r\nSource 2:5020/7\r\nApp TestApp some info\r\nVia 2:5020/52 TestTic 1.0\r\n" +
            "Pgp none\r\nRecReq 2:5020/9\r\nUnknownkey something\r\n\r\nPath 2:5020/52 1700000000\r\nSeenby 2:5020/1\r\nPw SECRET\r\n";

        TicDataHelper Helper() { return new TicDataHelper(TestLog.Create(), new TicProvider(new ProgramInfo())); }

        [Fact]
        public void LoadTic_EveryKeywordAndAnUnknownOne()
        {
            var tic = Helper().LoadTic(Save("test.tic", Cp437.GetBytes(AllKeywords)));

            Assert.False(tic.ReadDetails.IsCorrupt, tic.ReadDetails.StatusMessage);
            // Validate reports no problems for a full set of keywords.
            Assert.Empty(tic.Validate());
            Assert.Equal("TESTAREA", tic.Area.Text);
            Assert.Equal("Test file area", tic.AreaDesc.Text);
            Assert.Equal("2:5020/52", tic.Origin.Address.ToString());
            Assert.Equal("2:5020/52", tic.From.Address.ToString());
            Assert.Equal("Sysop", tic.To.UserName);
            Assert.Equal("2:5020/1", tic.To.Address.ToString());
            Assert.Equal("TEST.ZIP", tic.File.Text);
            Assert.Equal("Test-File.zip", tic.Lfile.Text);
            Assert.Equal("Test File.zip", tic.FullName.Text);
            Assert.Equal(123, tic.Size.Value);
            Assert.Equal(new DateTime(2023, 11, 14, 22, 13, 20, DateTimeKind.Utc), tic.Date.Value);
            Assert.Equal("Test file", tic.Desc.Text);
            Assert.Equal(new[] { "Long one", "Long two" }, tic.LDescLines.Select(l => l.Text));
            // Only the end is checked, so whether Text keeps the word "by" is left open.
            Assert.EndsWith("TestTic 1.0", tic.Created.Text);
            Assert.Equal("TEST", tic.Magic.Text);
            Assert.Equal("TEST*.ZIP", tic.Replaces.Text);
            Assert.Equal(0x1A2B3C4Du, tic.Crc.Value);
            Assert.Equal(new DateTime(2023, 11, 14, 23, 13, 20, DateTimeKind.Utc), tic.Release.Value);
            Assert.Equal("Jane Doe", tic.Author.Text);
            Assert.Equal("2:5020/7", tic.Source.Text);
            Assert.Equal("TestApp", tic.AppLines.Single().Application);
            Assert.Equal("some info", tic.AppLines.Single().Information);
            Assert.Equal("2:5020/52", tic.ViaLines.Single().Address.ToString());
            Assert.Equal("TestTic 1.0", tic.ViaLines.Single().Information);
            Assert.Equal("none", tic.Pgp.Text);
            Assert.Equal("2:5020/9", tic.ReceiptRequest.Text);
            Assert.Equal("2:5020/52", tic.PathLines.Single().Address.ToString());
            Assert.Equal(new DateTime(2023, 11, 14, 22, 13, 20, DateTimeKind.Utc), tic.PathLines.Single().Date);
            Assert.Equal("2:5020/1", tic.SeenbyLines.Single().Value.ToString());
            Assert.Equal("SECRET", tic.Pw.Text);
            // An unknown line is kept whole, keyword and all.
            Assert.Equal(new[] { "Unknownkey something" }, tic.UnknownLines);
            // ToString writes lines back in read order with CRLF.
            Assert.StartsWith("Area TESTAREA\r\nAreadesc Test file area\r\n", tic.ToString());
        }

        [Fact]
        public void LoadTic_PathLineWithATextualDate()
        {
            var tic = Helper().LoadTic(Save("text.tic", Cp437.GetBytes("Area TESTAREA\r\nFile TEST.ZIP\r\nPath 2:5020/52 Sat, 18 Nov 2023 10:00:00 GMT\r\n")));

            Assert.False(tic.ReadDetails.IsCorrupt, tic.ReadDetails.StatusMessage);
            // DateTime equality ignores Kind, so the parsed date is brought to UTC to match the
            // expected time.
            Assert.Equal(new DateTime(2023, 11, 18, 10, 0, 0), tic.PathLines.Single().Date.ToUniversalTime());
        }

        [Fact]
        public void LoadTic_BadLineMarksItCorrupt()
        {
            var tic = Helper().LoadTic(Save("bad.tic", Cp437.GetBytes("Area TESTAREA\r\nSize many\r\nFile TEST.ZIP\r\n")));

            Assert.True(tic.ReadDetails.IsCorrupt);
            // The status message quotes the offending line.
            Assert.Contains("Size many", tic.ReadDetails.StatusMessage);
            // File comes after the bad Size line, so reading stops there.
            Assert.Null(tic.File);
        }
    }
}
