// Stand-in for the engine's Win32Exposure helper, which EngineInterop uses to reach user32 from managed code.
using System;
using System.Runtime.InteropServices;

internal static class Win32Exposure
{
    [DllImport("user32.dll")]
    public static extern IntPtr SetFocus(IntPtr hWnd);
}
