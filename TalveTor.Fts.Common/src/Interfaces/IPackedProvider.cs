/*
 * Contract for supplying packet names and message IDs, along with a settable registry root and
 * program info.
 */
using TalveTor.Fts.Common.Helpers;
using TalveTor.Fts.Common.Types;

namespace TalveTor.Fts.Common.Interfaces
{
  public interface IPackedProvider
  {
      string NextPacketName();
      string NextMsgID();
      string RegistryCurrentUserRoot {get; set;}
      IProgramInfo ProgramInfo {get;}
  }
}
