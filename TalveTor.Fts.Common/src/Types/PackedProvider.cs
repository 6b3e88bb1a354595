/*
 * Produces packet file names and message IDs from two RegistryIntSequencer counters under
 * RegistryCurrentUserRoot plus \Tosser. Initialize must run before NextPacketName or NextMsgID,
 * because both sequencers stay null until then, and any change to the root has to come before it.
 */
using System;
using TalveTor.Fts.Common.Interfaces;
using TalveTor.Fts.Common.Sequencers;

namespace TalveTor.Fts.Common.Types
{
    public class PackedProvider : IPackedProvider
    {
        private IIntSequencer _msgIDSequencer;
        private IIntSequencer _packetSequencer;

        public PackedProvider(IProgramInfo programInfo)
        {
            _msgIDSequencer = null;
            _packetSequencer = null;
            ProgramInfo = programInfo;
            RegistryCurrentUserRoot = @"Software\TalveTor\Fts";
        }

        public void Initialize()
        {
            _msgIDSequencer = new RegistryIntSequencer(RegistryCurrentUserRoot + @"\Tosser", "NetMailCount", "9");
            _packetSequencer = new RegistryIntSequencer(RegistryCurrentUserRoot + @"\Tosser", "PacketCount", "9");
        }

        public String NextPacketName()
        {
            // The next value is formatted to at least nine digits; for example, 42 gives
            // 000000042.pkt.
            return (_packetSequencer.NextValue.ToString("000000000")) + ".pkt";
        }

        public String NextMsgID()
        {
            return _msgIDSequencer.NextValue.ToString("000000000");
        }

        public string RegistryCurrentUserRoot { get; set; }

        public IProgramInfo ProgramInfo { get; private set; }
    }
}
