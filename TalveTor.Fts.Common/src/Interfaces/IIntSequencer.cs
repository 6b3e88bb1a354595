/*
 * Contract for a source of int values, each obtained by reading NextValue.
 */
namespace TalveTor.Fts.Common.Interfaces
{
  public interface IIntSequencer
  {
      int NextValue
      {
          get;
      }
  }
}
