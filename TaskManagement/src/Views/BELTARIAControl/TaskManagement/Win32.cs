using System.Runtime.InteropServices;

namespace BELTARIA.TaskManagement.Views.BELTARIAControl.TaskManagement
{
    /// <summary>
    /// The user32 calls WebBrowserInWPF uses to place its hosting form over a WPF element.
    /// </summary>
    internal static class Win32
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct Point
        {
            public int X;
            public int Y;

            public Point(System.Windows.Point point)
            {
                X = (int)point.X;
                Y = (int)point.Y;
            }
        }

        [DllImport("user32.dll")]
        public static extern bool ClientToScreen(System.IntPtr hWnd, ref Point lpPoint);

        [DllImport("user32.dll")]
        public static extern bool MoveWindow(System.IntPtr hWnd, int x, int y, int width, int height, bool repaint);
    }
}
