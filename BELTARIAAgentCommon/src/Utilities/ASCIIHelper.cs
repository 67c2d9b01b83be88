/*
 * Escapes characters in a code range as "##X" plus the uppercase hex code, then restores them.
 * ConvertTo and ConvertBack build one ASCIIHelper per code and run a regex replace for each.
 */
using System;

namespace BELTARIA.Agent.Common.Utilities
{
    public class ASCIIHelper
    {
        public short ShortValue { get; set; }
        public string HexValueString { get; set; }
        public char Char { get; set; }
        public string StringValue { get; set; }
        public string ReplaceString { get; set; }

        public ASCIIHelper(short value)
        {
            this.ShortValue = value;
            this.Char = (char)value;
            this.StringValue = this.Char.ToString();
            this.HexValueString = string.Format("{0:X}", value);
            this.ReplaceString = "##X" + HexValueString;
        }

        public static string ConvertTo(string content, short fromChar, short toChar)
        {
            for (short idx = fromChar; idx <= toChar; idx++)
            {
                var newItem = new ASCIIHelper(idx);
                content = System.Text.RegularExpressions.Regex.Replace(content, System.Text.RegularExpressions.Regex.Escape(newItem.StringValue), newItem.ReplaceString);
            }
            return content;
        }

        public static string ConvertBack(string content, short fromChar, short toChar)
        {
            // Runs from the highest code down so longer markers are restored before shorter ones
            // that prefix them. "##X1F" must become code 31 before the "##X1" pass runs, which
            // would otherwise turn it into code 1 followed by "F".
            for (short idx = toChar; idx >= fromChar; idx--)
            {
                var newItem = new ASCIIHelper(idx);
                content = System.Text.RegularExpressions.Regex.Replace(content, newItem.ReplaceString, newItem.StringValue);
            }
            return content;
        }
    }
}
