using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using AlreVio.Windows;
using MonetEngine;
using PAShell.Feature.Analyse;
using Telranix.PrintArtist.InterOp;

namespace AlreVio
{
    /// <summary>
    /// Main window: the content service (ESD) menu jobs and the designer's template checks.
    /// </summary>
    public partial class Shell
    {
        /// <summary>
        /// True in the editions that download their content from the content service.
        /// </summary>
        public static bool ESDVersion
        {
            get
            {
                return ConfigReader.IsZENMEZODlxESD || ConfigReader.IsZENMEZOStdESD || ConfigReader.IsZENMEZOExpressESD;
            }
        }

        /// <summary>
        /// Fetches the catalogue updates now, off the UI thread; they are unpacked into the
        /// catalogues at the next start. In the ESD edition the service must answer first.
        /// </summary>
        private void OnCheckUpdates(object sender, RoutedEventArgs e)
        {
            if (ESDVersion && !ContentBroswer.Core.ESDConnectionManager.CheckESDServerConnected())
            {
                return;
            }

            Mouse.OverrideCursor = Cursors.Wait;
            Thread thread = new Thread(new ThreadStart(() =>
            {
                bool found = false;
                try
                {
                    found = ZENMEZOContentAsyncLoader.CheckUpdates();
                }
                catch (IOException)
                {
                    // An update folder that can't be read counts as no update found.
                }
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    Mouse.OverrideCursor = null;
                    StyleMessageBox.Show(this, found ? App.StrDict["strUpdatesReadyNextStart"] : App.StrDict["strNoUpdatesFound"]);
                }));
            }));
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Deletes the downloaded updates, graphics, layouts and thumbnails (ClearESDCache) and
        /// says whether every file went.
        /// </summary>
        private void OnCleanupESDCache(object sender, RoutedEventArgs e)
        {
            ClearESDCache clearWindow = new ClearESDCache();
            clearWindow.Owner = this;
            bool? result = clearWindow.ShowDialog();
            StyleMessageBox.Show(this, result == true ? App.StrDict["strClearESDCacheDone"] : App.StrDict["strClearESDCacheFailed"]);
        }

        private void OnCheckCopyrightLayer(object sender, RoutedEventArgs e)
        {
            CopyrightLayerChecker checker = new CopyrightLayerChecker();
            checker.Owner = this;
            checker.ShowDialog();
        }

        /// <summary>
        /// The folder the designer picks, starting at the last one; null when cancelled.
        /// </summary>
        private static string PickDesignerFolder()
        {
            using (System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog())
            {
                dlg.SelectedPath = PrintArtistNetShell.Properties.Settings.Default.DesignerLastAccessDiskPath;
                if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return null;
                }
                PrintArtistNetShell.Properties.Settings.Default.DesignerLastAccessDiskPath = dlg.SelectedPath;
                return dlg.SelectedPath;
            }
        }

        /// <summary>
        /// Opens and saves again every layout under a chosen folder, so they are written in the
        /// current format; the ones that fail are listed.
        /// </summary>
        private void OnBatchResave(object sender, RoutedEventArgs e)
        {
            string folder = PickDesignerFolder();
            if (folder == null)
            {
                return;
            }

            string[] filenames = Directory.GetFiles(folder, "*.lyt", SearchOption.AllDirectories);
            StringBuilder failed = new StringBuilder();
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                foreach (string filename in filenames)
                {
                    try
                    {
                        MonetDocument doc = OpenDocument(filename);
                        bool saved = doc.Save();
                        doc.Close();
                        if (!saved)
                        {
                            failed.AppendLine(filename);
                        }
                    }
                    catch (Exception)
                    {
                        failed.AppendLine(filename);
                    }
                }
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }

            string message = App.StrDict["strDone"];
            if (failed.Length > 0)
            {
                message += Environment.NewLine + App.StrDict["strBatchResaveFailed"] + Environment.NewLine + failed.ToString();
            }
            StyleMessageBox.Show(this, message);
        }

        /// <summary>
        /// Analyses every XML template under a chosen folder (XMLTemplateAnalyser): corrupted
        /// templates, fonts not installed, graphics not in the graphics folder, embedded graphics,
        /// and the fonts and graphics used. The report is written to a chosen text file.
        /// </summary>
        private void OnCheckTemplates(object sender, RoutedEventArgs e)
        {
            string folder = PickDesignerFolder();
            if (folder == null)
            {
                return;
            }

            Microsoft.Win32.SaveFileDialog saveDialog = new Microsoft.Win32.SaveFileDialog();
            saveDialog.InitialDirectory = folder;
            saveDialog.FileName = "TemplateCheck.txt";
            saveDialog.Filter = "*.txt|*.txt";
            if (saveDialog.ShowDialog(this) != true)
            {
                return;
            }

            AnalyseParam param = new AnalyseParam();
            param.SourcePath = folder;
            param.DestinPath = saveDialog.FileName;
            param.GraphicPath = ConfigReader.GetConfigValue(ConfigReader.GraphicsKey) as string;
            param.FontPath = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
            param.CheckMissingGraphics = Directory.Exists(param.GraphicPath);
            param.CheckMissingFonts = Directory.Exists(param.FontPath);
            param.CheckEmbededGraphics = true;
            param.CollectUsedFonts = true;
            param.CollectUsedGraphics = true;
            param.Analyser = new XMLTemplateAnalyser();

            string reason;
            if (!param.CheckValid(out reason))
            {
                StyleMessageBox.Show(this, reason);
                return;
            }

            // The names the checks compare with: the installed font families and the file names
            // under the graphics folder.
            HashSet<string> installedFonts = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            if (param.CheckMissingFonts)
            {
                foreach (FontFamily family in Fonts.GetFontFamilies(param.FontPath))
                {
                    foreach (string name in family.FamilyNames.Values)
                    {
                        installedFonts.Add(name);
                    }
                }
            }
            HashSet<string> graphicFiles = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            if (param.CheckMissingGraphics)
            {
                foreach (string file in Directory.GetFiles(param.GraphicPath, "*.*", SearchOption.AllDirectories))
                {
                    graphicFiles.Add(Path.GetFileName(file));
                }
            }

            string[] templates = Directory.GetFiles(param.SourcePath, "*.xml", SearchOption.AllDirectories);
            AnalyseSummary summary = new AnalyseSummary();
            summary.TemplateCount = templates.Length;
            StringBuilder details = new StringBuilder();

            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                foreach (string template in templates)
                {
                    AnalyseResult result = new AnalyseResult();
                    result.TemplateSize = new FileInfo(template).Length;
                    result.MissingFonts = new List<string>();
                    result.MissingGraphics = new List<string>();
                    result.UsedFonts = new List<string>();
                    result.UsedGraphics = new List<string>();
                    try
                    {
                        if (!param.Analyser.Open(template))
                        {
                            throw new FileNotFoundException(template);
                        }
                        List<string> fonts = new List<string>();
                        List<string> graphics = new List<string>();
                        param.Analyser.GetFonts(ref fonts);
                        param.Analyser.GetGraphics(ref graphics);
                        param.Analyser.Close();

                        foreach (string font in fonts)
                        {
                            if (string.IsNullOrEmpty(font))
                                continue;
                            result.UsedFonts.Add(font);
                            if (param.CheckMissingFonts && !installedFonts.Contains(font))
                                result.MissingFonts.Add(font);
                        }
                        foreach (string graphic in graphics)
                        {
                            // A graphic with no file link is stored inside the template.
                            if (string.IsNullOrEmpty(graphic))
                            {
                                result.EmbededGraphicCount++;
                                continue;
                            }
                            result.UsedGraphics.Add(graphic);
                            if (param.CheckMissingGraphics && !graphicFiles.Contains(Path.GetFileName(graphic)))
                                result.MissingGraphics.Add(graphic);
                        }
                    }
                    catch (Exception)
                    {
                        result.IsCorrupted = true;
                    }

                    result.ShouldReport = result.IsCorrupted || result.MissingFonts.Count > 0 || result.MissingGraphics.Count > 0
                        || (param.CheckEmbededGraphics && result.EmbededGraphicCount > 0);

                    if (result.IsCorrupted)
                        summary.AllCorruptedTemplates.Add(template);
                    if (result.MissingFonts.Count > 0)
                        summary.AllMissingFontTemplates.Add(template);
                    if (result.MissingGraphics.Count > 0)
                        summary.AllMissingGraphicTemplates.Add(template);
                    if (param.CheckEmbededGraphics && result.EmbededGraphicCount > 0)
                        summary.AllGraphicEmbeddedTemplates.Add(template);
                    summary.AllMissingFonts.AddRange(result.MissingFonts);
                    summary.AllMissingGraphics.AddRange(result.MissingGraphics);
                    if (param.CollectUsedFonts)
                        summary.AllUsedFonts.AddRange(result.UsedFonts);
                    if (param.CollectUsedGraphics)
                        summary.AllUsedGraphics.AddRange(result.UsedGraphics);

                    if (result.ShouldReport)
                    {
                        summary.IncorrectTemplateCount++;
                        details.AppendLine(template + " (" + result.TemplateSize + " bytes)");
                        if (result.IsCorrupted)
                            details.AppendLine("    corrupted");
                        foreach (string font in result.MissingFonts)
                            details.AppendLine("    missing font: " + font);
                        foreach (string graphic in result.MissingGraphics)
                            details.AppendLine("    missing graphic: " + graphic);
                        if (result.EmbededGraphicCount > 0)
                            details.AppendLine("    embedded graphics: " + result.EmbededGraphicCount);
                    }
                    summary.TemplateAnalysed++;
                }
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }

            summary.RemoveDuplicates();

            StringBuilder report = new StringBuilder();
            void AppendReportList(string title, List<string> items)
            {
                report.AppendLine();
                report.AppendLine(title + ": " + items.Count);
                foreach (string item in items)
                {
                    report.AppendLine("    " + item);
                }
            }

            report.AppendLine("Templates: " + summary.TemplateCount + ", analysed: " + summary.TemplateAnalysed + ", to check: " + summary.IncorrectTemplateCount);
            report.AppendLine();
            report.Append(details.ToString());
            AppendReportList("Corrupted templates", summary.AllCorruptedTemplates);
            AppendReportList("Templates with missing fonts", summary.AllMissingFontTemplates);
            AppendReportList("Missing fonts", summary.AllMissingFonts);
            AppendReportList("Templates with missing graphics", summary.AllMissingGraphicTemplates);
            AppendReportList("Missing graphics", summary.AllMissingGraphics);
            AppendReportList("Templates with embedded graphics", summary.AllGraphicEmbeddedTemplates);
            AppendReportList("Used fonts", summary.AllUsedFonts);
            AppendReportList("Used graphics", summary.AllUsedGraphics);
            File.WriteAllText(param.DestinPath, report.ToString());

            StyleMessageBox.Show(this, App.StrDict["strDone"]);
        }
    }
}
