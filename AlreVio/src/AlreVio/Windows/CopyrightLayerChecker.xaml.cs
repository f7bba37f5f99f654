/*
 * Batch-checks every .lyt layout under a chosen folder tree in one of two modes picked by radio
 * buttons. Browse fills the path box and stores the folder in application settings. Check opens
 * each layout, hosts a fresh view in viewholder, and then either rewrites its calendar date range
 * or normalizes its back of card, saving documents it changed. A text report of the normalized
 * layouts goes to textbox1 once every file has been tried.
 */
using Microsoft.Win32;
using MonetData.ObjectProperty.ElementProperty;
using MonetEngine;
using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;


namespace AlreVio.Windows
{
    public partial class CopyrightLayerChecker : Window
    {
        public CopyrightLayerChecker()
        {
            InitializeComponent();
        }

        private void buttonBrowse_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();
            dlg.SelectedPath = PrintArtistNetShell.Properties.Settings.Default.DesignerLastAccessDiskPath;
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                PrintArtistNetShell.Properties.Settings.Default.DesignerLastAccessDiskPath = dlg.SelectedPath;
                textBox1.Text = dlg.SelectedPath;
            }
        }

        private void buttonCheck_Click(object sender, RoutedEventArgs e)
        {
            bool layer = radioLogo.IsChecked.Value;
            bool calendar = radioCalendar.IsChecked.Value;

            string path1 = textBox1.Text;
            // A missing folder ends the handler with no report and no completion message.
            if (!Directory.Exists(path1))
                return;
            string[] filenames = Directory.GetFiles(path1, "*.lyt", SearchOption.AllDirectories);
            StringBuilder sb = new StringBuilder();
            foreach (string filename in filenames)
            {
                bool isOtherProject = filename.Contains(@"\Other Project");
                bool isSpecialProject = filename.Contains(@"\3D Project") 
                    || filename.Contains(@"\Announcement") 
                    || filename.Contains(@"\Invitation") 
                    || filename.Contains(@"\Note Card") 
                    || filename.Contains(@"\Photo Frame");
                // In logo mode, layouts under "\Other Project" are skipped unless the path also
                // names one of the listed folders, and matching is case-sensitive. Example:
                // ...\Other Project\a.lyt is skipped, while ...\Other Project\Invitation\a.lyt is
                // checked.
                bool flag = isOtherProject && !isSpecialProject;
                if (flag && layer)
                    continue;
                // Any exception while opening, checking or saving a file is swallowed and the loop
                // moves on, so that file does not appear in the report.
                try
                {
                    // Tears down the previously hosted view before the next document opens, so
                    // viewholder holds only one view.
                    if (viewholder.Child != null) (viewholder.Child as MonetView).Destory(true, false);
                    MonetDocument doc = Shell.OpenDocument(filename);

                    MonetView view = MonetEngine.MonetView.CreateView(doc, false);
                    viewholder.Child = view;
                    // Forces a layout pass so the new view is arranged before its controllers are
                    // queried.
                    UpdateLayout();

                    // Calendar mode wins when a calendar is found on the page; otherwise the layer
                    // branch runs only if logo mode is checked. The new range is derived from a
                    // fixed reference date by InitCalendarDates.
                    if (calendar && view.CalendarController.SelectCalendarOnPage())
                    {
                        MonetCalendar mc = view.CalendarController.GetCalendarProperties();
                        DateTime set = new DateTime(2020, 5, 8);
                        DayOfWeek firstDayOfWeek;
                        DateTime startDate, endDate;
                        AlreVio.NavigationPages.ArtStudioPage.InitCalendarDates(mc.CalendarType, set, out firstDayOfWeek, out startDate, out endDate);
                        view.CalendarController.DoSetCalendarDateRange(startDate, endDate, firstDayOfWeek);
                        view.Document.Save();
                    }
                    else if (layer)
                    {
                        MonetDocument.FeedCalendarDate = null;
                        string details;
                        // Only layouts that fail the check are saved and reported, each as its
                        // path, indented details and a blank line.
                        if (!view.CheckAndNormalizeBackOfCard(out details))
                        {
                            view.Document.Save();

                            sb.AppendLine(filename);
                            sb.AppendLine("    " + details);
                            sb.AppendLine();
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            textbox1.Text = sb.ToString();
            StyleMessageBox.Show(App.StrDict["strDone"]);
        }
    }
}
