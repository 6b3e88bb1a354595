/*
 * Same shape as IPackedProvider, with NextMsgName in place of NextPacketName, alongside message
 * IDs, a settable registry root and program info.
 */
using TalveTor.Fts.Common.Helpers;
using TalveTor.Fts.Common.Types;

namespace TalveTor.Fts.Common.Interfaces
{
    public interface IStoredProvider
    {
        string NextMsgName();
        string NextMsgID();
        string RegistryCurrentUserRoot { get; set; }
        IProgramInfo ProgramInfo { get; }
    }
}
