/*
 * Builds a split control line from raw text, constructing first, then parsing.
 */
using TalveTor.Fts.Common.Types;


namespace TalveTor.Fts.Common.Messages.ControlLines
{
  public partial class SplitLine : ControlLine
  {
    public SplitLine(string value)
      : this()
    {
      Parse(value);
    }
  }
}
