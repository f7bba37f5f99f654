/*
 * Builds the per-user storage paths: a folder under the local application data directory named
 * from the CompanyName and ProductName settings, the database file named by DatabaseFileName
 * inside it, and UserProfile.xml in the same folder. Each path is rebuilt from the settings on
 * every read.
 */
using Telranix.AddressBook.Properties;
using System;
using Telranix.AddressBook.CommonUtil;

namespace Telranix.AddressBook.DataLayer
{
    public class Configuration
    {
        public static string AddressBookDBFilePath
        {
            get
            {
                string DBFilePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) +
                                                       "\\" +
                                                       Settings.Default.CompanyName +
                                                       "\\" +
                                                       Settings.Default.ProductName;

                return DBFilePath;

            }
        }

        public static string AddressBookDBFileName
        {
            get
            {
                return AddressBookDBFilePath + "\\" + Settings.Default.DatabaseFileName;
            }
        }

        public static string UserProfileFileName
        {
            get
            {
                // Same folder as AddressBookDBFilePath, built separately here.
                string userProfilePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) +
                                                        "\\" +
                                                        Settings.Default.CompanyName +
                                                        "\\" +
                                                        Settings.Default.ProductName;

                return userProfilePath + "\\UserProfile.xml";
            }
        }
    }
}
