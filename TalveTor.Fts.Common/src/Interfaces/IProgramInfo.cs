namespace TalveTor.Fts.Common.Interfaces
{
  /// <summary>
  /// Identity of the program that writes packets, stored messages and TIC files.
  /// </summary>
  public interface IProgramInfo {
  }
}
