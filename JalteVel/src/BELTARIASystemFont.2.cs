/*
 * Holds process-wide font defaults: a Calibri family created on first use and three settable sizes
 * initialized once from point values.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.TextFormatting;

namespace JalteVel
{
    public static class BELTARIASystemFont
    { 
        private static FontFamily fontFamily = null;

        public static FontFamily FontFamily
        {
            get
            {
                // The family is created on the first read and reused after that.
                return fontFamily ?? (fontFamily = new FontFamily("Calibri"));
            }
        }

        public static double NormalFontSize
        {
            get;
            set;
        }

        public static double LargeFontSize
        {
            get;
            set;
        }

        public static double SmallFontSize
        {
            get;
            set;
        }

        static BELTARIASystemFont()
        {
            // FontSizeConverter turns points into device-independent pixels at 96 per inch, so
            // 11pt is about 14.67, 12pt is 16 and 9pt is 12.
            NormalFontSize = (double)new FontSizeConverter().ConvertFromString("11pt");
            LargeFontSize = (double)new FontSizeConverter().ConvertFromString("12pt");
            SmallFontSize = (double)new FontSizeConverter().ConvertFromString("9pt");
        }
    }
}
