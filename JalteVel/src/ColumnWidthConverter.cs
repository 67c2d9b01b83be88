using System;
using System.Windows.Data;

namespace JalteVel
{
    /// <summary>
    /// column width converter
    /// </summary>
    public class ColumnWidthConverter : IValueConverter
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="totalWidth"></param>
        /// <param name="totalFixedWidth"></param>
        /// <param name="totalSharedWidth"></param>
        public ColumnWidthConverter(double totalWidth, double totalFixedWidth, double totalSharedWidth)
        {
            this.totalWidth = totalWidth;
            this.totalFixedWidth = totalFixedWidth;
            this.totalSharedWidth = totalSharedWidth;
        }
        #region fields
        /// <summary>
        /// total width
        /// </summary>
        double totalWidth;
        /// <summary>
        /// total fixed width
        /// </summary>
        double totalFixedWidth;
        /// <summary>
        /// total shared width
        /// </summary>
        double totalSharedWidth;
        #endregion

        #region IValueConverter 成員
        /// <summary>
        /// convert
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Example: totalWidth 500, fixed 100, shares 4 gives 400 to share. "*" becomes 1/4 of
            // 400 = 100 and "3*" becomes 300; "100" stays 100.
            string s = (string)value;
            if (s.EndsWith("*"))
            {
                double w;
                if (s.Length == 1)
                    w = 1.0 / this.totalSharedWidth * (this.totalWidth - this.totalFixedWidth);
                else
                    w = double.Parse(s.Substring(0, s.Length - 1)) / this.totalSharedWidth * (this.totalWidth - this.totalFixedWidth);
                return w;
            }
            else
            {
                return double.Parse(s);
            }
        }
        /// <summary>
        /// convertback
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Stores the dragged pixel width, such as "137.5", which the next pass treats as a
            // fixed width.
            return value.ToString();
        }
        #endregion
    }
}
