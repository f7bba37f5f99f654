/*
 * Signals a named cross-process event so other processes learn that the database changed; when the
 * event cannot be opened, for instance because no process created it, the handle is zero and
 * nothing happens.
 */
using System;
using Telranix.AddressBook.CommonUtil;
using System.Security.AccessControl;

namespace Telranix.AddressBook.DataLayer.DataObject
{
    internal class DBModificationNotifyer
    {
        public static void DoNotify()
        {
            System.IntPtr hEvent = Win32APIs.OpenEvent(Win32APIs.EVENT_ALL_ACCESS, false, @"NovelDatabaseChanged");
            if (System.IntPtr.Zero != hEvent)
            {
                // notify other process
                Win32APIs.SetEvent(hEvent);
                Win32APIs.CloseHandle(hEvent);
            }
        }
    }
}
