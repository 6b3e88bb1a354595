/*
 * Builds an informational control line from raw text, chaining to the parameterless constructor
 * before the inherited Parse reads the value.
 */
using TalveTor.Fts.Common.Types;

namespace TalveTor.Fts.Common.Messages.ControlLines
{
    /// <summary>To ^aToLine</summary>
    /// <remarks>Информационная строка</remarks>
    public partial class ToLine : ControlLine
    {
        /// <summary>Конструктор строки</summary>
        public ToLine(string value) : this()
        {
            this.Parse(value);
        }
    }
}
