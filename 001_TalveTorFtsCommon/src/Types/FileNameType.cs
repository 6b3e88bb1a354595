namespace TalveTor.Fts.Common.Types
{
  /// <summary>
  /// Kinds of file names the providers generate, with Other for anything unrecognised.
  /// </summary>
  public enum FileNameType {
      PackedMsg,
      StoredMsg,
      PackedArc,
      TicFile,
      Other,
  }
}
