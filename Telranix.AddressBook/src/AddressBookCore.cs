/*
 * Helpers for the address book application: copying contacts from an Access database into SQL CE,
 * listing Contact properties marked with ContactFieldAttribute, exporting mail-merge fields as a
 * DataTable, and relaunching the reminder process. The data helpers point the shared static
 * ContactDao.CurrentDb at a database before calling ContactDao, so they change state that other
 * callers see. GetAllData takes its columns from GetPropertyNames, and RestartReminderApp
 * relaunches through StartReminderAppFromRegistryKey.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Xml.Serialization;
using Telranix.AddressBook.CommonUtil;
using Telranix.AddressBook.DataLayer;
using Telranix.AddressBook.DataLayer.BusinessObject;
using Telranix.AddressBook.DataLayer.DataObject;
using Telranix.AddressBook.DataLayer.Helper;
using CommonUtilLibrary.UI;
using System.Data;


namespace Telranix.AddressBook
{
    public static class AddressBookCore
    {
        /// <summary>
        /// RestartReminderApp does nothing unless a named event with this name can be opened.
        /// </summary>
        public static readonly string REMINDER_APP_EVENT_NAME      = "ReminderAppRunning";
        public static readonly string REMINDER_APP_TERMINATE       = "ReminderAppTerminate";

        /// <summary>
        /// Reads all contacts from the Access file sOldAccess and writes them to the SQL CE file
        /// sNewSQLCE with one BatchInsert. ContactDao reads and writes through its static
        /// CurrentDb, so the method switches CurrentDb between the two databases. Exceptions are
        /// shown in a message box and not rethrown. The old database is deleted only when bDelOld
        /// is true and the insert did not throw.
        /// </summary>
        public static void ImportOldAddressBook(string sOldAccess, string sNewSQLCE, bool bDelOld)
        {
            Db orgDb = ContactDao.CurrentDb;
            try
            {
                Db oldDb = new Db(new AccessDbImp(sOldAccess));

                ContactDao.CurrentDb = oldDb;
                ContactList allContacts = ContactDao.GetAllContacts();

                Db newDb = new Db(new SqlCeDbImp(new SqlCeDbImp.ConnectionInfo(sNewSQLCE, "")));

                ContactDao.CurrentDb = newDb;
                ContactDao.BatchInsert(allContacts, null);

                if (bDelOld)
                    oldDb.DeleteDatabase();

            }
            catch (Exception ex)
            {
                StyleMessageBox.Show(ex.Message);
            }
            finally
            {
                // Restored whether or not any step throws.
                ContactDao.CurrentDb = orgDb;
            }
        }

        public enum FieldAttributeEnum
        {
            All, VisibleInSearchMenu, MailMerge
        }

        /// <summary>
        /// Keeps only the public Contact properties that carry ContactFieldAttribute. All takes
        /// each of them, and the other values take only those whose matching flag is set. Names
        /// follow the order GetProperties returns them, and if none qualify the result is an empty
        /// array.
        /// </summary>
        public static string[] GetPropertyNames(FieldAttributeEnum type)
        {
            List<string> propertyList = new List<string>();
            PropertyInfo[] allPropertyInfo = typeof(Contact).GetProperties();

            foreach (PropertyInfo pInfo in allPropertyInfo)
            {
                ContactFieldAttribute fieldAttribute = Attribute.GetCustomAttribute(pInfo, typeof(ContactFieldAttribute))
                                                            as ContactFieldAttribute;
                if (null != fieldAttribute)
                {
                    switch (type)
                    {
                        case FieldAttributeEnum.All:
                            propertyList.Add(pInfo.Name);
                            break;

                        case FieldAttributeEnum.VisibleInSearchMenu:
                            if (fieldAttribute.VisibleInSearchMenu)
                                propertyList.Add(pInfo.Name);
                            break;

                        case FieldAttributeEnum.MailMerge:
                            if (fieldAttribute.MailMerge)
                                propertyList.Add(pInfo.Name);
                            break;
                    }
                }
            }

            return propertyList.ToArray();
        }

        /// <summary>
        /// Returns null when the configured file name is null or empty. Otherwise the table has one
        /// column per mail-merge property and one row per contact. ContactDao.CurrentDb is left
        /// pointing at the new Db created here.
        /// </summary>
        public static System.Data.DataTable GetAllData()
        {
            System.Data.DataTable dt = null;
            string dbFileName = Configuration.AddressBookDBFileName;

            if (!string.IsNullOrEmpty(dbFileName))
            {
                dt = new System.Data.DataTable("AddressBook Contacts");

                SqlCeDbImp.ConnectionInfo connInfo = new SqlCeDbImp.ConnectionInfo(dbFileName, string.Empty);
                IDbImp dbImp = new SqlCeDbImp(connInfo);
                ContactDao.CurrentDb = new Db(dbImp);
                ContactList contactList = ContactDao.GetAllContacts();

                string[] propertyNames = GetPropertyNames(FieldAttributeEnum.MailMerge);

                // build the table schema.
                foreach (string s in propertyNames)
                {
                    dt.Columns.Add(s);
                }

                // fill the rows from the contacts.
                Type contactType = typeof(Contact);
                foreach (Contact contact in contactList)
                {
                    System.Data.DataRow dr = dt.NewRow();

                    foreach (System.Data.DataColumn col in dt.Columns)
                    {
                        // Column names are property names, so this lookup finds the matching
                        // Contact property.
                        PropertyInfo pInfo = contactType.GetProperty(col.ColumnName);
                        dr[col.ColumnName] = pInfo.GetValue(contact, null);
                    }

                    dt.Rows.Add(dr);
                }
            }

            return dt;
        }

        /// <summary>
        /// The Run value must be a quoted path followed by arguments. For "app.exe" /min,
        /// Split('"') gives an empty string, app.exe and " /min", so Length is 3 and the arguments
        /// become /min. Values with no quotes or with several quoted parts start nothing, and so
        /// does a path to a missing file. Every exception is swallowed, so a missing Run key also
        /// just returns.
        /// </summary>
        public static void StartReminderAppFromRegistryKey(string keyName)
        {
            try
            {
                Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", false);

                string startString = rk.GetValue(keyName) as string;

                if (!string.IsNullOrEmpty(startString))
                {
                    string[] strs = startString.Split('"');
                    if (3 == strs.Length
                        && System.IO.File.Exists(strs[1]))
                    {
                        Process process = new Process();
                        process.StartInfo.FileName = strs[1];
                        process.StartInfo.Arguments = strs[2].Trim();
                        process.Start();
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// The event handle is closed at once, since only whether the event exists is tested. The
        /// method kills the first process whose name contains ReminderApp, waits up to 5000 ms on
        /// it, then relaunches from the Run value named appid. If no process matches, nothing is
        /// relaunched.
        /// </summary>
        public static void RestartReminderApp(string appid)
        {
            IntPtr handle = IntPtr.Zero;
            handle = Win32APIs.OpenEvent(0x1F0003u, false, AddressBookCore.REMINDER_APP_EVENT_NAME);
            if (IntPtr.Zero != handle)
            {
                Win32APIs.CloseHandle(handle);
                handle = IntPtr.Zero;
                IntPtr process = System.IntPtr.Zero;
                foreach (Process specificProcess in Process.GetProcesses())
                {
                    if (specificProcess.ProcessName.Contains("ReminderApp"))
                    {
                        // Taken before Kill so that the wait below can use the killed process's
                        // handle.
                        process = specificProcess.Handle;
                        specificProcess.Kill();
                        break;
                    }
                }

                if (System.IntPtr.Zero != process)
                {
                    uint state = Win32APIs.WaitForSingleObject(process, 5000);

                    //signaled or timeout.
                    if ((0 == state || 258u == state))
                    {
                        AddressBookCore.StartReminderAppFromRegistryKey(appid);
                    }
                }                
            }
        }
    }
}
