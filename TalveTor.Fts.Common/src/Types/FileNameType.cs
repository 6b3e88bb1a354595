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
      TemporaryFile,

      // The names FileHelper and the viewer use for the same kinds.
      PktFile = PackedMsg, Packet = PackedMsg, PacketMessage = PackedMsg,
      MessageFile = StoredMsg, StoredMessage = StoredMsg, Message = StoredMsg,
      PackedMessage = PackedArc, Archive = PackedArc, PacketArchive = PackedArc,
      TickFile = TicFile, Tic = TicFile, FileControl = TicFile,
      NotApplicable = Other, Text = Other,
  }
}
