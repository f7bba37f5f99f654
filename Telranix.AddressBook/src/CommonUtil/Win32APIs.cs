/*
 * Declares P/Invoke signatures and constants for kernel32 event objects and waits, user32 window
 * flashing and the HTML Help control. Callers such as Scheduler use them to create, signal, wait
 * on and close named events shared between threads or processes.
 */
using System;
using System.Runtime.InteropServices;

namespace Telranix.AddressBook.CommonUtil
{
    public class Win32APIs
    {
        #region Constants
        public const UInt32 STANDARD_RIGHTS_REQUIRED = 983040;
        public const UInt32 SYNCHRONIZE = 1048576;

        public const UInt32 EVENT_ALL_ACCESS = 2031619;

        public const uint STATUS_WAIT_0 = 0;

        /// <summary>
        /// WaitForMultipleObjects returns WAIT_OBJECT_0 plus the index of the signaled handle.
        /// WAIT_TIMEOUT can only come back when the timeout is finite, and INFINITE disables the
        /// timeout.
        /// </summary>
        public const UInt32 WAIT_OBJECT_0 = (0);
        public const UInt32 WAIT_TIMEOUT = 258;
        public const UInt32 INFINITE = 0xffffffff;

        public const UInt32 ERROR_ALREADY_EXISTS = 183;

        /// <summary>
        /// Values for the uint command argument of HtmlHelp, cast from this enum.
        /// </summary>
        public enum HTMLHelpCommand
        {
            HH_DISPLAY_TOPIC = 0,
            HH_DISPLAY_TOC = 1,
            HH_DISPLAY_INDEX = 2,
            HH_DISPLAY_SEARCH = 3,
            HH_HELP_CONTEXT = 15,
            HH_CLOSE_ALL = 18
        }
        #endregion

        #region Events
        /// <summary>
        /// OpenEvent and CreateEvent return zero on failure, and each nonzero handle they return is
        /// released with CloseHandle.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern IntPtr OpenEvent(UInt32 dwDesiredAccess, bool bInheritHandle, string lpName);
        [DllImport("kernel32.dll")]
        public static extern IntPtr CreateEvent(IntPtr lpEventAttributes, bool bManualReset, bool bInitialState, string lpName);
        [DllImport("kernel32.dll")]
        public static extern bool SetEvent(IntPtr hEvent);
        [DllImport("kernel32.dll")]
        public static extern bool CloseHandle(IntPtr hHandle);
        [DllImport("kernel32.dll")]
        public static extern UInt32 WaitForMultipleObjects(UInt32 nCount, IntPtr[] lpHandles, bool bWaitAll, UInt32 dwMilliseconds);
        [DllImport("kernel32.dll")]
        public static extern UInt32 WaitForSingleObject(IntPtr hHandle, UInt32 dwMilliseconds);
        [DllImport("kernel32.dll")]
        public static extern UInt32 GetLastError();
        [DllImport("user32.dll")]
        public static extern UInt32 FlashWindow(IntPtr hWnd, UInt32 invert);
        #endregion Events

        #region Help
        /// <summary>
        /// SetLastError = true lets Marshal.GetLastWin32Error report why HtmlHelp failed.
        /// </summary>
        [DllImport("hhctrl.ocx", SetLastError = true)]
        public static extern IntPtr HtmlHelp(IntPtr hWndCaller, string helpFile, uint command, int data);
        #endregion
    }
}
