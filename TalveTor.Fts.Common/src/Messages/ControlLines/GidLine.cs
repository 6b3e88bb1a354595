using TalveTor.Fts.Common.Types;


namespace TalveTor.Fts.Common.Messages.ControlLines
{
  /// <summary>
  /// Although obsolete, GID control lines are still found in many messages.
  /// FTS-0009 GID interface standard
  /// http://www.ftsc.org/docs/fts-0009.002
  /// </summary>
  public partial class GidLine : ControlLine
  {
    /// <summary>
    /// Builds the line by parsing its raw text, for GID lines still found in received messages.
    /// </summary>
    public GidLine(string value)
      : this()
    {
      Parse(value);
    }
  }
}
