/*
 * Declares two user32 functions and the point struct they share, for converting client coordinates
 * to screen coordinates and moving a window.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;

namespace Launcher
{
    /// <summary>
    /// user32 calls that place the overlay browser over its parent.
    /// </summary>
    public static class Win32
    {
        /// <summary>
        /// Sequential layout matches the native POINT of two 32-bit ints.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct POINT
        {
            public int X;
            public int Y;

            public POINT(Point point)
            {
                // The casts truncate toward zero, so 10.7 becomes 10.
                X = (int)point.X;
                Y = (int)point.Y;
            }
        }

        [DllImport("user32.dll")]
        public static extern bool ClientToScreen(IntPtr hWnd, ref POINT lpPoint);

        [DllImport("user32.dll")]
        public static extern bool MoveWindow(IntPtr hWnd, int X, int Y, int nWidth, int nHeight, bool bRepaint);
    }
}
