/*
 * Uses the default sorted behaviour, supplying SeenByLine for output and accepting SeenByLine
 * input to parse addresses from.
 */
using TalveTor.Fts.Common.Messages.ControlLines;

namespace TalveTor.Fts.Common.Messages
{
    public class SeenByAddresses : ControlLineAddress
    {
        protected override ControlLine CreateControlLine()
        {
            return new SeenByLine();
        }

        public void AddAddress(SeenByLine controlLine)
        {
            AddAddressInternal(controlLine);
        }
    }
}
