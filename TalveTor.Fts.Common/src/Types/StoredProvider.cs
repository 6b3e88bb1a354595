using TalveTor.Fts.Common.Interfaces;
using TalveTor.Fts.Common.Sequencers;

namespace TalveTor.Fts.Common.Types
{
    /// <summary>
    /// Basic Provider which is stored in the registry or a config file.
    /// </summary>
    public class StoredProvider : IStoredProvider
    {
        /// <summary>
        /// Messages sequence generator (for File name and ID in previous FPN systems).
        /// </summary>
        private IIntSequencer m_SequenceGen;
        
        /// <summary>
        /// Root of current user registry information.
        /// </summary>
        public string RegistryCurrentUserRoot { get; set; }

        /// <summary>
        /// Provider information
        /// </summary>
        public IProgramInfo ProgramInfo { get; private set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="programInfo">Custom Program information.</param>
        public StoredProvider(IProgramInfo programInfo)
        {
            // The sequencer stays null until Initialize runs, so NextMsgID must not be called
            // before then.
            m_SequenceGen = null;
            ProgramInfo = programInfo;
            RegistryCurrentUserRoot = @"SOFTWARE\TALVETOR\Fts\";
        }

        /// <summary>
        /// Initializes the Stored Provider.
        /// </summary>
        public void Initialize()
        {
            // The counter lives under HKEY_CURRENT_USER at RegistryCurrentUserRoot plus
            // "FtsIntSequencer". Change RegistryCurrentUserRoot before calling Initialize, because
            // later changes are not picked up.
            m_SequenceGen = new RegistryIntSequencer(RegistryCurrentUserRoot + "FtsIntSequencer",
                                                     "FileSequenceLastID",
                                                     "Value");
            return;
        }

        /// <summary>
        /// Gets next message name.
        /// </summary>
        /// <returns>Message name text.</returns>
        public string NextMsgName()
        {
            return "NA";
        }

        /// <summary>
        /// Gets next message ID.
        /// </summary>
        /// <returns>Message ID text.</returns>
        public string NextMsgID()
        {
            // Zero-padded to at least five digits, so 42 becomes "00042". Values above 99999 come
            // out longer than five characters.
            return m_SequenceGen.NextValue.ToString("d5");
        }
    }
}
