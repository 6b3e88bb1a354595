using System;
using System.IO;
using System.Text;

namespace TalveTor.Tests.FtsCommon
{
    /// <summary>
    /// A fresh folder per test for the files the readers open, and CP437 text as they read it.
    /// </summary>
    public abstract class TempFolder : IDisposable
    {
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "fts-" + Guid.NewGuid());
        internal static readonly Encoding Cp437 = Encoding.GetEncoding(437);

        protected TempFolder() { Directory.CreateDirectory(Folder); }
        public virtual void Dispose() { Directory.Delete(Folder, true); }

        protected string Save(string name, byte[] data)
        {
            string file = Path.Combine(Folder, name);
            File.WriteAllBytes(file, data);
            return file;
        }

        protected string Write(string name, params string[] lines)
        {
            string file = Path.Combine(Folder, name);
            File.WriteAllLines(file, lines);
            return file;
        }

        /// <summary>Text in a field of the given size, NUL-padded; size 0 writes it NUL-terminated.</summary>
        internal static void Text(BinaryWriter w, string text, int size = 0)
        {
            var bytes = Cp437.GetBytes(text);
            w.Write(bytes);
            w.Write(new byte[size == 0 ? 1 : size - bytes.Length]);
        }
    }
}
