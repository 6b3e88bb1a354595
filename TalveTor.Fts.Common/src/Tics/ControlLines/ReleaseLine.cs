/*
 * Provides keyword lines whose value is a UTC date and time written in the text as hex, converting
 * between Text and Value through TicHelper. ReleaseLine is a line of that kind built straight from
 * a string.
 */
using System;
using TalveTor.Fts.Common.Helpers;
using System.Runtime.CompilerServices;

namespace TalveTor.Fts.Common.Tics.ControlLines {
    public class DateTimeKeywordLine : KeywordLine {
        private DateTime _Value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTimeKeywordLine(string tag, int maxLength, bool required, bool canPassThru)
            : base(tag, maxLength, required, canPassThru) {
            // Value starts at TicHelper.Utc1970, and Reset returns it there.
            Value = TicHelper.Utc1970;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Reset() {
            base.Reset();
            Value = TicHelper.Utc1970;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool ParseText() {
            Value = TicHelper.HexToUtcDateTime(Text);
            // Parsing always reports success here; what happens on bad hex is decided inside
            // HexToUtcDateTime.
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ComposeText() {
            Text = TicHelper.UtcDateTimeToHex(Value);
        }

        public DateTime Value {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _Value = value; }
        }
    }

    public partial class ReleaseLine : DateTimeKeywordLine {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReleaseLine(string value)
            : this() {
            // The given string goes to the base class's Parse after the chained constructor has
            // set the line up.
            Parse(value);
        }
    }
}
