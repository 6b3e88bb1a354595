using System;
using System.IO;
using System.Linq;
using TalveTor.Fts.Common.Helpers;
using TalveTor.Fts.Common.Messages;
using TalveTor.Fts.Common.Types;
using Xunit;

namespace TalveTor.Tests.FtsCommon
{
    /// <summary>
    /// Stored messages ("n.$MO": FTS-0001 190-byte header, then the text) read through StoredMessageHelper.
    /// </summary>
    public class StoredMessageTests : TempFolder
    {
        internal static byte[] Stored(string from, string subject, ushort timesRead, ushort replyTo, string body)
        {
            var ms = new MemoryStream();
            using (var w = new BinaryWriter(ms))
            {
                Text(w, from, 36); Text(w, "Sysop", 36); Text(w, subject, 72); Text(w, "05 Mar 24  13:45:10", 20);
                // timesRead, destNode, origNode, cost, origNet, destNet, destZone, origZone, destPoint, origPoint,
                // replyTo, attribute, nextReply
                foreach (var v in new ushort[] { timesRead, 1, 52, 15, 5020, 5030, 2, 2, 0, 4, replyTo, 0x0101, 9 }) w.Write(v);
                Text(w, body);
            }
            return ms.ToArray();
        }

        [Fact]
        public void LoadMessages_ReadsNumberedFilesInOrderAndMarksShortOneCorrupt()
        {
            Save("10.$MO", Stored("Second Author", "Second", 0, 2, "Reply text\r"));
            Save("2.$MO", Stored("First Author", "First", 3, 0, "\u0001MSGID: 2:5020/52.4 abcd\r\u0001TOPT 6\rLine one\r\n\rLine three\r"));
            Save("3.$MO", new byte[100]);
            Save("notes.$MO", new byte[200]);
            var helper = new StoredMessageHelper(TestLog.Create(), new StoredProvider(new ProgramInfo()));

            helper.LoadMessages(Folder, true);

            Assert.Equal(new[] { "2.$MO", "3.$MO", "10.$MO" }, helper.Messages.Select(m => m.JustFileName));
            var first = helper.Messages[0];
            Assert.False(first.ReadDetails.IsCorrupt);
            Assert.Equal("First Author", first.FmName);
            Assert.Equal("Sysop", first.ToName);
            Assert.Equal("First", first.Subject);
            Assert.Equal(new DateTime(2024, 3, 5, 13, 45, 10), first.DateTime);
            Assert.Equal(3, first.TimesRead);
            Assert.Equal(15, first.Cost);
            Assert.Equal(9, first.NextReply);
            Assert.Equal(MessageAttribute.Private | MessageAttribute.Local, first.Attribute);
            Assert.Equal("2:5020/52.4", first.OriginAddress.ToString());
            Assert.Equal("2:5030/1.6", first.DestinationAddress.ToString());
            Assert.Equal(new[] { "Line one", "", "Line three" }, first.LinesLessCtlA);
            Assert.Equal(2, helper.Messages[2].ReplyTo);
            // Cleared, a message keeps none of its addresses.
            first.Clear();
            Assert.True(first.OriginAddress.IsEmpty && first.DestinationAddress.IsEmpty);
            Assert.Equal(new[] { "Reply text" }, helper.Messages[2].Lines);

            var shortOne = helper.Messages[1];
            Assert.True(shortOne.ReadDetails.IsCorrupt);
            Assert.Contains("Too short", shortOne.ReadDetails.StatusMessage);
        }
    }
}
