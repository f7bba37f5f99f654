using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using AlreVio.NavigationPages;
using AlreVio.Windows;
using ContentManagement.DataModel;
using ContentManagement.Interface;
using MonetData.Enum;
using MonetData.Struct;
using MonetEngine;
using MonetEngine.Controller;
using PrintArtistNetShell;
using PrintArtistNetShell.Windows;
using Telranix.PrintArtist.InterOp;

namespace AlreVio
{
    /// <summary>
    /// The printing commands of the main window: preview, print setup, two-sided printing setup,
    /// stock change, print quality and matching envelopes.
    /// </summary>
    public partial class Shell
    {
        #region Printing commands

        /// <summary>
        /// Leaves the art studio for the print preview of the active view.
        /// </summary>
        private void PreviewCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            EndPhotoFrameEditing.DoIt();
            App.NavigationService.GotoPrint(ActiveView);
            e.Handled = true;
        }

        private void PreviewCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsViewAvailable && !ReferenceEquals(App.NavigationService.PrintState, App.NavigationService.CurrentState);
            e.Handled = true;
        }

        /// <summary>
        /// In the print preview the chosen printer goes straight to the previewed document;
        /// elsewhere it becomes the printer setting the next preview and print use.
        /// </summary>
        private void PrintSetupCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (ReferenceEquals(App.NavigationService.PrintState, App.NavigationService.CurrentState))
            {
                pagePrint.ShowPrintSetup();
            }
            else
            {
                PrinterSetting setting = (pagePrint.PrinterSetting != null) ? pagePrint.PrinterSetting.Clone() : null;
                if (setting == null)
                {
                    setting = new PrinterSetting();
                    PrinterController.GetPrinterSetting(null, ref setting);
                }
                PrintSetupWindow win = new PrintSetupWindow() { PrinterSetting = setting, Owner = this };
                if (win.ShowDialog() == true)
                {
                    pagePrint.PrinterSetting = win.PrinterSetting;
                    PrinterController.SetPrinterSetting(win.PrinterSetting);
                    PrintPreviewPage.UELogPrinterSetting(win.PrinterSetting);
                }
            }
            e.Handled = true;
        }

        private void PrintSetupCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        private void ConfigTwoSidedPrintingCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            StartTwoSidedPrintingWizard();
            e.Handled = true;
        }

        private void ConfigTwoSidedPrintingCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        private void StartTwoSidePrintWizardDialogCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            StartTwoSidedPrintingWizard();
            e.Handled = true;
        }

        private void StartTwoSidePrintWizardDialogCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        /// <summary>
        /// Runs the two-sided printing wizard for the printer the print uses (the default printer
        /// before any print setup); finishing it stores the answers for that printer.
        /// </summary>
        private void StartTwoSidedPrintingWizard()
        {
            string printerName = null;
            if (pagePrint.PrinterSetting != null)
            {
                printerName = pagePrint.PrinterSetting.PrinterName;
                PrintPreviewPage.LoadTwoSidedAnswers(printerName);
            }
            DuplexPrintingWizWindow wiz = new DuplexPrintingWizWindow();
            wiz.Owner = this;
            if (printerName != null)
            {
                wiz.PrinterName = printerName;
            }
            wiz.Title += " - [ " + wiz.PrinterName + " ]";
            if (wiz.ShowDialog() == true)
            {
                PrintPreviewPage.UELogDuplexSetting(wiz.PrinterName);
            }
        }

        /// <summary>
        /// Changes the project's stock (paper size and margins) in the dimensions dialog, on a
        /// preview of the active document; OK applies the new dimensions to the document.
        /// </summary>
        private void StartChangeStockDialogCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            EndPhotoFrameEditing.DoIt();

            MonetPreviewView previewView = MonetPreviewView.CreatePreview(ActiveView.Document, PreviewType.PROJECT_PREVIEW);
            previewView.SetWorkspaceColor(Color.FromArgb(0xFF, 200, 240, 216));

            FaceDimensions faceDimensions = new FaceDimensions();
            ActiveView.DimensionsController.GetFaceDimensions(ref faceDimensions, true);

            SimpleDimensionsWindow win = new SimpleDimensionsWindow();
            win.Owner = this;
            win.SetPreviewControl(previewView);
            win.FaceDimensions = faceDimensions;
            win.Title = App.StrDict["strChangeStock"];
            if (win.ShowDialog() == true)
            {
                ActiveView.DimensionsController.DoEditDocDimensions(win.FaceDimensions, null, win.ResizeObjectToProject);
            }
            e.Handled = true;
        }

        private void StartChangeStockDialogCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsViewAvailable;
            e.Handled = true;
        }

        /// <summary>
        /// Switches high quality printing over; the checkable menu item passes itself and shows
        /// the new state. (The command binding runs CanExecute just before, which puts the item's
        /// check back on the flag, so the item's own toggle can't be read here.)
        /// </summary>
        private void SetPrintHighQualityCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MenuItem item = e.Parameter as MenuItem;
            bool highQuality = !PrinterController.GetHighQualityPrintFlag();
            PrinterController.SetHighQualityPrintFlag(highQuality);
            if (item != null)
            {
                item.IsChecked = highQuality;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Keeps the menu item's check mark on the engine's flag (the advanced options can change
        /// it too).
        /// </summary>
        private void SetPrintHighQualityCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            MenuItem item = e.Parameter as MenuItem;
            if (item != null)
            {
                item.IsChecked = PrinterController.GetHighQualityPrintFlag();
            }
            e.CanExecute = true;
            e.Handled = true;
        }

        /// <summary>
        /// Switches the stored preference over and marks the layouts' matching envelopes again;
        /// the checkable menu item passes itself and shows the new state (as for high quality
        /// printing).
        /// </summary>
        private void SetSuggestMatchingEnvelopesCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MenuItem item = e.Parameter as MenuItem;
            bool suggest = !PrintArtistNetShell.Properties.Settings.Default.SuggestMatchingEnvelopes;
            PrintArtistNetShell.Properties.Settings.Default.SuggestMatchingEnvelopes = suggest;
            PrintArtistNetShell.Properties.Settings.Default.Save();
            ContentRoot.InitMatchingEnvelopes();
            if (item != null)
            {
                item.IsChecked = suggest;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Keeps the menu item's check mark on the stored preference.
        /// </summary>
        private void SetSuggestMatchingEnvelopesCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            MenuItem item = e.Parameter as MenuItem;
            if (item != null)
            {
                item.IsChecked = PrintArtistNetShell.Properties.Settings.Default.SuggestMatchingEnvelopes;
            }
            e.CanExecute = true;
            e.Handled = true;
        }

        #endregion

        #region Designer and home page

        /// <summary>
        /// Designer check: lists the card templates marked as having a matching envelope whose
        /// envelope is missing from the layout catalogue.
        /// </summary>
        private void OnMatchingEnvelopes(object sender, RoutedEventArgs e)
        {
            StorageCategory layoutRoot = ContentRoot.LayoutRoot as StorageCategory;
            if (layoutRoot == null)
            {
                return;
            }

            List<IContent> withEnvelope = layoutRoot.GetContentList(c => (c is IMatchSupport) && ((IMatchSupport)c).Envelope && (c is ILaxAexContent));
            StringBuilder missing = new StringBuilder();
            foreach (IContent content in withEnvelope)
            {
                string relativePath = ((ILaxAexContent)content).RelativePath;
                if (MatchingTemplateHelper.GetMatchingEnvelopeContent(relativePath) == null)
                {
                    missing.AppendLine(relativePath);
                }
            }

            if (missing.Length == 0)
            {
                StyleMessageBox.Show(string.Format(App.StrDict["strMatchingEnvelopesAllFound"], withEnvelope.Count), App.StrDict["strMatchingEnvelopes"]);
            }
            else
            {
                StyleMessageBox.Show(App.StrDict["strMatchingEnvelopesMissing"] + Environment.NewLine + missing.ToString(), App.StrDict["strMatchingEnvelopes"]);
            }
        }

        /// <summary>
        /// The home page's papers button opens the web page of the special papers.
        /// </summary>
        public static void GoToHallmarkPapers()
        {
            try
            {
                Process.Start(ConfigReader.PapersUrl);
            }
            catch (Exception ex)
            {
                StyleMessageBox.Show(ex.Message);
            }
        }

        #endregion
    }
}
