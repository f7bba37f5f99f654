/*
 * This WPF panel drives the label print preview by turning the document's label setting into a
 * list of mail-merged documents, one per preview page. Initialize sets fit-page and 100% zoom,
 * reads the label setting, picks the merged or non-merged panels and runs the first merge. The
 * shared print document m_printDoc always renders whichever merged document is set into it; paging
 * and printing swap documents into it. Each edit of a setting (nudges, starting row or column,
 * repeat counts) rebinds the property panel and re-runs the merge, which disposes the previous
 * documents. PrintPage must be set before Initialize, because PrinterSetting, Document and
 * ViewHost all read through it.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using MonetData;
using MonetData.Enum;
using MonetData.Struct;
using MonetEngine;
using MonetFramework;
using AlreVio.Windows;
using PrintArtistNetShell.Windows;
using AlreVio.NavigationPages;

namespace AlreVio.UserControls.PrintSetting
{
    /// <summary>
    /// Interaction logic for LabelPrintControl.xaml
    /// </summary>
    public partial class LabelPrintControl : UserControl, IPrintSettingControl
    {
        /// <summary>
        /// Read from the document in Initialize and then edited in place by the handlers, which all
        /// dereference it, so it stays null until Initialize.
        /// </summary>
        private LabelPrintSetting _labelSetting = null;
        /// <summary>
        /// Merged documents, one per preview page, owned by this control; they are disposed before
        /// each new merge and on leaving the preview, and the field is null when none exist.
        /// </summary>
        private List<MonetDocDocument> _listDocDocument = null;

        /// <summary>
        /// Created in Initialize and disposed in LeavePreview; DoMailMerge, the paging methods and
        /// PrintNow only change which merged document it renders.
        /// </summary>
        private MonetEngine.Controller.PrintDocumentOnDocDocument m_printDoc = null;

        public PrintPreviewPage PrintPage { get; set; }

        #region Print Preview Seven controls

        /// <summary>
        /// Zero when no merge has produced a list yet or the list was disposed.
        /// </summary>
        public int PageCount
        {
            get
            {
                int n = 0;
                if (this._listDocDocument != null)
                {
                    n = this._listDocDocument.Count;
                }
                return n;
            }
        }
        /// <summary>
        /// Zero-based and reset to 0 after every merge; NextPage and PrevPage move it without
        /// clamping.
        /// </summary>
        public int PageIndex { get; set; }

        public bool NeedDuplexConfig
        {
            get { return false; }
        }

        public bool NeedEnvelopeConfig
        {
            get { return false; }
        }

        public PrintFoldFormat FoldFormat
        {
            get { return PrintFoldFormat.NONE; }
        }

        /// <summary>
        /// Width and length are each divided by ten times PrintPreviewPage.Inch2millimeter and
        /// formatted as "width x length" with default double formatting.
        /// </summary>
        public void GetPaperDesc(ref string paperDesc, ref string paperSize)
        {
            paperDesc = string.Format("{0}", PrinterSetting.PaperSize);
            paperSize = string.Format("{0}x{1}",
                               PrinterSetting.PaperWidth / (PrintPreviewPage.Inch2millimeter * 10.0),
                               PrinterSetting.PaperLength / (PrintPreviewPage.Inch2millimeter * 10.0));
        }
        #endregion

        public LabelPrintControl()
        {
            InitializeComponent();
            // Hooking Unloaded releases the print document and merged documents when the control
            // leaves the visual tree, even if the page never calls LeavePreview.
            Unloaded += OnUnloaded;
        }

        /// <summary>
        /// Can be called more than once: each resource is nulled after disposal, so a second call
        /// finds nothing to release.
        /// </summary>
        public void LeavePreview()
        {
            if (this.m_printDoc != null)
            {
                this.m_printDoc.Dispose();
                this.m_printDoc = null;
            }
            DisposeDocDocument();
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            LeavePreview();
        }
        public void SetParentPrintPage(PrintPreviewPage parentPrintPage)
        {
            PrintPage = parentPrintPage;
        }

        /// <summary>
        /// The setter writes back into PrintPage, so the page and this control share a single
        /// printer setting object.
        /// </summary>
        private PrinterSetting PrinterSetting
        {
            get { return PrintPage.PrinterSetting; }
            set { PrintPage.PrinterSetting = value; }
        }
        private MonetDocument Document
        {
            get { return PrintPage.Document; }
        }
        private MonetView ViewHost
        {
            get { return PrintPage.ViewHost; }
        }

        public void Initialize()
        {
            // Must exist before InvalidatePreview below, because DoMailMerge sets the first merged
            // document into it.
            this.m_printDoc = new MonetEngine.Controller.PrintDocumentOnDocDocument(this.ViewHost.Document);
            MonetEngine.Controller.PrinterController.SetPrintSettingFitPage(this.Document, true);
            MonetEngine.Controller.PrinterController.SetPrintSettingZoom(this.Document, 100.0);

            this._labelSetting = MonetEngine.Controller.PrinterController.ZenmezoGetLabelPrintSetting(this.Document);
            // Only merged labels get the merge panel and the address book button; non-merged
            // labels get the other panel.
            if (this._labelSetting.IsMerged)
            {
                _mergeLabelPanel.Visibility = Visibility.Visible;
                _nomergeLabelPanel.Visibility = Visibility.Collapsed;
                _addressBookPanel.Visibility = Visibility.Visible;
            }
            else
            {
                _mergeLabelPanel.Visibility = Visibility.Collapsed;
                _nomergeLabelPanel.Visibility = Visibility.Visible;
                _addressBookPanel.Visibility = Visibility.Collapsed;
            }
            // Clearing first makes the bindings re-read every property, because assigning the same
            // object again would not raise a DataContext change.
            _panelProperty.DataContext = null;
            _panelProperty.DataContext = _labelSetting;
            // Columns come first, e.g. a sheet of 3 columns and 10 rows reads "3 by 10".
            _textLabelPaper.Text = string.Format("{0} by {1}", _labelSetting.MaxColummns, _labelSetting.MaxRows);
            // When the index actually changes, this raises SelectionChanged, whose handler also
            // rebinds and merges before the InvalidatePreview call below merges again.
            _lbxPrintLabelSelection.SelectedIndex = 1;
            InitiaizePrintInfoControl(this.PrinterSetting.PrinterName);
            InvalidatePreview();
        }

        /// <summary>
        /// Fills the paper source list for the given printer and selects its first entry; an empty
        /// printer name shows a placeholder on the button, and a null name leaves the button's
        /// DataContext as it was.
        /// </summary>
        private void InitiaizePrintInfoControl(string PrinterName)
        {
            List<PrintPaperSourceDesc> printPaperSourceDescs = new List<PrintPaperSourceDesc>();
            MonetEngine.Controller.PrinterController.GetPrintPaperSourceDesc(PrinterName, ref printPaperSourceDescs);
            _paperSourceCbx.ItemsSource = null;
            _paperSourceCbx.ItemsSource = printPaperSourceDescs;
            _paperSourceCbx.SelectedIndex = 0;
            if (PrinterName != null)
            {
                _printerNameBtn.DataContext = (PrinterName.Length > 0) ? PrinterName : "(No Printer Found)";
            }
        }

        #region IPrintSettingControl Members

        /// <summary>
        /// Each merged document is printed as its own job limited to page 1, so one document yields
        /// one printed page; after the loop m_printDoc holds the last document rather than the one
        /// at PageIndex.
        /// </summary>
        public void PrintNow()
        {
            foreach (MonetDocDocument doc in _listDocDocument)
            {
                this.m_printDoc.SetDocument(doc);

                PrintDialogSetting settingFromPrintDialog = new PrintDialogSetting();
                settingFromPrintDialog.FromPage = 1;
                settingFromPrintDialog.ToPage = 1;
                MonetEngine.Controller.PrinterController.DoPrint(this.ViewHost, this.PrinterSetting, settingFromPrintDialog);
            }
        }

        /// <summary>
        /// The index is incremented even past the last page; in that case the displayed document
        /// stays the same but the preview is still refreshed, e.g. with 3 pages an index of 2
        /// becomes 3 and nothing new is set.
        /// </summary>
        public void NextPage()
        {
            this.PageIndex++;
            if (this.PageIndex < this.PageCount)
            {
                this.m_printDoc.SetDocument(_listDocDocument[this.PageIndex]);
            }
            this.PrintPage.RefreshPreview();
        }

        /// <summary>
        /// Mirrors NextPage: below zero no document is set, yet the index stays decremented and the
        /// preview is refreshed.
        /// </summary>
        public void PrevPage()
        {
            this.PageIndex--;
            if (this.PageIndex >= 0)
            {
                this.m_printDoc.SetDocument(_listDocDocument[this.PageIndex]);
            }
            this.PrintPage.RefreshPreview();
        }

        #endregion

        #region IPrintSettingControl not used Members

        public void PrintSelfMailer()
        {
        }

        #endregion

        /// <summary>
        /// Disposes every merged document and drops the list, so PageCount reads 0 until the next
        /// merge.
        /// </summary>
        private void DisposeDocDocument()
        {
            if (_listDocDocument != null)
            {
                foreach (MonetDocDocument doc in _listDocDocument)
                {
                    doc.Dispose();
                }
                _listDocDocument = null;
            }
        }

        /// <summary>
        /// Old documents are released before the merge controller builds new ones from the current
        /// label setting; when the merge yields no pages, the page shows a localized prompt instead
        /// of setting a document.
        /// </summary>
        private void DoMailMerge()
        {
            // m_printDoc may still point at one of these documents until the next SetDocument call
            // below.
            DisposeDocDocument();
            _listDocDocument = this.ViewHost.MailMergeController.ZenmezoPrepareLabelMailMerge(_labelSetting);
            PageIndex = 0;
            if (PageIndex < PageCount)
            {
                m_printDoc.SetDocument(_listDocDocument[PageIndex]);
            }
            else
            {
                string strPleaseSelectRecord = App.StrDict["strPleaseSelectRecord"];
                PrintPage.SetMessage(strPleaseSelectRecord);
            }
        }

        /// <summary>
        /// Shows a wait cursor while the merge runs, and refreshes the preview only when at least
        /// one page exists, so an empty merge leaves the message from DoMailMerge on screen.
        /// </summary>
        private void InvalidatePreview()
        {
            Cursor previous = this.Cursor;
            this.Cursor = Cursors.Wait;
            DoMailMerge();
            if ((_listDocDocument != null) && (_listDocDocument.Count > 0))
            {
                PrintPage.RefreshPreview();
            }
            this.Cursor = previous;
        }

        /// <summary>
        /// Every setting handler ends here: rebind so the text boxes show the possibly clamped
        /// values, then merge again.
        /// </summary>
        private void OnLabelPrintSettingChanged()
        {
            _panelProperty.DataContext = null;
            _panelProperty.DataContext = _labelSetting;
            InvalidatePreview();
        }

        #region Event Handler
        /// <summary>
        /// The guard keeps the vertical nudge at zero or above; the increase handler has no upper
        /// limit.
        /// </summary>
        private void OnVertDecrease(object sender, RoutedEventArgs e)
        {
            if (_labelSetting.NudgeVertical >= 1)
            {
                _labelSetting.NudgeVertical--;
                OnLabelPrintSettingChanged();
            }
        }
        private void OnVertIncrease(object sender, RoutedEventArgs e)
        {
            _labelSetting.NudgeVertical++;
            OnLabelPrintSettingChanged();
        }
        private void OnHorzDecrease(object sender, RoutedEventArgs e)
        {
            if (_labelSetting.NudgeHorzontal >= 1)
            {
                _labelSetting.NudgeHorzontal--;
                OnLabelPrintSettingChanged();
            }
        }
        private void OnHorzIncrease(object sender, RoutedEventArgs e)
        {
            _labelSetting.NudgeHorzontal++;
            OnLabelPrintSettingChanged();
        }
        #endregion
        /// <summary>
        /// Stores the setting on the page, hands it to the engine, reloads paper sources for the
        /// possibly different printer, then merges again with the new paper.
        /// </summary>
        public void UpdatePrinterSetting(PrinterSetting setting)
        {
            this.PrinterSetting = setting;
            MonetEngine.Controller.PrinterController.SetPrinterSetting(setting);
            InitiaizePrintInfoControl(this.PrinterSetting.PrinterName);
            InvalidatePreview();
        }
        private void PrintName_Click(object sender, RoutedEventArgs e)
        {
            // The dialog edits a clone, so cancelling leaves the current setting untouched; only
            // an OK result applies the edited copy.
            Window win = new PrintSetupWindow() { PrinterSetting = this.PrinterSetting.Clone(), Owner = MonetApplication.Me.MainWindow};
            bool? result = win.ShowDialog();
            if (result.HasValue && result.Value)
            {
                UpdatePrinterSetting(((PrintSetupWindow)win).PrinterSetting);
            }
        }
        /// <summary>
        /// Keeps StartingRow within 1..MaxRows; RepeatCount is recomputed before the rebind so the
        /// shown count reflects the new start.
        /// </summary>
        private void OnRowsDecrease(object sender, RoutedEventArgs e)
        {

            if (_labelSetting.StartingRow > 1)
            {
                _labelSetting.StartingRow--;
                OnRowsOrColumnsChanged();
                OnLabelPrintSettingChanged();
            }
        }

        private void OnRowsIncrease(object sender, RoutedEventArgs e)
        {
            if (_labelSetting.StartingRow < _labelSetting.MaxRows)
            {
                _labelSetting.StartingRow++;
                OnRowsOrColumnsChanged();
                OnLabelPrintSettingChanged();
            }
        }

        /// <summary>
        /// Keeps StartingColumn within 1..MaxColummns, with the same recompute-then-rebind order as
        /// the row handlers.
        /// </summary>
        private void OnColumnsDecrease(object sender, RoutedEventArgs e)
        {

            if (_labelSetting.StartingColumn > 1)
            {
                _labelSetting.StartingColumn--;
                OnRowsOrColumnsChanged();
                OnLabelPrintSettingChanged();
            }
        }

        private void OnColumnsIncrease(object sender, RoutedEventArgs e)
        {
            if (_labelSetting.StartingColumn < _labelSetting.MaxColummns)
            {
                _labelSetting.StartingColumn++;
                OnRowsOrColumnsChanged();
                OnLabelPrintSettingChanged();
            }
        }

        /// <summary>
        /// RepeatList stays at 1 or more; it has no upper limit.
        /// </summary>
        private void OnRepeatListDecrease(object sender, RoutedEventArgs e)
        {
            if (_labelSetting.RepeatList > 1)
            {
                _labelSetting.RepeatList--;
                OnLabelPrintSettingChanged();
            }
        }

        private void OnRepeatListIncrease(object sender, RoutedEventArgs e)
        {
            _labelSetting.RepeatList++;
            OnLabelPrintSettingChanged();
        }

        /// <summary>
        /// RepeatCount is kept within 1..MaxRepeatCount by this pair of handlers.
        /// </summary>
        private void OnNumberLabelsDecrease(object sender, RoutedEventArgs e)
        {
            if (_labelSetting.RepeatCount > 1)
            {
                _labelSetting.RepeatCount--;
                OnLabelPrintSettingChanged();
            }
        }

        private void OnNumberLabelsIncrease(object sender, RoutedEventArgs e)
        {
            if (_labelSetting.RepeatCount < _labelSetting.MaxRepeatCount)
            {
                _labelSetting.RepeatCount++;
                OnLabelPrintSettingChanged();
            }
        }

        /// <summary>
        /// Index 0 hides the count panel and sets RepeatCount to its maximum;
        /// OnRowsOrColumnsChanged then lowers it to the number of cells left on the sheet from the
        /// starting cell.
        /// </summary>
        private void lbxPrintLabelSelection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_lbxPrintLabelSelection.SelectedIndex == 0)
            {
                _numberOfLabelsPanel.Visibility = Visibility.Collapsed;
                _labelSetting.RepeatCount = _labelSetting.MaxRepeatCount;
            }
            else
            {
                _numberOfLabelsPanel.Visibility = Visibility.Visible;
            }
            OnRowsOrColumnsChanged();
            OnLabelPrintSettingChanged();
        }
        /// <summary>
        /// The merge is redone only when the address book window closes with OK.
        /// </summary>
        private void AddressBook_Click(object sender, RoutedEventArgs e)
        {
            Window win = new AddressBookRecordsWindow { Owner = MonetApplication.Me.MainWindow};
            bool? result = win.ShowDialog();
            if ((result.HasValue) && (result.Value))
            {
                InvalidatePreview();
            }
        }

        /// <summary>
        /// Unparsable text changes nothing; parsed values are clamped to 1..MaxRepeatCount, but not
        /// to the cells left after the starting cell, because OnRowsOrColumnsChanged is not called
        /// here.
        /// </summary>
        private void tbxNumberLabelsPrint_LostFocus(object sender, RoutedEventArgs e)
        {
            string s = _tbxNumberLabelsPrint.Text;
            int n;
            bool ret = int.TryParse(s, out n);
            if (ret)
            {
                if (n > _labelSetting.MaxRepeatCount)
                {
                    n = _labelSetting.MaxRepeatCount;
                }
                else if (n < 1)
                {
                    n = 1;
                }
                _labelSetting.RepeatCount = n;
                OnLabelPrintSettingChanged();

            }
        }

        /// <summary>
        /// Negative input is raised to 0; there is no upper bound.
        /// </summary>
        private void tbxVert_LostFocus(object sender, RoutedEventArgs e)
        {
            string s = _tbxVert.Text;
            int n;
            bool ret = int.TryParse(s, out n);
            if (ret)
            {
                if (n < 0)
                {
                    n = 0;
                }
                _labelSetting.NudgeVertical = n;
                OnLabelPrintSettingChanged();
            }
        }

        /// <summary>
        /// Same rule as the vertical nudge: negative becomes 0, parse failures are ignored.
        /// </summary>
        private void tbxHorz_LostFocus(object sender, RoutedEventArgs e)
        {
            string s = _tbxHorz.Text;
            int n;
            bool ret = int.TryParse(s, out n);
            if (ret)
            {
                if (n < 0)
                {
                    n = 0;
                }
                _labelSetting.NudgeHorzontal = n;
                OnLabelPrintSettingChanged();
            }
        }
        /// <summary>
        /// Counts the cells from the starting cell to the end of the sheet, e.g. 10 rows, 3
        /// columns, starting at row 9, column 2 gives (10-9)*3 + (3-2+1) = 5. RepeatCount is capped
        /// at that count, or set to it outright when "all" (index 0) is selected.
        /// </summary>
        private void OnRowsOrColumnsChanged()
        {
            int n = (_labelSetting.MaxRows - _labelSetting.StartingRow) * _labelSetting.MaxColummns +
                    (_labelSetting.MaxColummns - _labelSetting.StartingColumn + 1);
            if ((_labelSetting.RepeatCount > n) || (_lbxPrintLabelSelection.SelectedIndex == 0))
            {
                _labelSetting.RepeatCount = n;
            }
        }
        /// <summary>
        /// Clamps to 1..MaxRows before recomputing the label count, as the row buttons do.
        /// </summary>
        private void tbxRows_LostFocus(object sender, RoutedEventArgs e)
        {
            string s = _tbxRows.Text;
            int n;
            bool ret = int.TryParse(s, out n);
            if (ret)
            {
                if (n > _labelSetting.MaxRows)
                {
                    n = _labelSetting.MaxRows;
                }
                else if (n < 1)
                {
                    n = 1;
                }
                _labelSetting.StartingRow = n;
                OnRowsOrColumnsChanged();
                OnLabelPrintSettingChanged();

            }
        }

        /// <summary>
        /// Clamps to 1..MaxColummns before recomputing the label count, as the column buttons do.
        /// </summary>
        private void tbxColumns_LostFocus(object sender, RoutedEventArgs e)
        {
            string s = _tbxColumns.Text;
            int n;
            bool ret = int.TryParse(s, out n);
            if (ret)
            {
                if (n > _labelSetting.MaxColummns)
                {
                    n = _labelSetting.MaxColummns;
                }
                else if (n < 1)
                {
                    n = 1;
                }
                _labelSetting.StartingColumn = n;
                OnRowsOrColumnsChanged();
                OnLabelPrintSettingChanged();

            }
        }

        /// <summary>
        /// Values below 1 become 1; larger values are accepted as typed.
        /// </summary>
        private void tbxRepeatList_LostFocus(object sender, RoutedEventArgs e)
        {
            string s = _tbxRepeatList.Text;
            int n;
            bool ret = int.TryParse(s, out n);
            if (ret)
            {
                if (n < 1)
                {
                    n = 1;
                }
                _labelSetting.RepeatList = n;
                OnLabelPrintSettingChanged();
            }
        }

        /// <summary>
        /// Enter applies the text as focus loss would; passing null is possible because the
        /// LostFocus handlers read only their text boxes, not sender or args.
        /// </summary>
        private void tbxVert_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                tbxVert_LostFocus(null, null);
            }
        }

        private void tbxHorz_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                tbxHorz_LostFocus(null, null);
            }
        }

        private void tbxRows_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                tbxRows_LostFocus(null, null);
            }
        }

        private void tbxColumns_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                tbxColumns_LostFocus(null, null);
            }
        }

        private void tbxRepeatList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                tbxRepeatList_LostFocus(null, null);
            }
        }

        private void tbxNumberLabelsPrint_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                tbxNumberLabelsPrint_LostFocus(null, null);
            }
        }
    }
}
