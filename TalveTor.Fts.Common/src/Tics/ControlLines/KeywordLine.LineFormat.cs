namespace TalveTor.Fts.Common.Tics.ControlLines
{
    public partial class KeywordLine
    {
        /// <summary>
        /// TIC lines end with CRLF; required lines are the ones TicData.Validate asks for.
        /// </summary>
        public KeywordLine(string tag, int maxLength, bool required, bool canPassThru)
            : base(tag, maxLength, TERM_CRLF)
        {
            Required = required;
            CanPassThru = canPassThru;
            Reset();
        }

        /// <summary>
        /// TIC lines are "Keyword value", with no colon.
        /// </summary>
        public override string TagSegment
        {
            get { return string.Format("{0} ", Tag); }
        }
    }
}
