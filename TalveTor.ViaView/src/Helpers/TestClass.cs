using System.Collections.Generic;
using System.Text;
using TalveTor.Logging;
using TalveTor.ViaView.Models;
using System;

namespace TalveTor.ViaView.Helpers
{
    /// <summary>
    ///     The following program replaces all the letters in a string with the letter following it in the
    ///     alphabet (z replaces with a). These letters also become capitalized [except ‘z’ because there
    ///     is no letter after it]: a, e, i, o, u. 
    /// </summary>
    public class TestClass
    {
        //1) Code for reversing the string without using the reverse() method
        public string Test1(string str)
        {
            // Inserting each character at index 0 builds the text back to front, so "abc" gives
            // "cba".
            var myStringBuilder = new StringBuilder();
            string originalString = str;
            foreach (char characters in originalString)
            {
                myStringBuilder.Insert(0, characters);
            }
            return (myStringBuilder.ToString());
        }

        public string LetterChanges(string str)
        {
            var myStringBuilder = new StringBuilder();
            List<char> vowels = new List<char>() { 'a', 'e', 'i', 'o', 'u' };

            string originalString = str;
            foreach (int characters in originalString)
            {
                if (Char.IsLetter(Convert.ToChar(characters)))
                {
                    // Only 'z' wraps to 'a'; other letters, including 'Z' and non-Latin letters,
                    // just move one code point up, so 'Z' becomes '['.
                    int newChar = (Convert.ToChar(characters) == 'z') ? Convert.ToInt32('a') : Convert.ToInt32(characters) + 1;
                    myStringBuilder.Append((char)newChar); // convert back into character
                }

                else
                {
                    // Characters that are not letters are copied unchanged.
                    myStringBuilder.Append((char)characters);
                }
            }

            // After previous loop, we loop through the vowel list, converting each vowel to uppercase inside the StringBuilder.
            foreach (char vowel in vowels)
            {
                // convert the type to char - probably redundant
                char characters = (char)vowel;
                // This runs after the shift, so it uppercases vowels of the shifted text: "zd"
                // becomes "Ae". Letters that were already uppercase are not changed by it.
                myStringBuilder.Replace(Convert.ToString(characters), Convert.ToString(characters).ToUpper());
            }
            return (myStringBuilder.ToString());
        }
    }
}
