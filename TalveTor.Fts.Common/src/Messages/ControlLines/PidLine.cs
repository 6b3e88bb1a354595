/*
 * PID control line that parses its raw text as soon as it is constructed.
 */
namespace TalveTor.Fts.Common.Messages.ControlLines
{
    public partial class PidLine : ControlLine
    {
        public PidLine(string value)
            : this()
        {
            Parse(value);
        }
    }
}
