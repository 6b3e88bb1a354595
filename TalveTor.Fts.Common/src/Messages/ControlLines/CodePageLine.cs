/*
 * Builds a control line from raw text: the parameterless constructor runs first, then the
 * inherited Parse reads the value.
 */
namespace TalveTor.Fts.Common.Messages.ControlLines
{
    /// <summary>CODEPAGE  866</summary>
    public partial class CodePageLine : ControlLine
    {
        /// <summary>Конструктор строки</summary>
        public CodePageLine(string value)
            : this()
        {
            this.Parse(value);
        }
    }
}
