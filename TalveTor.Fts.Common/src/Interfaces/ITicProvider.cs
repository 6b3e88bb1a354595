/*
 * Same shape as the other providers, with NextTicName as the name source, alongside message IDs, a
 * settable registry root and program info.
 */
using TalveTor.Fts.Common.Helpers;
using TalveTor.Fts.Common.Types;

namespace TalveTor.Fts.Common.Interfaces
{
    public interface ITicProvider
    {
        string NextTicName();
        string NextMsgID();
        string RegistryCurrentUserRoot { get; set; }
        IProgramInfo ProgramInfo { get; }
    }
}
