/*
 * Lets the user pick one address book record as the mail merge address, or edit the destination
 * address format instead. On load, raw comma-separated records from MailMergeController are cut to
 * their first five fields, numbered in the controller's order, sorted by text, and the stored
 * selection is highlighted. OK sends back the highlighted record's ID. The multiple-address button
 * closes this window with false and opens AddressBookFieldsWindow to edit the destination address
 * format, except for trial users, who get an upgrade prompt instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Controls.Primitives;
using AlreVio;

using System.Data.SqlClient;

using MonetEngine.Controller;
using MonetFramework;

namespace AlreVio.Windows
{
    /// <summary>
    /// Interaction logic for AddSingleAddressWindow.xaml
    /// </summary>
    public partial class AddSingleAddressWindow : Window
    {
        private List<AddressRecordItem> _listRecordItem;
        public List<AddressRecordItem> RecordItemList
        {
            get
            {
                return _listRecordItem;
            }
            set
            {
                _listRecordItem = value;
            }
        }

        public AddSingleAddressWindow()
        {
            InitializeComponent();

            this.Loaded += new RoutedEventHandler(AddSingleAddressWindow_Loaded);
        }

        private void AddSingleAddressWindow_Loaded(object sender, RoutedEventArgs e)
        {
            //This code was being run in the Designer only, causing no address found to agpeear
            if (DesignerProperties.GetIsInDesignMode(this)) return;
            
            List<string> listString = MailMergeController.ZenmezoGetRocordsFromAddressBook2();

            // IDs are positions in the controller's unsorted list, so the sort below does not
            // change them and they can be matched against the stored selection.
            int recordId = 0;
            _listRecordItem = new List<AddressRecordItem>();

            foreach (string addressRecord in listString)
            {
                string[] arrayAddressRecords = addressRecord.Split(',');
                string recordReduced = "";
                // Keeps at most five fields, so "A,B,C,D,E,F,G" becomes "A,B,C,D,E" and "A,B"
                // stays whole. A comma is added only once text exists, so leading empty fields
                // vanish: ",B,C" becomes "B,C", while "A,,C" is kept as is.
                for (int ii = 0; ii < 5; ii++)
                {
                    if (arrayAddressRecords.Length > ii)
                    {
                        if (!string.IsNullOrEmpty(recordReduced))
                        {
                            recordReduced += ",";
                        }
                        recordReduced += arrayAddressRecords[ii];
                    }
                }

                _listRecordItem.Add(new AddressRecordItem(recordId++, recordReduced, false));
            }

            _listRecordItem = _listRecordItem.OrderBy(n => n.Name).ToList();

            // Assigned only after the list is final, because RecordItemList raises no change
            // notice and bindings on this window read it when the context is set.
            _lbxRecords.DataContext = this;
            // Defaults the highlight to the first sorted item, where it stays when no stored ID
            // matches.
            _lbxRecords.SelectedIndex = 0;

            //find the current address and show in the list
            List<int> recordsSelection = MailMergeController.ZenmezoGetRecordsSelection();
            // Each matching stored ID marks its item and moves the highlight to it, so with
            // several matches the last one in the stored list wins. Unmatched IDs are ignored.
            foreach (int recordID in recordsSelection)
            {
                {
                    foreach (var record in _listRecordItem)
                    {
                        if (record.RecordID == recordID)
                        {
                            record.Selected = true;
                            _lbxRecords.SelectedItem = record;
                        }
                    }
                }
            }
        }

        private void OnUseMultipleAddress(object sender, RoutedEventArgs e)
        {
            // Trial users only see the upgrade prompt, and this window stays open.
            if (App.IsTrial)
            {
                App.Shell.ShowUpgradePromptWindow();
                return;
            }
            DialogResult = false;

            string addressFormat = MonetApplication.Me.ActiveView.MailMergeController.ZenmezoGetMMDestinationAddressFormat();

            AddressBookFieldsWindow addressBookFieldsWindow = new AddressBookFieldsWindow();
            addressBookFieldsWindow.Owner = MonetApplication.Me.MainWindow;

            addressBookFieldsWindow.AddressFormat = addressFormat;

            // Modal. The edited format is applied only when the dialog returns true, so cancelling
            // leaves the destination address text unchanged.
            bool? result = addressBookFieldsWindow.ShowDialog();

            if (result != null && (bool)result == true)
            {
                MonetApplication.Me.ActiveView.MailMergeController.ZenmezoSetDestinationAddressText(addressBookFieldsWindow.AddressFormat);
            }
        }

        private void OnOk(object sender, RoutedEventArgs e)
        {
            // Holds at most one ID. With nothing highlighted, an empty list is passed.
            List<int> listSelecedRecordIDs = new List<int>();

            AddressRecordItem recordItem = _lbxRecords.SelectedItem as AddressRecordItem;

            if (recordItem != null)
            {
                int recordID = recordItem.RecordID;
                listSelecedRecordIDs.Add(recordID);
            }

            MailMergeController.ZenmezoSetRecordsSelect(listSelecedRecordIDs);

            DialogResult = true;
        }
    }

    public class AddressRecordItem
    {
        public AddressRecordItem(int recordId, string name, bool select)
        {
            RecordID = recordId;
            Name = name;
            Selected = select;
        }

        public int RecordID { get; set; }
        public string Name { get; set; }
        public bool Selected { get; set; }
    }
}
