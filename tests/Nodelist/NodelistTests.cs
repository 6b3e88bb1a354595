using System;
using System.IO;
using System.Linq;
using TalveTor.Fts.Nodelist.Enums;
using TalveTor.Fts.Nodelist.Helpers;
using TalveTor.Fts.Nodelist.Models;
using TalveTor.Logging;
using TalveTor.Logging.Enums;
using TalveTor.Logging.Loggers;
using TalveTor.Tests.FtsCommon;
using Xunit;

namespace TalveTor.Tests.Nodelist
{
    /// <summary>
    /// Nodelist and pointlist import as the viewer's ImportHelper runs it: the newest numbered nodelist, then
    /// NodelistHelper.Load and PointlistHelper.Load, each line parsed by LineItem and written back by ToString.
    /// </summary>
    public class NodelistTests : TempFolder
    {
        internal const string Zone = "Zone,2,Test_Zone,Somewhere,Zone_Coord,-Unpublished-,300,CM";
        internal const string Host = "Host,5020,Test_Net,Moscow,Net_Coord,7-495-000-0000,9600,CM,XA";
        internal const string Hub = "Hub,100,Test_Hub,Moscow,Hub_Sysop,7-495-000-0002,33600,MO,V34,V42b,XX,GUUCP,#09,!17,TAX,X75,ISDN,INO4,ICM,PING";
        internal const string Node = ",52,Test_Node,Moscow,John_Doe,7-495-000-0001,33600,CM,IBN:bbs.example.org:24555,IFC:60177,ITN,"
            + "INA:bbs.example.org,IEM:sysop@example.org,XYZ,U,ENC,MYFLAG";
        internal const string Private = "Pvt,53,Private_Node,Moscow,Jane_Doe,-Unpublished-,9600,IBN,IP:bbs.example.org";

        const string TooFew = ",56,Too_Few,Moscow";
        internal const string Boss = "Boss,2:5020/52", PointOne = ",1,Point_One,Moscow,Jane_Doe,-Unpublished-,9600,MO";

        readonly string logFile;
        readonly ILogger log;

        public NodelistTests()
        {
            logFile = Path.Combine(Folder, "test.log");
            log = new TextFileLogger(logFile, LogLevel.Trace);
            log.Start();
        }

        public override void Dispose() { log.Stop(); base.Dispose(); }

        string LogText() { log.Stop(); return File.ReadAllText(logFile); }

        [Fact]
        public void Load_Nodelist_GivesAddressesKeywordsFieldsAndFlags()
        {
            var helper = new NodelistHelper(log);
            Assert.True(helper.Load(Write("NODELIST.002", ";A Test nodelist -- Day number 002", ";S sample", Zone, Host, Hub, Node, Private,
                "Down,54,Down_Node,Moscow,Old_Sysop,-Unpublished-,300", "Hold,55,Hold_Node,Moscow,Busy_Sysop,-Unpublished-,300,CM", "\x1a")));

            var items = helper.Items;
            Assert.Equal(new[] { "2:2/0", "2:5020/0", "2:5020/100", "2:5020/52", "2:5020/53", "2:5020/54", "2:5020/55" }, items.Select(i => i.Address.ToString()));
            Assert.Equal(new[] { "Zone", "Host", "Hub", "", "Pvt", "Down", "Hold" }, items.Select(i => i.Keyword.ToString()));
            var node = items[3];
            Assert.Equal("Test Node", node.NodeName.Value);
            Assert.Equal("John Doe", node.SysOpName.Value);
            Assert.Equal(33600, node.BaudRate.Value);
            Assert.Equal("7-495-000-0001", node.PhoneNumber.Value);

            var hub = items[2].Flags;
            Assert.Equal(OperatingConditionFlags.MO, hub.OperatingCondition);
            Assert.Equal(ModemFlags.V34, hub.Modem);
            Assert.Equal(CompressionFlags.V42b, hub.Compression);
            Assert.Equal(FileRequestFlags.XX, hub.FileRequest);
            Assert.Equal(GatewayFlags.GUUCP, hub.Gateway);
            Assert.Equal(MailPeriodFlags.Pound_09 | MailPeriodFlags.Bang_17, hub.MailPeriod);
            Assert.Equal(IsdnFlags.X75 | IsdnFlags.ISDN, hub.Isdn);
            Assert.Equal(InternetCapabilityFlags.INO4 | InternetCapabilityFlags.ICM, hub.InternetCapability);
            Assert.Equal(RobotFlags.PING, hub.Robot);
            Assert.Equal(new TimeSpan(0, 0, 0), hub.OnlinePeriod.StartTime.TimeOfDay);
            Assert.Equal(new TimeSpan(23, 0, 0), hub.OnlinePeriod.StopTime.TimeOfDay);

            var flags = node.Flags;
            Assert.Equal("bbs.example.org", flags.IBN_Flags.Single().ServerAddress);
            Assert.Equal(24555, flags.IBN_Flags.Single().Port);
            Assert.Equal("", flags.IFC_Flags.Single().ServerAddress);
            Assert.Equal(60177, flags.IFC_Flags.Single().Port);
            Assert.Equal(23, flags.ITN_Flags.Single().Port);
            Assert.Equal("bbs.example.org", flags.INA_Flag.FieldValue);
            Assert.Equal("sysop@example.org", flags.IEM_Flag.FieldValue);
            Assert.Equal(new[] { "XYZ" }, flags.Unknown);
            Assert.Equal(UserFlags.ENC, flags.User);
            Assert.Equal(new[] { "MYFLAG" }, flags.UserAdditional);
            Assert.Equal("bbs.example.org", items[4].Flags.IP_Flags.Single().ServerAddress);

            // Written back as read: keywords (Host too), the online flag, protocol and email flags.
            Assert.Equal(new[] { Host, Hub, Node, Private },
                items.Skip(1).Take(4).Select(i => i.ToString()));
        }

        [Fact]
        public void KeywordField_PrintsEveryKeywordAsItsNodelistWord()
        {
            var field = new KeywordField();
            foreach (Keyword keyword in Enum.GetValues(typeof(Keyword)))
            {
                Assert.True(field.Parse(keyword == Keyword.Empty ? "" : keyword.ToString()));
                Assert.Equal(keyword == Keyword.Empty ? "" : keyword.ToString(), field.ToString());
            }
        }

        [Fact]
        public void Load_Nodelist_RefusesAndLogsBadLines()
        {
            string[] bad = { TooFew, ",ABC,Bad_Number,Moscow,X,-Unpublished-,300", ",40000,Too_Big,Moscow,X,-Unpublished-,300",
                             ",57,Bad_Baud,Moscow,X,-Unpublished-,fast", "HUB,58,Wrong_Case,Moscow,X,-Unpublished-,300" };
            var helper = new NodelistHelper(log);
            // A node listed under the zone before any host line is in the zone's own net.
            Assert.True(helper.Load(Write("NODELIST.003", new[] { ";A header", "Zone,2,Z,Z,Z,-Unpublished-,300", ",1,Z,Z,Z,-Unpublished-,300", "Host,5020,N,N,N,-Unpublished-,300" }
                .Concat(bad).Concat(new[] { ",59,Good_Node,Moscow,X,-Unpublished-,300" }).ToArray())));

            Assert.Equal(new[] { "2:2/0", "2:2/1", "2:5020/0", "2:5020/59" }, helper.Items.Select(i => i.Address.ToString()));
            Assert.False(helper.Load(Path.Combine(Folder, "NODELIST.999")));
            string text = LogText();
            Assert.All(bad, line => Assert.Contains("<" + line + ">", text));
            Assert.Contains("NODELIST.999", text);
        }

        [Fact]
        public void Load_Pointlist_PutsPointsUnderTheirBoss()
        {
            var helper = new PointlistHelper(log);
            string file = Write("POINTS.TXT", ";S pointlist", ",9,Orphan_Point,Moscow,Nobody,-Unpublished-,300",
                Boss, PointOne, ",x,Bad_Point,Moscow,X,-Unpublished-,300",
                ",2,Point_Two,Moscow,Jim_Beam,-Unpublished-,300,CM,IBN", "Boss,2:5030/7", ",1,Other_Point,Moscow,Ann,-Unpublished-,9600");
            Assert.True(helper.Load(file));

            Assert.Equal(new[] { "2:5020/52", "2:5030/7" }, helper.BossNodes.Select(b => b.Address.ToString()));
            var points = helper.BossNodes[0].Items;
            Assert.Equal(new[] { "2:5020/52.1", "2:5020/52.2" }, points.Select(p => p.Address.ToString()));
            Assert.Equal(new[] { "Point One", "Point Two" }, points.Select(p => p.NodeName.Value));
            Assert.Equal(OperatingConditionFlags.MO, points[0].Flags.OperatingCondition);
            Assert.Single(points[1].Flags.IBN_Flags);
            Assert.Equal("2:5030/7.1", helper.BossNodes[1].Items.Single().Address.ToString());
            Assert.Contains("Entry #5 (" + file + ")", LogText());
        }

        [Fact]
        public void GetMostRecentFileName_PicksTheLatestWrittenNumberedNodelist()
        {
            var helper = new NodelistHelper(log);
            DateTime day = new DateTime(2026, 1, 1);
            string[] names = { "NODELIST.100", "NODELIST.107", "NODELIST.TXT", "NODELIST.1234", "POINTS.200" };
            for (int i = 0; i < names.Length; i++)
                File.SetLastWriteTime(Write(names[i], ";A"), day.AddDays(i * 7));
            // The older nodelist has been read since: reading does not make it the newest.
            File.SetLastAccessTime(Path.Combine(Folder, "NODELIST.100"), DateTime.Now.AddHours(1));

            Assert.Equal(Path.Combine(Folder, "NODELIST.107"), helper.GetMostRecentFileName(Folder, "NODELIST"));
            Assert.Equal(string.Empty, helper.GetMostRecentFileName(Path.Combine(Folder, "none"), "NODELIST"));
        }
    }
}
