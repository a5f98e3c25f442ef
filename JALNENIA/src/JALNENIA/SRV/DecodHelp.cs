/*
 * Maps each ASCII letter and digit of a string to its mirror in a fixed substitution: uppercase
 * A..Z become lowercase z..a, lowercase a..z become uppercase Z..A, and digits 0..9 become 9..0.
 * Every other character is copied unchanged. Because each pair maps back onto itself, running the
 * result through Decode again restores the trimmed input. One static method therefore serves both
 * directions and keeps no state between calls.
 */
using System;

namespace JALNENIA.SRV
{
    /// <summary>
    /// 加密组件
    /// </summary>
    public class DecodHelp
    {
        /// <summary>
        /// strParam must not be null, since Trim is called on it before anything else. Leading and
        /// trailing white space is dropped, so the output can be shorter than the input, and an
        /// empty or all-blank string gives an empty string. Example: " Hello-9 " trims to "Hello-9"
        /// and returns "sVOOL-0".
        /// </summary>
        public static string Decode(string strParam)
        {
            // Output is built by appending one mapped character per loop pass, in the same order
            // as the input.
            string s = "";

            string strLeft = ""; //要加密/解密的字符

            // Both the bound and each read use strParam.Trim(), so indices refer to the trimmed
            // text. Inner white space stays and falls through to the default case.
            for (int i = 0; i < strParam.Trim().Length; i++)
            {

                // Takes one UTF-16 code unit as a one-character string. Characters outside the
                // cases below, including each half of a surrogate pair, are appended as they are,
                // so they come out in their original order.
                strLeft = strParam.Trim().Substring(i, 1);

                switch (strLeft)
                {

                    // Uppercase letters: the letter at 0-based position n from A becomes the
                    // lowercase letter at position 25 - n. For example, C (n=2) gives x (25-2=23).
                    case "A":

                        s = s + "z";

                        break;

                    case "B":

                        s = s + "y";

                        break;

                    case "C":

                        s = s + "x";

                        break;

                    case "D":

                        s = s + "w";

                        break;

                    case "E":

                        s = s + "v";

                        break;

                    case "F":

                        s = s + "u";

                        break;

                    case "G":

                        s = s + "t";

                        break;

                    case "H":

                        s = s + "s";

                        break;

                    case "I":

                        s = s + "r";

                        break;

                    case "J":

                        s = s + "q";

                        break;

                    case "K":

                        s = s + "p";

                        break;

                    case "L":

                        s = s + "o";

                        break;

                    case "M":

                        s = s + "n";

                        break;

                    case "N":

                        s = s + "m";

                        break;

                    case "O":

                        s = s + "l";

                        break;

                    case "P":

                        s = s + "k";

                        break;

                    case "Q":

                        s = s + "j";

                        break;

                    case "R":

                        s = s + "i";

                        break;

                    case "S":

                        s = s + "h";

                        break;

                    case "T":

                        s = s + "g";

                        break;

                    case "U":

                        s = s + "f";

                        break;

                    case "V":

                        s = s + "e";

                        break;

                    case "W":

                        s = s + "d";

                        break;

                    case "X":

                        s = s + "c";

                        break;

                    case "Y":

                        s = s + "b";

                        break;

                    case "Z":

                        s = s + "a";

                        break;

                    // Lowercase letters mirror the same way into uppercase, so c gives X. Together
                    // with the block above, applying the mapping twice returns the original
                    // letter: C goes to x and back to C.
                    case "a":

                        s = s + "Z";

                        break;

                    case "b":

                        s = s + "Y";

                        break;

                    case "c":

                        s = s + "X";

                        break;

                    case "d":

                        s = s + "W";

                        break;

                    case "e":

                        s = s + "V";

                        break;

                    case "f":

                        s = s + "U";

                        break;

                    case "g":

                        s = s + "T";

                        break;

                    case "h":

                        s = s + "S";

                        break;

                    case "i":

                        s = s + "R";

                        break;

                    case "j":

                        s = s + "Q";

                        break;

                    case "k":

                        s = s + "P";

                        break;

                    case "l":

                        s = s + "O";

                        break;

                    case "m":

                        s = s + "N";

                        break;

                    case "n":

                        s = s + "M";

                        break;

                    case "o":

                        s = s + "L";

                        break;

                    case "p":

                        s = s + "K";

                        break;

                    case "q":

                        s = s + "J";

                        break;

                    case "r":

                        s = s + "I";

                        break;

                    case "s":

                        s = s + "H";

                        break;

                    case "t":

                        s = s + "G";

                        break;

                    case "u":

                        s = s + "F";

                        break;

                    case "v":

                        s = s + "E";

                        break;

                    case "w":

                        s = s + "D";

                        break;

                    case "x":

                        s = s + "C";

                        break;

                    case "y":

                        s = s + "B";

                        break;

                    case "z":

                        s = s + "A";

                        break;
                    // Digits map d to 9 - d, so 3 gives 6 and 6 gives 3.
                    case "0":

                        s = s + "9";

                        break;

                    case "1":

                        s = s + "8";

                        break;

                    case "2":

                        s = s + "7";

                        break;

                    case "3":

                        s = s + "6";

                        break;

                    case "4":

                        s = s + "5";

                        break;

                    case "5":

                        s = s + "4";

                        break;

                    case "6":

                        s = s + "3";

                        break;

                    case "7":

                        s = s + "2";

                        break;

                    case "8":

                        s = s + "1";

                        break;

                    case "9":

                        s = s + "0";

                        break;

                    // Anything not listed, such as punctuation, inner spaces or non-ASCII text,
                    // passes through unchanged. Each pass still appends exactly one code unit, so
                    // the output length equals the trimmed input length.
                    default:

                        s = s + strLeft;

                        break;

                }

            }

            // Only A-Z, a-z and 0-9 differ from the trimmed input. For example, "Ab3" returns
            // "zY6", and Decode("zY6") returns "Ab3".
            return s;

        }
    }
}
