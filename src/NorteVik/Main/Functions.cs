/*
 * Checks whether a string is a number by requiring both a successful framework parse and that
 * every character is a digit, a minus sign or, for isNumeric only, a dot, so exponents, plus signs
 * and spaces are rejected.
 */
using System;
using System.Linq;

namespace NorteVik
{
    class Functions
    {


        /// <summary>
        /// Example: "1e5" parses as a float but 'e' is not allowed, so false; an empty string fails
        /// TryParse, so false.
        /// </summary>
        public static bool isNumeric(string str)
        {
            var allowableChars = "";
            allowableChars += "." + "-" + "0" + "1" + "2" + "3" + "4" + "5" + "6" + "7" + "8" + "9";
            bool result = float.TryParse(str, out _);

            foreach (char c in str)
            {

                if (allowableChars.Contains(c) == false)  // contains lets you keep it to one string, instead of an array of strings
                {
                    result = false;

                }

            }
            if (result == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A null string returns false before parsing; for example "+7" parses but '+' is rejected,
        /// so false.
        /// </summary>
        public static bool isInteger(string str)
        {
            if (str != null)
            {
                var allowableChars = "";

                allowableChars += "-" + "0" + "1" + "2" + "3" + "4" + "5" + "6" + "7" + "8" + "9";
                bool result = int.TryParse(str, out _);

                foreach (char c in str)
                {

                    if (allowableChars.Contains(c) == false)  // contains lets you keep it to one string, instead of an array of strings
                    {
                        result = false;

                    }

                }
                if (result == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
    }
}
