/*
 * Recognises an archive format by a fixed byte sequence at a set offset in a stream, plus the
 * file's extension when one is configured; the values are fixed at construction.
 */
using System.IO;
using System.Runtime.CompilerServices;

namespace TalveTor.IO.Compression.Common {
    public class PackerIdentifier {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PackerIdentifier(int offset, byte[] sequence, string fileExtension) {
            Offset = offset;
            Sequence = sequence;
            FileExtension = fileExtension;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PackerIdentifier(byte[] sequence, string fileExtension) : this(0, sequence, fileExtension) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Matches(Stream stream) {
            // Streams other than FileStream yield an empty extension, which fails any non-empty
            // FileExtension.
            string extension = (stream as FileStream) is FileStream fs ? Path.GetExtension(fs.Name) : string.Empty;

            // Requires a stream strictly longer than the sequence, so a stream of exactly equal
            // length is rejected.
            if (stream.Length > Sequence.Length) {
                // Moves the caller's stream position: offset 20 with a 4-byte sequence reads bytes
                // 20 to 23.
                stream.Seek(Offset, SeekOrigin.Begin);
                var read = new byte[Sequence.Length];
                if (stream.Read(read, 0, Sequence.Length) == Sequence.Length) {
                    for (int i = 0; i < read.Length; i++) {
                        if (read[i] != Sequence[i]) {
                            return false;
                        }
                    }
                    // A null or empty FileExtension accepts any name; otherwise case is ignored,
                    // and FileExtension needs the leading dot that Path.GetExtension keeps.
                    return string.IsNullOrEmpty(FileExtension) || string.Compare(extension, FileExtension, true) == 0;
                }
            }
            return false;
        }

        public int Offset {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }
        public byte[] Sequence {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }
        public string FileExtension {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }
    }
}
