/*
 * Offers static helpers for FTS data. Some methods check a value against a range and throw;
 * RangeCheck clamps it instead. Others encode and decode strings as fixed-size code page 437 byte
 * fields, format and parse dates of the form "dd MMM yy : HH:mm:ss", swap the two bytes of a
 * ushort, or join text with commas. FtsDateTimeStringToDateTime uses MonthNameToInt and RangeCheck
 * to read the text that FtsDateTimeString writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;

namespace TalveTor.Fts.Common.Helpers
{
    public class PropertyHelper
    {
		//Cp437 is the character encoding of the original IBM PC.
		private static Encoding Codepage437Encoding = Encoding.GetEncoding(437);

        /// <summary>
        /// The Check methods treat both bounds as inclusive and return the value unchanged, so they
        /// can be used inline in an assignment. Otherwise they throw ArgumentOutOfRangeException
        /// with propName as the parameter name.
        /// </summary>
        public static int CheckIntValue(int value, string propName, int min, int max)
        {
            if (value >= min && value <= max) {
                return value;
            } else {
                throw new ArgumentOutOfRangeException(propName, string.Format("Value of: '{0}' is not between {1} and {2}.", propName, min, max));
            }
        }

        public static ushort CheckUShortValue(ushort value, string propName, ushort min, ushort max)
        {
            if (value >= min && value <= max) {
                return value;
            } else {
                throw new ArgumentOutOfRangeException(propName, string.Format("Value of: '{0}' is not between {1} and {2}.", propName, min, max));
            }
        }

        public static short CheckShortValue(short value, string propName, short min, short max)
        {
            if (value >= min && value <= max) {
                return value;
            } else {
                throw new ArgumentOutOfRangeException(propName, string.Format("Value of: '{0}' is not between {1} and {2}.", propName, min, max));
            }
        }

        public static byte CheckByteValue(byte value, string propName, byte min, byte max)
        {
            if (value >= min && value <= max) {
                return value;
            } else {
                throw new ArgumentOutOfRangeException(propName, string.Format("Value of: '{0}' is not between {1} and {2}.", propName, min, max));
            }
        }

        /// <summary>
        /// Null passes only when min is 0; with min 1 a null throws. Length counts UTF-16
        /// characters, not encoded bytes.
        /// </summary>
        public static string CheckStringLength(string value, string propName, int min, int max)
        {
            if (value == null) {
                if (min == 0) return value;
            }
            else if (value.Length >= min && value.Length <= max) {
                return value;
            }

            throw new ArgumentOutOfRangeException(propName, string.Format("The length of the string: '{0}' is not {1} and {2}.", propName, min, max));
        }

        public static byte[] EncodeString(string value)
        {
			return Codepage437Encoding.GetBytes(value);
        }

        /// <summary>
        /// The result is always size bytes, zero-filled past the text. Longer text is cut to size
        /// characters before encoding; code page 437 uses one byte per character, so the bytes fit.
        /// "ABC" with size 5 gives 41 42 43 00 00, and null or empty gives all zeros.
        /// </summary>
        public static byte[] EncodeString(string value, int size)
        {
            byte[] result = new byte[size];

            if (!string.IsNullOrEmpty(value)) {
                if (value.Length > size) {
					PropertyHelper.EncodeString(value.Substring(0, size)).CopyTo(result, 0);
                }
                else {
					PropertyHelper.EncodeString(value).CopyTo(result, 0);
                }
            }

            return result;
        }

        /// <summary>
        /// Stops at the first NUL, which drops the zero padding from EncodeString: bytes 41 42 00
        /// 43 give "AB".
        /// </summary>
        public static string DecodeBytes(byte[] value)
        {
            if (value == null) { return string.Empty; }

            string result = Codepage437Encoding.GetString(value);
            int i = result.IndexOf('\0');
            return (i > -1) ? result.Substring(0, i) : result;
        }

        /// <summary>
        /// Only the first three letters count, lower-cased, so "September" and "Sep" both give 9.
        /// Empty or unknown text quietly gives 1.
        /// </summary>
        public static int MonthNameToInt(string value)
        {
            string[] monthNames = { "jan", "feb", "mar", "apr", "may", "jun",
            "jul", "aug", "sep", "oct", "nov", "dec" };

            if (!string.IsNullOrEmpty(value)) {
				string s = value.Length > 3 ? value.Substring(0, 3).ToLower() : value.ToLower();
                for (int i=0; i<monthNames.Length; i++) {
                    if (string.Compare(s, monthNames[i]) == 0) {
                        return i + 1;
                    }
                }
            }

            return 1;   //Default to January if nothing can be determined
        }

        public static string FtsDateTimeString(DateTime value)
        {
            /*
            String format strings:
            dd = Day of month (2 digits);
            MMM = 3 letter month of year name (Jan, Feb);
            yy = year (2 digit year, 00 - 99);
            HH = Hour ( 24 hour clock );
            mm = minute
            ss = second
             */
            
            return value.ToString("dd MMM yy : HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Starts from 1 January 1900 at midnight, which is returned as is for empty input. If a
        /// token fails to convert, the catch keeps the fields parsed so far and the later fields
        /// keep their defaults.
        /// </summary>
        public static DateTime FtsDateTimeStringToDateTime(string value)
        {
            int year = 1900;
            int month = 1;
            int day = 1;
            int hour = 0;
            int minute = 0;
            int seccond = 0;

            if (!string.IsNullOrEmpty(value)) {
                string[] tokens;

                // Text that starts with a letter loses its first four characters, and " :
                // 00:00:00" is appended so the rest reads as a date at midnight.
                if (char.IsLetter(value, 0)) {
                    value = value.Remove(0, 4).Trim(' ') + " : 00:00:00";
                }
                else {
                    // Collapses one double space, as in a day padded to " 5", so Split does not
                    // make an empty token; the empty tokens left by the " : " separator are dropped
                    // by Split, so fields land where the parse assumes.
                    value = value.Replace("  ", " ");
                }

                // "05 Mar 99 : 14:07:09" splits into 05, Mar, 99, 14, 07, 09, and tokens [0] to
                // [5] are read in that order.
                tokens = value.Split(new char[] { ' ', ':' }, StringSplitOptions.RemoveEmptyEntries);

                try {
                    // Convert.ToInt32 throws on text that is not a number, and that ends the
                    // parse. Values out of range are clamped, not rejected: hour 25 becomes 23 and
                    // day 0 becomes 1.
                    day = PropertyHelper.RangeCheck(Convert.ToInt32(tokens[0]), 1, 31);
                    month = PropertyHelper.RangeCheck(PropertyHelper.MonthNameToInt(tokens[1]), 1, 12);
                    year = PropertyHelper.RangeCheck(Convert.ToInt32(tokens[2]), 0, 99);
                    hour = PropertyHelper.RangeCheck(Convert.ToInt32(tokens[3]), 0, 23);
                    minute = PropertyHelper.RangeCheck(Convert.ToInt32(tokens[4]), 0, 59);
                    seccond = PropertyHelper.RangeCheck(Convert.ToInt32(tokens[5]), 0, 59);
                }
                #region Handled Exceptions
                catch {
                }
                #endregion
            }

            // ToFourDigitYear expands a two-digit year using the current culture's calendar. The
            // 1900 default is at least 100, so it passes through unchanged.
            return new DateTime(
                DateTimeFormatInfo.CurrentInfo.Calendar.ToFourDigitYear(year),
                month,
                day,
                hour,
                minute,
                seccond);
        }

        /// <summary>
        /// Swaps the two bytes whatever the machine's byte order: 0x1234 becomes 0x3412.
        /// </summary>
        public static ushort Swap(ushort value)
        {
            byte[] b = BitConverter.GetBytes(value);
            byte[] s = new byte[2] { b[1], b[0] };
            return BitConverter.ToUInt16(s, 0);
        }

        /// <summary>
        /// Append text to a string with a preceeding comma if need be
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="value"></param>
        public static void CommaAppend(StringBuilder buffer, string value, bool appendNullOrEmpty) 
        {
            // The ", " separator goes in only when the buffer already has text: appending "a" and
            // then "b" to an empty buffer gives "a, b". With appendNullOrEmpty true, an empty
            // value still adds the separator, so "a" then "" gives "a, ".
            if (appendNullOrEmpty || !string.IsNullOrEmpty(value)) {
                if (buffer.Length > 0) { buffer.Append(", "); }
                buffer.Append(value);
            }
        }

        public static void CommaAppend(StringBuilder buffer, string value) 
        {
            // Skips null or empty values, so no stray separators appear.
            PropertyHelper.CommaAppend(buffer, value, false);
        }

        /// <summary>
        /// Limit value range
        /// </summary>
        /// <param name="value"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        public static int RangeCheck(int value, int min, int max) 
        {
            // Clamps instead of throwing: 0 with bounds 1 and 31 gives 1, and 40 gives 31.
            if (value < min) {
                value = min;
            }
            else if (value > max) {
                value = max;
            }

            return value;
        }
    }
}
