/*
 * Reports the size of the smallest attached screen, by area, for use as window minimums and for
 * comparison with a 1024x768 standard. When no screen is found, or when the work-area query finds
 * one that is neither 768 high nor 1024 wide, a 1024x768 rectangle at 0,0 is returned instead.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace JalteVel
{
    public static class ScreenHelper
    {
        /// <summary>
        /// Both sizes come from GetMiniScreenWorkArea, so they are the smallest screen's work area
        /// or the 1024x768 fallback.
        /// </summary>
        public static int ScreenHeight
        {
            get { return GetMiniScreenWorkArea().Height; }
        }
        public static int ScreenWidth
        {
            get { return GetMiniScreenWorkArea().Width; }
        }

        /// <summary>
        /// Equal only for exactly 1024x768, Less if either side is smaller, otherwise Large; for
        /// example 1280x720 is Less because 720 is below 768.
        /// </summary>
        public static CompareOperation CompareStandardScreen
        {
            get
            {
                var screen = GetMiniScreen();

                if (screen.Height == 768 && screen.Width == 1024)
                {
                    return CompareOperation.Equal;
                }
                else if (screen.Height < 768 || screen.Width < 1024)
                {
                    return CompareOperation.Less;
                }
                else
                {
                    return CompareOperation.Large;
                }
            }
        }

        public static Rectangle GetMiniScreenWorkArea()
        {
            // Sorts screens by pixel area and takes the smallest; FirstOrDefault yields null when
            // the list is empty.
            var v = Screen.AllScreens.OrderBy(it => it.Bounds.Height * it.Bounds.Width).FirstOrDefault();
            if (v != null)
                if (v.Bounds.Height == 768 || v.Bounds.Width == 1024)
                {
                    return v.WorkingArea;
                }

            // 기본 1024x768
            return new Rectangle(0, 0, 1024, 768);
        }

        public static Rectangle GetMiniScreen()
        {
            var v = Screen.AllScreens.OrderBy(it => it.Bounds.Height * it.Bounds.Width).FirstOrDefault();
            if (v != null)
                return v.Bounds;

            // 기본 1024x768
            return new Rectangle(0, 0, 1024, 768);
        }
    }
}
