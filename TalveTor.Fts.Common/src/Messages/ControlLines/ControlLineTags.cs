namespace TalveTor.Fts.Common.Messages.ControlLines
{
    // The tag of each line class: the parameterless halves of the partial line classes.
    public partial class AreaLine { public AreaLine() : base("AREA", 80, false, true, false) { } }
    public partial class CharsetLine { public CharsetLine() : base("CHARSET") { } }
    public partial class ChrsLine { public ChrsLine() : base("CHRS") { } }
    public partial class CodePageLine { public CodePageLine() : base("CODEPAGE") { } }
    public partial class DomainLine { public DomainLine() : base("DOMAIN") { } }
    public partial class EidLine { public EidLine() : base("EID") { } }
    public partial class EotLine { public EotLine() : base("EOT") { } }
    public partial class ErrorsToLine { public ErrorsToLine() : base("ERRORSTO") { } }
    public partial class FlagsLine { public FlagsLine() : base("FLAGS", false) { } }
    public partial class FmPtLine { public FmPtLine() : base("FMPT", false) { } }
    public partial class GateLine { public GateLine() : base("GATE") { } }
    public partial class GatewayLine { public GatewayLine() : base("GATEWAY") { } }
    public partial class GidLine { public GidLine() : base("GID") { } }
    public partial class GifLine { public GifLine() : base("GIF") { } }
    public partial class GmdLine { public GmdLine() : base("GMD") { } }
    public partial class GpthLine { public GpthLine() : base("GPTH") { } }
    public partial class IntlLine { public IntlLine() : base("INTL", false) { } }
    public partial class JesusLine { public JesusLine() : base("JESUS") { } }
    public partial class MessageIdLine { public MessageIdLine() : base("MSGID", false) { } }
    public partial class MoodLine { public MoodLine() : base("MOOD") { } }
    // "^AMSGID: addr serial": the form without the colon is MessageIdLine's, so each tag segment stays unique.
    public partial class MsgidLine { public MsgidLine() : base("MSGID") { } }
    public partial class NewsgroupsLine { public NewsgroupsLine() : base("NEWSGROUPS") { } }
    public partial class NoteLine { public NoteLine() : base("NOTE") { } }
    public partial class NpthLine { public NpthLine() : base("NPTH") { } }
    public partial class OriginLine { public OriginLine() : base(" * Origin", 80, false, true, true) { } }
    public partial class PathLine { public PathLine() : base("PATH") { } }
    public partial class PidLine { public PidLine() : base("PID") { } }
    public partial class RealNameLine { public RealNameLine() : base("REALNAME") { } }
    public partial class RegeedLine { public RegeedLine() : base("REGEED") { } }
    public partial class ReplyAddrLine { public ReplyAddrLine() : base("REPLYADDR") { } }
    public partial class ReplyLine { public ReplyLine() : base("REPLY") { } }
    public partial class ReplyToLine { public ReplyToLine() : base("REPLYTO") { } }
    public partial class RfcPathLine { public RfcPathLine() : base("RFCPATH") { } }
    public partial class SeenByLine { public SeenByLine() : base("SEEN-BY", 80, false, true, true) { } }
    public partial class SenderLine { public SenderLine() : base("SENDER") { } }
    public partial class SotLine { public SotLine() : base("SOT") { } }
    public partial class SplitLine { public SplitLine() : base("SPLIT") { } }
    public partial class SpthLine { public SpthLine() : base("SPTH") { } }
    public partial class TagIdLine { public TagIdLine() : base("TAGID") { } }
    public partial class TearLine { public TearLine() : base("---", 80, false, false, true) { } }
    public partial class TidLine { public TidLine() : base("TID") { } }
    public partial class ToLine { public ToLine() : base("TO") { } }
    public partial class ToPtLine { public ToPtLine() : base("TOPT", false) { } }
    public partial class TzutcLine { public TzutcLine() : base("TZUTC") { } }
    public partial class ViaLine { public ViaLine() : base("Via", false) { } }
    public partial class XFtnToLine { public XFtnToLine() : base("XFTNTO") { } }
}
