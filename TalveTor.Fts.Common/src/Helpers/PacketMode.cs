namespace TalveTor.Fts.Common.Helpers
{
  /// <summary>
  /// Lifecycle state of a packet file, from closed through open, appending or creating.
  /// </summary>
  public enum PacketMode {
      Closed,
      Open,
      Append,
      Create,
      // A packet whose header was read: the name the viewer uses for Open.
      Packed = Open
  }
}
