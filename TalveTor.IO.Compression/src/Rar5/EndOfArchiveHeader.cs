/*
 * Holds the RAR5 end-of-archive header, whose body here is a single variable-length flags value,
 * read after the base class's own ReadInternal step.
 */
using System.IO;
using System.Runtime.CompilerServices;

namespace TalveTor.IO.Compression.Rar5
{
    public class EndOfArchiveHeader : BaseHeader
    {
        // Properties
        public VariableInt EndOfArchiveFlags { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
        // Construction



        [MethodImpl(MethodImplOptions.NoInlining)]
        public EndOfArchiveHeader(PrefixHeader prefix) : base(prefix)
        {
            // Created once here and reused, so Reset and ReadInternal act on this same VariableInt
            // instead of replacing it.
            this.EndOfArchiveFlags = new VariableInt();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Reset()
        {
            this.EndOfArchiveFlags.Reset();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ReadInternal(BinaryReader reader)
        {
            base.ReadInternal(reader);
            this.EndOfArchiveFlags.Read(reader);
        }
    }
}
