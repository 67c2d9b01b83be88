/*
 * Turns a bound string into a vertical layout by placing each character on its own line.
 * ConvertBack always returns null, so the conversion works in one direction only.
 */
using System;
using System.Text;
using System.Windows.Data;
using System.Windows;
using System.Globalization;
using BELTARIA.Agent.Console.Globalization;

namespace JalteVel
{
    public class VStringConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null or empty input falls through to return null.
            string version = (string)value;

            if (!string.IsNullOrEmpty(version))
            {
                // The verbatim literal matches the four characters backslash, r, backslash, n
                // rather than a line break, and Replace removes every such sequence.
                if (version.Contains(@"\r\n"))
                {
                    version = version.Replace(@"\r\n", string.Empty);
                }
                StringBuilder sb = new StringBuilder();
                char[] chars = version.ToCharArray(0, version.Length);

                // "1.2" becomes "1", ".", "2", each followed by Environment.NewLine, so the result
                // also ends with a line break.
                foreach (var element in chars)
                {
                    sb.Append(element);
                    sb.AppendLine();
                }

                return sb.ToString();
            }
            return null;            
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        #endregion
    }
}
