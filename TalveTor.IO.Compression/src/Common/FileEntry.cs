/*
 * Holds one archive member's listing data and orders entries by their combined directory and file
 * name.
 */
using System;

namespace TalveTor.IO.Compression.Common
{
    public class FileEntry : IComparable
    {
        public FileEntry()
        {
            this.Name = string.Empty;
            this.Path = string.Empty;
            this.PackMethod = string.Empty;
            this.Comment = string.Empty;
        }

        public int CompareTo(object obj)
        {
            // A null argument also fails this test and gets the ArgumentException.
            if (obj is FileEntry)
            {
                return this.FullPath.CompareTo((obj as FileEntry).FullPath);
            }
            else throw new ArgumentException("Object is not compareable with FileEntry");
        }

        public String Name { get; set; }
        public String Path { get; set; }
        public int Size { get; set; }
        public DateTime DateTime { get; set; }
        public int PackSize { get; set; }
        public String PackMethod { get; set; }
        public int Crc { get; set; }

        public string Ratio
        {
            get
            {
                // With either size zero or negative the ratio is reported as "UPS" instead of
                // dividing.
                if (this.Size > 0 && this.PackSize > 0)
                {
                    // Share of the original that was saved: Size 1000 and PackSize 250 give 75 %;
                    // Math.Round on decimal rounds halves to even, so 62.5 shows as 62 %.
                    decimal ratio = (decimal)(this.Size - this.PackSize) / (decimal)this.Size * 100;
                    return string.Format("{0} %", Math.Round(ratio));
                }
                else return "UPS";
            }
        }

        public string FullPath
        {
            get
            {
                return System.IO.Path.Combine(this.Path, this.Name);
            }
        }

        public String Comment { get; set; }
    }
}
