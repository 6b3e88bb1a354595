/*
 * Contract for one tagged text line that can be reset: TagMatches tests a tag, Parse reads text,
 * ParsedOk or ParsedException reports the outcome, and ToString renders it with or without a CR.
 */
using System;

namespace TalveTor.Fts.Common.Interfaces
{
  public interface ITagValueLine : IReset {
          bool TagMatches(string value);
      void Parse(string value);
      string ToString(bool includeCR);
      ITagValueLine CreateNew(string value);
      void Apply();
      int MaxTextLength {get;}
      string Text {get;}
      string TagSegment {get;}
      bool IsEmpty {get;}
      bool ParsedOk {get;}
      Exception ParsedException {get;}
  }
}
