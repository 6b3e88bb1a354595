namespace TalveTor.Fts.Common.Interfaces
{
  /// <summary>
  /// A tag/value line of a message body: a kludge, AREA, SEEN-BY, PATH, tear or origin line.
  /// </summary>
  public interface IControlLine : ITagValueLine, IReset {
  }
}
