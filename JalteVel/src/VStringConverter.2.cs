/*
 * One-way converter that lays text out vertically by putting each character on its own line.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Data;

namespace JalteVel
{
    public class VStringConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string temp = (string)value;
            if (string.IsNullOrEmpty(temp) == false)
            {
                // The pattern is the four literal characters backslash, r, backslash, n, not a
                // real line break; removing them first keeps them from becoming four lines.
                if (temp.Contains("\\r\\n"))
                {
                    temp = temp.Replace("\\r\\n", string.Empty);
                }
                StringBuilder builder = new StringBuilder();
                // Example: "AB" becomes A, newline, B, newline, with Environment.NewLine after
                // every character, the last one included.
                foreach (char tempChar in temp.ToCharArray(0, temp.Length))
                {
                    builder.Append(tempChar);
                    builder.AppendLine();
                }
                return builder.ToString();
            }
            // Null or empty input gives null.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        #endregion
    }
}
