/*
 * Builds a sender control line from raw text by running the parameterless constructor, then Parse.
 */
using TalveTor.Fts.Common.Helpers;
using TalveTor.Fts.Common.Types;


namespace TalveTor.Fts.Common.Messages.ControlLines
{
  public partial class SenderLine : ControlLine
  {
    public SenderLine(string value)
      : this()
    {
      Parse(value);
    }
  }
}
