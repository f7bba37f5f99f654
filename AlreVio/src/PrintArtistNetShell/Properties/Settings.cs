using System.Configuration;

namespace PrintArtistNetShell.Properties
{
    /// <summary>
    /// What the program remembers for the user between runs: the last folders of the open, save,
    /// picture, clip-art and designer dialogs, the print-info prompt, the matching-envelope suggestion
    /// and the preview window size.
    /// Kept per user by the settings provider; Save writes it.
    /// </summary>
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("")]
        public string DefOpenSavePath
        {
            get { return ((string)(this["DefOpenSavePath"])); }
            set { this["DefOpenSavePath"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("")]
        public string PicturePath
        {
            get { return ((string)(this["PicturePath"])); }
            set { this["PicturePath"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("")]
        public string LastClipArtPath
        {
            get { return ((string)(this["LastClipArtPath"])); }
            set { this["LastClipArtPath"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("")]
        public string DesignerLastAccessDiskPath
        {
            get { return ((string)(this["DesignerLastAccessDiskPath"])); }
            set { this["DesignerLastAccessDiskPath"] = value; }
        }

        /// <summary>
        /// Whether the save-print-info prompt is still shown.
        /// </summary>
        [UserScopedSetting()]
        [DefaultSettingValue("True")]
        public bool SavePrintInfo
        {
            get { return ((bool)(this["SavePrintInfo"])); }
            set { this["SavePrintInfo"] = value; }
        }

        /// <summary>
        /// Whether the quick view of a card suggests its matching envelope.
        /// </summary>
        [UserScopedSetting()]
        [DefaultSettingValue("True")]
        public bool SuggestMatchingEnvelopes
        {
            get { return ((bool)(this["SuggestMatchingEnvelopes"])); }
            set { this["SuggestMatchingEnvelopes"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("800")]
        public double PreviewWindowWidth
        {
            get { return ((double)(this["PreviewWindowWidth"])); }
            set { this["PreviewWindowWidth"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("600")]
        public double PreviewWindowHeight
        {
            get { return ((double)(this["PreviewWindowHeight"])); }
            set { this["PreviewWindowHeight"] = value; }
        }
    }
}
