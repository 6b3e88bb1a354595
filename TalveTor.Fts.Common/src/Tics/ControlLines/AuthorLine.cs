/*
 * Lets an AuthorLine be built from text: the parameterless constructor runs, then Parse fills it.
 */
using TalveTor.Fts.Common.Helpers;
using TalveTor.Fts.Common.Types;

namespace TalveTor.Fts.Common.Tics.ControlLines
{
    public partial class AuthorLine : KeywordLine
    {
        public AuthorLine(string value) : this()
        {
            Parse(value);
        }
    }
}
