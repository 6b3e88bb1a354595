/*
 * Holds a control line carrying two FTS addresses and converts between them and the line's text.
 * The destination comes first and the origin second: ParseText reads them from the split words in
 * that order, and ComposeText writes them back the same way.
 */
using TalveTor.Fts.Common.Types;

namespace TalveTor.Fts.Common.Messages.ControlLines
{   
    /// <summary>Строка INTL: адрес получателя и адрес отправителя</summary>
    public partial class IntlLine : ControlLine
    {
        private FtsAddress m_OriginAddress = default(FtsAddress);
        private FtsAddress m_DestinationAddress = default(FtsAddress);

        /// <summary>Конструктор строки INTL</summary>
        public IntlLine(string value): this()
        {
            this.Parse(value);
        }

        /// <summary>Адрес отправителя</summary>
        public FtsAddress OriginAddress { get { return m_OriginAddress; } set { m_OriginAddress = value; } }

        /// <summary>Адрес получателя</summary>
        public FtsAddress DestinationAddress { get { return m_DestinationAddress; } set { m_DestinationAddress = value; } }

        /// <summary>
        /// Сброс значений по умолчанию.
        /// </summary>
        public override void Reset()
        {
            // The base state is reset first, and then both addresses return to FtsAddress.Empty.
            base.Reset();
            this.OriginAddress = FtsAddress.Empty;
            this.DestinationAddress = FtsAddress.Empty;
        }

        /// <summary>
        /// Разбор строки
        /// </summary>
        protected override bool ParseText()
        {
            bool result = false;
            var splitText = this.SplitText;
            // A single word sets only the destination, and the method still reports failure.
            // Success needs at least two words, and any words after the second are ignored.
            if (splitText.Count > 0)
            {
                this.DestinationAddress = new FtsAddress(splitText[0]);
            }
            if (splitText.Count > 1)
            {
                this.OriginAddress = new FtsAddress(splitText[1]);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Составление текста строки.
        /// </summary>
        protected override void ComposeText()
        {
            // Destination comes before origin, separated by one space, matching the order
            // ParseText expects. Both addresses use the ImpliedZoneNetNode format.
            Text = string.Format("{0} {1}",
                this.DestinationAddress.ToString(FtsAddressFormat.ImpliedZoneNetNode),
                this.OriginAddress.ToString(FtsAddressFormat.ImpliedZoneNetNode)
                );
        }
    }
}
