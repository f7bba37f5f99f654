using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using AlreVio.StateFlow;
using AlreVio.Windows;
using AlreVio.ZenmezoUserExperience;
using Telranix.PrintArtist.InterOp;

namespace AlreVio
{
    /// <summary>
    /// The program: loads the string table, lets only one instance run, reads the licence state,
    /// starts loading the content, then opens the main window on the home page.
    /// </summary>
    public class App : Application
    {
        /// <summary>
        /// The compiled string table (AlreVio/Strings/StringTable.xaml) and the application-wide
        /// resources (AlreVio/AppResources.xaml).
        /// </summary>
        private const string StringTableUri = "/ZENMEZO;component/AlreVio/Strings/StringTable.xaml";
        private const string AppResourcesUri = "/ZENMEZO;component/AlreVio/AppResources.xaml";

        public App()
        {
            Resources.MergedDictionaries.Add((ResourceDictionary)Application.LoadComponent(new Uri(AppResourcesUri, UriKind.Relative)));
        }

        #region Members the program reads

        /// <summary>
        /// Every UI text by key.
        /// </summary>
        public static Dictionary<string, string> StrDict { get; private set; }

        public static ZENMEZOStateMachine NavigationService { get; private set; }

        public static Shell Shell { get; private set; }

        public static bool IsTrial
        {
            get { return LicenseState.IsTrial; }
        }

        public static bool IsSupportTrial
        {
            get { return LicenseState.IsSupportTrial; }
        }

        public static string GetSerialNumber()
        {
            return LicenseState.GetSerialNumber();
        }

        /// <summary>
        /// Called by the upgrade window once the licence server has activated the key.
        /// </summary>
        public static void SetLicenseProperties(string licenseKey, string activationKey, string hardwareId)
        {
            LicenseState.SetLicenseProperties(licenseKey, activationKey, hardwareId);
        }

        #endregion

        #region Start

        [STAThread]
        public static void Main()
        {
            App app = new App();

            // The string table comes first: the single-instance message already reads it.
            StrDict = LoadStringTable();

            if (OneInstanceApp.IsAlreadyRunning())
            {
                return;
            }

            LicenseState.Resolve();

            if (ZENMEZOUserExperience.IsEnabled)
            {
                ZENMEZOUserExperience.Start(ConfigReader.IsZENMEZOSelect ? ZenmezoUeProductID.ZENMEZOSelect : ZenmezoUeProductID.ZENMEZO,
                    ConfigReader.GetProductVersionStringFromAssemblyInfo());
            }

            // The content catalogues load in the background; the pages that need them wait
            // through ContentWaitSync, which counts its timeout from here.
            ContentWaitSync.BeginLoadTime = DateTime.Now;
            ZENMEZOContentAsyncLoader.Load(DbPathManager.LayoutDatabasePath);
            ZENMEZOContentAsyncLoader.Load(DbPathManager.BlankLayoutDatabasePath);
            ZENMEZOContentAsyncLoader.Load(DbPathManager.GraphicDatabasePath);
            ZENMEZOContentAsyncLoader.Load(DbPathManager.QuoteDatabasePath);

            NavigationService = new ZENMEZOStateMachine();
            Shell = new Shell();
            app.Run(Shell);

            PrintArtistNetShell.Properties.Settings.Default.Save();
            OneInstanceApp.Close();
        }

        private static Dictionary<string, string> LoadStringTable()
        {
            Dictionary<string, string> table = new Dictionary<string, string>();
            ResourceDictionary strings = (ResourceDictionary)Application.LoadComponent(new Uri(StringTableUri, UriKind.Relative));
            foreach (DictionaryEntry entry in strings)
            {
                table[(string)entry.Key] = (string)entry.Value;
            }
            return table;
        }

        #endregion
    }
}
