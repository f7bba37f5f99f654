using System;
using System.Runtime.InteropServices;

namespace Telranix.PhotoEffectUILib.Controls
{
    /// <summary>
    /// The user32/gdi32 calls the eye dropper reads the screen with (Windows only).
    /// </summary>
    internal static class UnsafeNativeMethods
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct Win32Point
        {
            public int x;
            public int y;

            public Win32Point(int x, int y)
            {
                this.x = x;
                this.y = y;
            }
        }

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetCursorPos(ref Win32Point point);

        [DllImport("gdi32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr CreateDC(string driver, string device, string output, IntPtr initData);

        [DllImport("gdi32.dll")]
        public static extern int GetPixel(IntPtr hdc, int x, int y);

        [DllImport("gdi32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool DeleteDC(IntPtr hdc);
    }
}
