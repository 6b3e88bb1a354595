/*
 * Describes an external tool as an executable path plus its command-line parameters.
 */
using System;

namespace TalveTor.IO.Compression.Common
{
    public class ExecutableFile
    {
        public ExecutableFile()
        {
            this.Path = string.Empty;
            this.Parameters = string.Empty;
        }

        public override string ToString()
        {
            return this.ComposedPath;
        }

        public string Path { get; set; }
        public string Parameters { get; set; }

        public string ComposedPath
        {
            get
            {
                // Joined by a space and trimmed, so empty Parameters give just the path: "a.exe "
                // becomes "a.exe".
                return string.Format("{0} {1}", this.Path, this.Parameters).Trim();
            }
        }
    }
}
