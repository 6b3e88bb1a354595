/*
 * Single-method contract for returning an object to its starting state through Reset.
 */
namespace TalveTor.Fts.Common.Interfaces
{
  public interface IReset
  {
      void Reset();
  }
}
