/*
 * Shared font defaults: a Calibri family created on first use and cached, plus three font sizes.
 * The static constructor fills the sizes from point values converted to device-independent pixels,
 * and callers can overwrite them later.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace JalteVel
{
    public static class BELTARIASystemFont
    {
        private static FontFamily fontFamily;
        public static FontFamily FontFamily
        {
            get
            {
                // The first read creates the family and stores it; later reads return the same
                // instance.
                return fontFamily ?? (fontFamily = new FontFamily("Calibri"));
            }
        }
        /// <summary>
        /// Default up to 15.0.
        /// </summary>
        public static double NormalFontSize
        {
            get;
            set;
        }
        /// <summary>
        /// Default up to 18.Mainly used for the application header.
        /// </summary>
        public static double LargeFontSize
        {
            get;
            set;
        }
        /// <summary>
        /// Default up to 12.
        /// </summary>
        public static double SmallFontSize
        {
            get;
            set;
        }
        static BELTARIASystemFont()
        {
            //11 -> 15px, 12 -> 16, 9 -> 12px
            NormalFontSize = (double)new FontSizeConverter().ConvertFromString("11pt");
            // FontSizeConverter converts at 96/72 units per point: 11pt gives about 14.67, 12pt
            // gives 16, and 9pt gives 12.
            LargeFontSize = (double)new FontSizeConverter().ConvertFromString("12pt");
            SmallFontSize = (double)new FontSizeConverter().ConvertFromString("9pt");
        }
    }
}
