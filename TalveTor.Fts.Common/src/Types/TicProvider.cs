using TalveTor.Fts.Common.Consts;
using TalveTor.Fts.Common.Interfaces;
using TalveTor.Fts.Common.Messages;
using TalveTor.Fts.Common.Messages.ControlLines;
using TalveTor.Fts.Common.Sequencers;

namespace TalveTor.Fts.Common.Types
{
    /// <summary>
    /// Поставщик данных формата TIC.
    /// </summary>
    public class TicProvider : ITicProvider
    {
        private IIntSequencer m_MsgIdSequencer;
        private string m_RegistryCurrentUserRoot;
        private IProgramInfo m_ProgramInfo;

        /// <summary>
        /// Конструктор
        /// </summary>
        public TicProvider(IProgramInfo programInfo)
        {
            // NextMsgID can only be used after Initialize has created the sequencer; before that
            // it fails on null.
            m_MsgIdSequencer = null;
            this.ProgramInfo = programInfo;
            // The root can be changed through the property until Initialize, which reads it once
            // to build the key path.
            this.RegistryCurrentUserRoot = @"Software\Fido Software, Inc.";
        }

        /// <summary>
        /// Инициализация ITicProvider
        /// </summary>
        public void Initialize()
        {
            // The counter lives under the current-user registry root, so each user gets a separate
            // id sequence.
            m_MsgIdSequencer = new RegistryIntSequencer(RegistryCurrentUserRoot + @"\FGDelivery", "FGMsgId", "MsgIdSequencer");
        }

        /// <summary>
        /// Вычислить имя файла пакета TIC.
        /// </summary>
        public string NextTicName()
        {
            // The name is fixed, so each new TIC file has the same name as the last one.
            return "TalveTor.tic";
        }

        /// <summary>
        /// MsgID
        /// </summary>
        public string NextMsgID()
        {
            // The value is formatted as 8 lower-case hex digits padded with zeros; e.g. 255 gives
            // "000000ff".
            return m_MsgIdSequencer.NextValue.ToString("x08");
        }

        /// <summary>
        /// Получить или присвоить "корневую" выбранного ключа реестра для работы программы.
        /// </summary>
        public string RegistryCurrentUserRoot
        {
            get { return m_RegistryCurrentUserRoot; }
            set { m_RegistryCurrentUserRoot = value; }
        }

        /// <summary>
        /// Информация о программе.
        /// </summary>
        public IProgramInfo ProgramInfo
        {
            get { return m_ProgramInfo; }
            private set { m_ProgramInfo = value; }
        }
    }
}
