/*
 * Tag-value line that can be reset and also exposes Required and CanPassThru flags.
 */
namespace TalveTor.Fts.Common.Interfaces
{
  public interface IKeywordLine : ITagValueLine, IReset {
      bool Required {get;}
      bool CanPassThru {get;}
  }
}
