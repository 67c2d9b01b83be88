/*
 * Supplies shared font settings: a lazily created Calibri family and three point sizes converted
 * to device-independent units once, in the static constructor.
 */
namespace JalteVel
{
    using System.Windows;
    using System.Windows.Media;
    public static class BELTARIASystemFont
    {
        #region Provider fields
        private static FontFamily fontFamily;
      #endregion

        #region Provider Properties
        public static FontFamily FontFamily
        {
            get
            {
                return fontFamily ?? (fontFamily = new FontFamily("Calibri"));
            }
        }

        public static double NormalFontSize { get; set; }
        public static double LargeFontSize { get; set; }
        public static double SmallFontSize { get; set; }

        #endregion

        #region Constructors
        static BELTARIASystemFont()
        {
            // FontSizeConverter turns points into WPF units at 96/72 per point, so 11pt gives
            // about 14.67, 12pt gives 16 and 9pt gives 12. The public setters let callers replace
            // these values later.
            NormalFontSize = (double)new FontSizeConverter().ConvertFromString("11pt");
            LargeFontSize = (double)new FontSizeConverter().ConvertFromString("12pt");
            SmallFontSize = (double)new FontSizeConverter().ConvertFromString("9pt");
        }
        #endregion
    }
}
