namespace TalveTor.Fts.Common.Tics.ControlLines
{
    // The keyword of each TIC line class: the parameterless halves of the partial line classes.
    public partial class AppLine { public AppLine() : base("App", 255, false, true) { } }
    public partial class AreaDescLine { public AreaDescLine() : base("Areadesc", 255, false, true) { } }
    public partial class AreaLine { public AreaLine() : base("Area", 255, true, true) { } }
    public partial class AuthorLine { public AuthorLine() : base("Author", 255, false, true) { } }
    public partial class CrcLine { public CrcLine() : base("Crc", 255, true, true) { } }
    public partial class CreatedLine { public CreatedLine() : base("Created", 255, false, true) { } }
    public partial class DateLine { public DateLine() : base("Date", 255, false, true) { } }
    public partial class DescLine { public DescLine() : base("Desc", 255, false, true) { } }
    public partial class FileLine { public FileLine() : base("File", 255, true, true) { } }
    public partial class FromLine { public FromLine() : base("From", 255, true, false) { } }
    public partial class FullNameLine { public FullNameLine() : base("Fullname", 255, false, true) { } }
    public partial class LDescLine { public LDescLine() : base("LDesc", 255, false, true) { } }
    public partial class LfileLine { public LfileLine() : base("Lfile", 255, false, true) { } }
    public partial class MagicLine { public MagicLine() : base("Magic", 255, false, true) { } }
    public partial class OriginLine { public OriginLine() : base("Origin", 255, true, true) { } }
    public partial class PathLine { public PathLine() : base("Path", 255, true, true) { } }
    public partial class PgpLine { public PgpLine() : base("Pgp", 255, false, true) { } }
    public partial class PwLine { public PwLine() : base("Pw", 255, false, false) { } }
    public partial class ReceiptRequestLine { public ReceiptRequestLine() : base("RecReq", 255, false, true) { } }
    public partial class ReleaseLine { public ReleaseLine() : base("Release", 255, false, true) { } }
    public partial class ReplacesLine { public ReplacesLine() : base("Replaces", 255, false, true) { } }
    public partial class SeenbyLine { public SeenbyLine() : base("Seenby", 255, true, true) { } }
    public partial class SizeLine { public SizeLine() : base("Size", 255, false, true) { } }
    public partial class SourceLine { public SourceLine() : base("Source", 255, false, true) { } }
    public partial class ToLine { public ToLine() : base("To", 255, false, false) { } }
    public partial class ViaLine { public ViaLine() : base("Via", 255, false, true) { } }
}
