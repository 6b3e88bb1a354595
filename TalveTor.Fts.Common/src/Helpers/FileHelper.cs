using System;
using System.IO;
using System.Runtime.CompilerServices;

using TalveTor.Fts.Common.Types;

namespace TalveTor.Fts.Common.Helpers
{
    /// <summary>
    /// This class contains methods that help handling file related tasks.
    /// </summary>
    public class FileHelper
    {
        /// <summary>
        /// Converts the DOS timestamp, which is a 4-byte value, to a DateTime value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime DosFileDateToDateTime(int value)
        {
            // Bits 25 to 31 hold years since 1980, bits 21 to 24 the month, 16 to 20 the day, 11
            // to 15 the hour, 5 to 10 the minute and 0 to 4 half the seconds.
            int year = ((value >> 25) & 0x7F) + 1980;
            int month = (value >> 21) & 0xF;
            int dayOfMonth = (value >> 16) & 0x1F;
            int hour = (value >> 11) & 0x1F;
            int minute = (value >> 5) & 0x3F;
            // Seconds are stored in two-second steps, so odd seconds cannot round-trip; 37 seconds
            // is stored as 18 and read back as 36.
            int second = (value & 0x1F) * 2;
            // A month or day of zero in the value makes the DateTime constructor throw.
            return new DateTime(year, month, dayOfMonth, hour, minute, second);
        }

        /// <summary>
        /// Converts a DateTime value to a DOS timestamp (a 4-byte value).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int DateTimeToDosFileDate(DateTime value)
        {
            // Years before 1980 give a negative field, and a year of 2044 or later sets the sign
            // bit, so the result is only meaningful for 1980 to 2043.
            return ((value.Year - 1980) << 25)
                + (value.Month << 21)
                + (value.Day << 16)
                + (value.Hour << 11)
                + (value.Minute << 5)
                + (value.Second / 2);
        }

        /// <summary>
        /// Expands environment variables and examines whether this filename refers to an existing file under how currently
        /// defined directories. If yes, it returns the fully qualified name for that file. Otherwise it just returns the given
        /// filename with the environment variables expanded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ExpandPath(string fileName)
        {
            fileName = Environment.ExpandEnvironmentVariables(fileName);
            if (!File.Exists(fileName))
            {
                // The PATH search only applies to bare file names; a name with any directory part
                // is returned as given when it is not found.
                if (Path.GetDirectoryName(fileName) == String.Empty)
                {
                    string[] paths = (Environment.GetEnvironmentVariable("PATH") ?? "").Split(';');
                    foreach (string rawpath in paths)
                    {
                        string path = rawpath.Trim();
                        if (!String.IsNullOrEmpty(path))
                        {
                            path = Path.Combine(path, fileName);
                            if (File.Exists(path))
                                return Path.GetFullPath(path);
                        }
                    }
                }
                // Not found on the PATH either, so the expanded but still relative name is
                // returned.
                return fileName;
            }
            return Path.GetFullPath(fileName);
        }

        /// <summary>
        /// This method will determine the file type of the specified FTS file name and return it.
        /// </summary>
        /// <returns>A FileNameType value.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static FileNameType DetermineFileNameType(string fileName)
        {
            if (!Path.HasExtension(fileName))
                return FileNameType.Other;
            string ext = Path.GetExtension(fileName).ToUpper();
            // Extensions are compared with the dot included, so a one-character extension such as
            // ".Z" is length 2 and counts as Other.
            if (ext.Length < 3)
                return FileNameType.Other;
            FileInfo fi = new FileInfo(fileName);
            switch (ext)
            {
                case ".$$$":
                    // A ".$$$" file of at least 60 bytes is taken as a packet; a missing or
                    // shorter file is temporary.
                    return (fi.Exists && fi.Length >= 60) ? FileNameType.PktFile : FileNameType.TemporaryFile;
                case ".$MO":
                    // A missing ".$MO" file skips the size test and is classed only by whether its
                    // name parses as a number.
                    if (fi.Exists && fi.Length < StoredMessageHelper.HeaderSize)
                        return FileNameType.Other;
                    int tmp = 0;
                    return Int32.TryParse(Path.GetFileNameWithoutExtension(fileName), out tmp) ? FileNameType.MessageFile : FileNameType.TemporaryFile;
                // There is no check for .TIC-file size.
                case ".TIC":
                    return FileNameType.TicFile;
                default:
                    break;
            }
            // Reaching here needs at least three characters, so the two letters after the dot
            // always exist; "MO" to "SU" are weekday prefixes.
            string p = ext.Substring(1, 2);
            if (p == "MO" || p == "TU" || p == "WE" || p == "TH" || p == "FR" || p == "SA" || p == "SU")
            {
                if (ext.Length < 4)
                    return FileNameType.TemporaryFile;
                // Only a fourth character of 0 to 9 or A to Z marks a packed message; the
                // extension was upper-cased, so lower-case letters also match.
                int c = Convert.ToInt32(ext[3]);
                return ((c >= 48 && c <= 57) || (c >= 65 && c <= 90)) ? FileNameType.PackedMessage : FileNameType.TemporaryFile;
            }
            return FileNameType.Other;
        }
    }
}
