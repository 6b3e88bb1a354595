/*
 * Builds an area keyword line from raw text by running the parameterless constructor, then Parse.
 */
using TalveTor.Fts.Common.Helpers;
using TalveTor.Fts.Common.Messages.ControlLines;


namespace TalveTor.Fts.Common.Tics.ControlLines
{
  public partial class AreaLine : KeywordLine
  {
    public AreaLine(string value)
      : this()
    {
      Parse(value);
    }
  }
}
