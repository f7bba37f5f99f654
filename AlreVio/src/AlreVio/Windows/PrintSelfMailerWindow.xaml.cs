/*
 * Lets the user print a self-mailer. The window edits a return address, picks address-book
 * recipients or takes a typed destination, and applies one font and size to both addresses. The
 * job is then sent through the view's mail-merge controller and PrinterController. On load it
 * fills the size list, restores the saved return address, loads the address-book records and marks
 * the stored record selection. Each checkbox click writes the selection back to
 * MailMergeController and rewrites the destination box. IsOneMoreSelected is the shared state that
 * decides whether font changes reach the destination box and whether DoPrint prints one document
 * or one per generated merge document.
 */
using System;
using System.Linq;
using System.Windows;
using AlreVio.Windows;
using System.Windows.Media;
using System.Windows.Input;
using MonetEngine.Controller;
using MonetEngine;
using System.Collections.Generic;
using AlreVio.NavigationPages;
using System.Windows.Controls;
using AlreVio.UserControls;
using MonetData.Enum;
using MonetData.Struct;
using PrintArtistNetShell.UserControls;
using PrintArtistNetShell.Windows;

namespace AlreVio.Windows
{
    public partial class PrintSelfMailerWindow : Window
    {
        /// <summary>
        /// Starts at 14 but is overwritten on load with the destination box's XAML font size. A
        /// fractional size such as 13.5 is truncated to 13.
        /// </summary>
        private int defFontSize = 14;
        /// <summary>
        /// Captured on load so RestoreDestAddressFont can put the destination box back to its XAML
        /// font once it shows a recipient summary.
        /// </summary>
        private FontFamily defFont;
        #region Window Property

        /// <summary>
        /// Chooses between the single-recipient list and the multi-select list. InitializeListBox
        /// forces it to true when the address book has no records.
        /// </summary>
        private bool IsOneEnvelopOnly { get; set; }
        private bool IsAddressbookMode { get; set; }


        /// <summary>
        /// Only the multi-select path of UpdateDestinationAddress sets this. It is true when at
        /// least one record is checked, in which case the destination box holds a count summary
        /// rather than a real address. It stays false in one-envelope mode.
        /// </summary>
        private bool IsOneMoreSelected { get; set; }

        public List<AddressbookRecord> AddressbookRecords { get; set; } = new List<AddressbookRecord>();
        public PrinterSetting PrinterSetting { get; set; }

        public IPrintSettingControl PrintSettingCtrlFrom { get; set; }

        public MonetView ViewHost { get; set; }

        public PrintDocumentOnDocDocument PrintDoc { get; set; }

        /// <summary>
        /// Forwards to PrintSettingCtrlFrom, so that control must be assigned before OnPrint reads
        /// this.
        /// </summary>
        public bool NeedDuplexConfig
        {
            get
            {
                return PrintSettingCtrlFrom.NeedDuplexConfig;
            }
        }

        public bool NeedEnvelopeConfig
        {
            get
            {
                return PrintSettingCtrlFrom.NeedEnvelopeConfig;
            }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// The flag is only stored here. The controls are filled in OnLoaded, because the font list
        /// and text boxes are read from the loaded visual tree.
        /// </summary>
        public PrintSelfMailerWindow(bool isOneEnvelopOnly)
        {
            InitializeComponent();

            IsOneEnvelopOnly = isOneEnvelopOnly;
            IsAddressbookMode = true;
            IsOneMoreSelected = false;

            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
            KeyDown += PrintSelfMailerWindow_KeyDown;
        }

        private void PrintSelfMailerWindow_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Escape closes the window without printing. Marking the key handled stops it from
            // reaching other handlers.
            if (e.Key == Key.Escape)
            {
                this.Close();
                e.Handled = true;
            }
        }

        #endregion


        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            InitializeControls();
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
        }

        private void InitializeControls()
        {
            // The items are boxed shorts. The SelectedValue assignment and Convert.ToInt32 calls
            // elsewhere rely on that type: a font size of 14.0 becomes (short)14, which equals the
            // item 14. A size outside 6–72 leaves nothing selected.
            for (short i = 6; i <= 72; i++)
            {
                cbSize.Items.Add(i);
            }

            cbName.cbName.Style = this.FindResource("styleComboBox_ZENMEZO_ReadOnly") as Style;
            cbName.FontListComboBox.SelectedValue = tbx_ReturnAddress.FontFamily.ToString();

            cbSize.SelectedValue = (short)tbx_ReturnAddress.FontSize;

            defFontSize = (int)tbx_DestinationAddress.FontSize;
            defFont = tbx_DestinationAddress.FontFamily;

            // The handlers are attached only after the initial selections are made. Setting those
            // starting values therefore does not push fonts back into the text boxes.
            cbName.FontListComboBox.SelectionChanged += FontListComboBox_SelectionChanged;
            cbSize.SelectionChanged += cbSize_SelectionChanged;

            // 填写收件人/收件人姓名
            // 触发此事件时，return或者destination非空，填入；否则，填入默认值

            // return
            tbx_ReturnAddress.Text = UserPreferenceController.ReturnAddress;
            // An empty saved preference falls back to the placeholder tip. The focus handlers
            // later recognise that tip by comparing against the same string.
            if (String.IsNullOrEmpty(tbx_ReturnAddress.Text))
                tbx_ReturnAddress.Text = App.StrDict["strSelfMailerTip1"];

            // destination
            tbx_DestinationAddress.Text = App.StrDict["strSelfMailerTip2"];

            // The visibility is chosen from the constructor flag. The early returns in
            // InitializeListBox change the flag but not these visibilities.
            lbx_AddressRecords_OneEnvelop.Visibility = IsOneEnvelopOnly ? Visibility.Visible : Visibility.Hidden;
            lbx_AddressRecords.Visibility = IsOneEnvelopOnly ? Visibility.Hidden : Visibility.Visible;

            // AddressbookRecord part
            InitializeListBox();
            UpdateDestinationAddress();
        }

        /// <summary>
        /// Builds AddressbookRecords from the address book, then marks the entries the controller
        /// already reports as selected. With no records it switches to one-envelope mode and leaves
        /// the list boxes without a DataContext.
        /// </summary>
        private void InitializeListBox()
        {
            //初始化addressbook Records。
            List<string> recordsSet = MailMergeController.ZenmezoGetRocordsFromAddressBook();

            if (null == recordsSet)
            {
                IsOneEnvelopOnly = true;
                IsAddressbookMode = false;
                return;
            }
            else
            {
                if (recordsSet.Count < 1)
                {
                    IsOneEnvelopOnly = true;
                    IsAddressbookMode = false;
                    return;
                }
                // Each record's ID is its position in the controller's list. The IDs are assigned
                // before sorting so they keep pointing at address-book entries: for
                // ["Smith","Adams"], Smith gets 0 and Adams gets 1, and after sorting the list
                // reads Adams(1), Smith(0).
                int recordId = 0;
                foreach (string str in recordsSet)
                {
                    AddressbookRecords.Add(new AddressbookRecord(recordId++, str, false));
                }

                AddressbookRecords = AddressbookRecords.OrderBy(n => n.Name).ToList();

                //根据MailMergeController里的记录选定信息来改变显示。
                List<int> selectedRecords = MailMergeController.ZenmezoGetRecordsSelection();
                // The IDs are unique, so each stored selection marks at most one record. An ID
                // with no matching record is ignored.
                foreach (int record in selectedRecords)
                {
                    foreach (AddressbookRecord newRecord in AddressbookRecords)
                    {
                        if (record == newRecord.RecordID)
                        {
                            newRecord.IsSelected = true;
                        }
                    }
                }

                // Both list boxes bind to this window, presumably to its AddressbookRecords
                // property, which must be fully populated and sorted before this point.
                lbx_AddressRecords.DataContext = this;
                lbx_AddressRecords_OneEnvelop.DataContext = this;

                if (IsOneEnvelopOnly)
                    lbx_AddressRecords_OneEnvelop.Visibility = Visibility.Visible;
                else
                    lbx_AddressRecords.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Reads the destination-address format from the view's controller and expands its tags for
        /// one record. A null or empty format yields null, which callers treat as "leave the text
        /// box unchanged".
        /// </summary>
        private string GetDestAddress(int index)
        {
            String addressFormat = ViewHost.MailMergeController.ZenmezoGetMMDestinationAddressFormat();
            if (!String.IsNullOrEmpty(addressFormat))
            {
                return MailMergeController.ZenmezoReplaceTags(addressFormat, index, false);
            }
            return null;
        }

        // One Envelope模式对内容框进行更新
        private void UpdateDestinationAddress(int index)
        {
            // 第一项数字内容是目标信封中收件人地址的索引
            if (this.IsOneEnvelopOnly)
            {
                // If the format expands to nothing, the box keeps its previous text.
                string address = GetDestAddress(index);
                if (!String.IsNullOrEmpty(address))
                {
                    tbx_DestinationAddress.Text = address;
                }
            }
        }

        /// <summary>
        /// Rebuilds the selected-ID list in displayed (name-sorted) order and stores it in
        /// MailMergeController before updating the box. The controller therefore always reflects
        /// the latest checkbox state, even in one-envelope mode.
        /// </summary>
        private void UpdateDestinationAddress()
        {
            List<int> LatestSelectRecords = new List<int>();
            foreach (AddressbookRecord record in AddressbookRecords)
            {
                if (record.IsSelected)
                {
                    LatestSelectRecords.Add(record.RecordID);
                }
            }
            MailMergeController.ZenmezoSetRecordsSelect(LatestSelectRecords);

            if (IsOneEnvelopOnly)
            {
                if (LatestSelectRecords.Count < 1)
                {
                    tbx_DestinationAddress.Text = App.StrDict["strSelfMailerTip2"];
                    return;
                }
                // Uses the first selected record in name order, not the lowest ID. With Adams(1)
                // and Smith(0) both checked, the address for record 1 is shown.
                var destAdress = GetDestAddress(LatestSelectRecords[0]);
                if (!String.IsNullOrEmpty(destAdress))
                {
                    tbx_DestinationAddress.Text = destAdress;
                    // This syncs the single-recipient list box with the stored selection so the
                    // highlighted row matches the address shown.
                    lbx_AddressRecords_OneEnvelop.SelectedItem = AddressbookRecords.FirstOrDefault(r => r.RecordID == LatestSelectRecords[0]);
                    return;
                }
            }
            else
            {
                if (LatestSelectRecords.Count < 1)
                {
                    // With nothing checked, the box becomes an editable free-text field again. It
                    // takes the return address's current font, so later font-combo changes apply
                    // to it too.
                    tbx_DestinationAddress.IsEnabled = true;
                    tbx_DestinationAddress.Text = App.StrDict["strSelfMailerTip2"];
                    tbx_DestinationAddress.FontSize = tbx_ReturnAddress.FontSize;
                    tbx_DestinationAddress.FontFamily = tbx_ReturnAddress.FontFamily;
                    IsOneMoreSelected = false;
                }
                else if (LatestSelectRecords.Count == 1)
                {
                    tbx_DestinationAddress.IsEnabled = false;
                    // The count formatted here is always 1. Its font is restored to the load-time
                    // default because the summary text is not what gets printed.
                    string destAdress = string.Format(App.StrDict["strSelfMailerTip3"], LatestSelectRecords.Count);
                    if (!String.IsNullOrEmpty(destAdress))
                    {
                        tbx_DestinationAddress.Text = destAdress;
                        RestoreDestAddressFont();
                    }
                    return;
                }
                else
                {
                    tbx_DestinationAddress.IsEnabled = false;
                    // For two or more records, for example 3, the multi-recipient tip is formatted
                    // with 3.
                    string destAdress = String.Format(App.StrDict["strSelfMailerTip4"], LatestSelectRecords.Count);
                    if (!String.IsNullOrEmpty(destAdress))
                    {
                        tbx_DestinationAddress.Text = destAdress;
                        RestoreDestAddressFont();
                    }
                    return;
                }

            }

        }
        /// <summary>
        /// Setting the flag here is what stops the font combos from changing the destination box
        /// while it shows a summary.
        /// </summary>
        private void RestoreDestAddressFont()
        {
            IsOneMoreSelected = true;
            tbx_DestinationAddress.FontFamily = defFont;
            tbx_DestinationAddress.FontSize = defFontSize;
            return;
        }
        #region Print Function

        /// <summary>
        /// 配置打印界面，以检测对应打印机的相关配置信息
        /// </summary>
        private bool OnEnvelopePrintingSet()
        {
            bool bRet = false;

            // The wizard is owned by the application's main window and targets the printer from
            // PrinterSetting. Only an explicit true dialog result counts as configured and gets
            // logged.
            EnvelopePrintingWizWindow wiz = new EnvelopePrintingWizWindow
            {
                Owner = MonetFramework.MonetApplication.Me.MainWindow,
                PrinterName = PrinterSetting.PrinterName,
            };

            bool? ret = wiz.ShowDialog();

            if (ret != null && ret == true)
            {
                bRet = true;
                // UE Logging
                PrintPreviewPage.UELogEnvelopeSetting(PrinterSetting.PrinterName);
            }
            return bRet;
        }

        /// <summary>
        /// 配置双面打印界面，以检测对应打印机的相关配置信息
        /// </summary>
        private bool OnTwoSidedPrintingSet()
        {
            bool bRet = false;

            DuplexPrintingWizWindow mwin = new DuplexPrintingWizWindow();
            mwin.Owner = MonetFramework.MonetApplication.Me.MainWindow;
            mwin.PrinterName = PrinterSetting.PrinterName;
            // The printer name is appended to the wizard's existing title, for example " - [
            // PrinterA ]".
            string strPrinterName = " - [ " + PrinterSetting.PrinterName + " ]";
            mwin.Title += strPrinterName;

            bool? ret = mwin.ShowDialog();

            if (ret != null && ret == true)
            {
                bRet = true;
                // UE Logging
                PrintPreviewPage.UELogDuplexSetting(PrinterSetting.PrinterName);
            }
            return bRet;
        }
        private void DoPrint()
        {
            //为{PRINT}域设置页面选项。
            PrintDialogSetting setting = null;
            // Postcards limit the print range to page 1. Every other document type passes a null
            // setting to PrinterController.DoPrint.
            if (ViewHost.Document.DocType == PADocumentType.kPADocTypePostcards)
            {
                setting = new PrintDialogSetting();
                setting.FromPage = 1;
                setting.ToPage = 1;
            }
            //修改 字体，大小。
            ViewHost.MailMergeController.ZenmezoSetPrintDocDestinationAddressFont(cbName.FontListComboBox.SelectedItem as string);
            ViewHost.MailMergeController.ZenmezoSetPrintDocSourceAddressFont(cbName.FontListComboBox.SelectedItem as string);

            ViewHost.MailMergeController.ZenmezoSetPrintDocDestinationAddressPointSize(Convert.ToInt32(cbSize.SelectedItem));
            ViewHost.MailMergeController.ZenmezoSetPrintDocSourceAddressPointSize(Convert.ToInt32(cbSize.SelectedItem));
            // The document's current destination text is saved here and written back after
            // printing. Printing thus leaves the document's own merge text as it was.
            String mergeDestinationAddress = ViewHost.MailMergeController.ZenmezoGetPrintDocDestinationAddressText();
            ViewHost.ShowPrintDocSelfMailerLayer = true;

            //修改当前的寄件人地址。
            ViewHost.MailMergeController.ZenmezoSetPrintDocSourceAddressText(tbx_ReturnAddress.Text);

            // When records are checked, the destination becomes the merge format itself and the
            // controller generates one document per selection. Each generated document is loaded
            // into PrintDoc and printed separately.
            if (IsOneMoreSelected)
            {
                // 批量generate文档，再逐个打印。
                List<int> selectRecordIndex = new List<int>();
                foreach (AddressbookRecord record in AddressbookRecords)
                {
                    if (record.IsSelected)
                    {
                        int recordIndex = record.RecordID;
                        selectRecordIndex.Add(recordIndex);
                    }
                }
                // The selection is re-read from the checkbox state rather than from the list kept
                // by UpdateDestinationAddress, so the controller gets the state at print time.
                MailMergeController.ZenmezoSetRecordsSelect(selectRecordIndex);
                String destAddress = ViewHost.MailMergeController.ZenmezoGetPrintDocMMDestinationAddressFormat();
                ViewHost.MailMergeController.ZenmezoSetPrintDocDestinationAddressText(destAddress);


                List<MonetDocDocument> docList = ViewHost.MailMergeController.ZenmezoPrepareSelfMailerDocument(ViewHost.Document.PrintDocDocument);
                foreach (MonetDocDocument doc in docList)
                {
                    this.PrintDoc.SetDocument(doc);
                    doc.Dispose();
                    PrinterController.DoPrint(ViewHost, PrinterSetting, setting);
                }

            }
            else
            {
                //修改当前的目标箱地址
                ViewHost.MailMergeController.ZenmezoSetPrintDocDestinationAddressText(tbx_DestinationAddress.Text);
                PrinterController.DoPrint(ViewHost, PrinterSetting, setting);
            }

            ViewHost.ShowPrintDocSelfMailerLayer = false;
            ViewHost.MailMergeController.ZenmezoSetPrintDocDestinationAddressText(mergeDestinationAddress);

        }
        #endregion

        /// <summary>
        /// Envelope configuration is checked before duplex, and only one of them is handled. If its
        /// wizard is cancelled, bInstallOK becomes false and the window stays open without
        /// printing.
        /// </summary>
        private void OnPrint(object sender, RoutedEventArgs e)
        {
            bool bInstallOK = true;

            var bEnvelope = NeedEnvelopeConfig;
            var bTwoSide = NeedDuplexConfig;


            if (bEnvelope)
            {
                // 如果是配置过信封或双面，但是都没有配置env或dup的话，还是要弹出界面
                if (!ZENMEZOPrinterSettings.ZENMEZOPrinterSettings.CheckEnvelopeDatabase(PrinterSetting.PrinterName))
                {
                    bInstallOK = OnEnvelopePrintingSet();
                }
                else
                {
                    bInstallOK = true;
                }
            }
            else if (bTwoSide)
            {
                if (!ZENMEZOPrinterSettings.ZENMEZOPrinterSettings.CheckDuplexDatabase(PrinterSetting.PrinterName))
                {
                    bInstallOK = OnTwoSidedPrintingSet();
                }
                else
                {
                    bInstallOK = true;
                }
            }

            if (bInstallOK)
            {
                try
                {
                    // The animation flag is cleared before printing. The check after the try block
                    // then reacts only to a duplex animation raised by this print run.
                    PrintSettingCtrlFrom.PrintPage.HasDuplexPrintingAnimation = false;
                    DoPrint();

                }
                catch (Exception ex)
                {
                    // A print failure is reported in a message box rather than propagated.
                    // Execution still continues to the duplex check and closes the window.
                    StyleMessageBox.Show(ex.Message);
                }
                finally
                {
                    // UE Logging
                    PrintPreviewPage.UELogPrinterSetting(PrinterSetting);

                    var doctype = ViewHost.Document.DocType;
                    var Format = ViewHost.Document.DocumentResourceBasedType;
                    var Fold = PrintSettingCtrlFrom.FoldFormat;
                    // GetPaperDesc fills these two strings by reference for the usage log.
                    string Paper = "";
                    string Option = "";
                    PrintSettingCtrlFrom.GetPaperDesc(ref Paper, ref Option);

                    PrintPreviewPage.UELogUserPrintSetting(PrinterSetting.PrinterName, doctype, Format, Fold, Paper, Option);
                }



                // The confirmation prompt is shown only when this print used the duplex animation
                // and the printer is not yet recorded as a successful duplex printer.
                if (PrintSettingCtrlFrom.PrintPage.HasDuplexPrintingAnimation && !DuplexPrintingController.GetDuplexPrinterSucceeded(PrinterSetting.PrinterName))
                {
                    PrintingConfirmationWindow confirmWin = new PrintingConfirmationWindow();
                    confirmWin.Owner = MonetFramework.MonetApplication.Me.MainWindow;
                    // This second assignment replaces the first, so the confirmation window ends
                    // up owned by the application shell.
                    confirmWin.Owner = (Window)App.Shell;
                    bool? result = confirmWin.ShowDialog();
                    if (result != null && result == true)
                    {

                        DuplexPrintingController.SetDuplexPrinterSucceeded(PrinterSetting.PrinterName, true);
                        // UE Logging
                        PrintPreviewPage.UELogDuplexSetting(PrinterSetting.PrinterName);
                    }
                    else
                    {
                        // 设置过的双面打印没成功，不能直接记成功，应该重新设置了
                        DuplexPrintingController.SetDuplexPrinterConfigured(PrinterSetting.PrinterName, false);
                        OnTwoSidedPrintingSet();
                    }

                }


                // Setting DialogResult closes the dialog and returns true to the ShowDialog
                // caller.
                this.DialogResult = true;
            }
        }

        private void FontListComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            // The font list holds family names as strings. The chosen family always applies to the
            // return address, but reaches the destination only while it holds free text.
            if (cbName.FontListComboBox.SelectedItem != null)
            {
                string fontFamily = cbName.FontListComboBox.SelectedItem as String;
                FontFamily Ff = new System.Windows.Media.FontFamily(fontFamily);
                tbx_ReturnAddress.FontFamily = Ff;

                if (!this.IsOneMoreSelected)
                {
                    this.tbx_DestinationAddress.FontFamily = Ff;
                }
            }

            e.Handled = true;

        }

        private void cbSize_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cbSize.SelectedItem != null)
            {
                // The items are shorts, so Convert.ToInt32 is used to unbox them into a point
                // size.
                Int32 pointSize = Convert.ToInt32(cbSize.SelectedItem);
                tbx_ReturnAddress.FontSize = pointSize;

                if (!this.IsOneMoreSelected)
                {
                    this.tbx_DestinationAddress.FontSize = pointSize;
                }
            }

            e.Handled = true;
        }
        /// <summary>
        /// Every checkbox click rebuilds the selection from all records and writes it to
        /// MailMergeController.
        /// </summary>
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            this.UpdateDestinationAddress();
        }
        private void tbx_ReturnAddress_GotFocus(object sender, RoutedEventArgs e)
        {
            // The placeholder tip is cleared on focus so the user types into an empty box. Real
            // text that happens to equal the tip is cleared as well.
            if (tbx_ReturnAddress.Text == App.StrDict["strSelfMailerTip1"])
            {
                tbx_ReturnAddress.Text = "";
            }
        }

        private void tbx_ReturnAddress_LostFocus(object sender, RoutedEventArgs e)
        {
            // Empty text restores the tip and skips saving. The stored return address therefore
            // only ever holds text the user typed.
            if (String.IsNullOrEmpty(tbx_ReturnAddress.Text))
            {
                tbx_ReturnAddress.Text = App.StrDict["strSelfMailerTip1"];
                return;
            }
            // 存储
            UserPreferenceController.ReturnAddress = tbx_ReturnAddress.Text;
        }

        /// <summary>
        /// Works like the return-address placeholder, except the destination is never saved to
        /// preferences.
        /// </summary>
        private void tbx_DestinationAddress_GotFocus(object sender, RoutedEventArgs e)
        {

            if (tbx_DestinationAddress.Text == App.StrDict["strSelfMailerTip2"])
            {
                tbx_DestinationAddress.Text = "";
            }
        }

        private void tbx_DestinationAddress_LostFocus(object sender, RoutedEventArgs e)
        {
            if (String.IsNullOrEmpty(tbx_DestinationAddress.Text))
            {
                tbx_DestinationAddress.Text = App.StrDict["strSelfMailerTip2"];
            }

        }

        /// <summary>
        /// Fires when the single-recipient list selection changes. A null selection, such as when
        /// the list is cleared, leaves the destination box untouched.
        /// </summary>
        private void lbx_AddressRecords_OneEnvelop_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (lbx_AddressRecords_OneEnvelop.SelectedItem != null)
            {
                AddressbookRecord newRecord = lbx_AddressRecords_OneEnvelop.SelectedItem as AddressbookRecord;
                UpdateDestinationAddress(newRecord.RecordID);
            }
        }
    }


    /// <summary>
    /// One address-book entry shown in the lists. RecordID is the entry's position in the
    /// controller's record list, kept stable across sorting, and IsSelected mirrors its checkbox.
    /// </summary>
    public class AddressbookRecord
    {
        public AddressbookRecord(int recordId, string name, bool isSelected)
        {
            Name = name;
            IsSelected = isSelected;
            RecordID = recordId;
        }

        /// <summary>
        /// The list boxes fall back to ToString when no template is given, so the entry shows its
        /// name.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }

        public int RecordID { get; set; }
        public string Name { get; set; }
        public bool IsSelected { get; set; }
    }
}
