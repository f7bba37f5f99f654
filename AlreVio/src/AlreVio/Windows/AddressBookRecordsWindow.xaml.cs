/*
 * Shows every address book record with a check mark so that several can be chosen for the mail
 * merge. On load it numbers the raw strings from MailMergeController in their original order,
 * sorts them by text, and marks those whose IDs are in the stored selection. OK sends back the IDs
 * of all marked items.
 */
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

namespace AlreVio.Windows
{
    /// <summary>
    /// Interaction logic for AddressBookRecordsWindow.xaml
    /// </summary>
    public partial class AddressBookRecordsWindow : Window
    {
        private List<RecordItem> _listRecordItem;
        public List<RecordItem> RecordItemList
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

        public AddressBookRecordsWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //This code was being run in the Designer only.
            if (DesignerProperties.GetIsInDesignMode(this)) return;

            List<string> listString = MailMergeController.ZenmezoGetRocordsFromAddressBook();

            // IDs follow the controller's unsorted order, so the sort below keeps each record tied
            // to the ID the stored selection uses.
            int recordId = 0;
            _listRecordItem = new List<RecordItem>();

            foreach (string recordString in listString)
            {
                _listRecordItem.Add(new RecordItem(recordId++, recordString, false));
            }

            _listRecordItem = _listRecordItem.OrderBy(n => n.Name).ToList();

            List<int> recordsSelection = MailMergeController.ZenmezoGetRecordsSelection();
            // Stored IDs with no matching record are skipped, and a repeated ID just marks the
            // same item again.
            foreach (int recordID in recordsSelection)
            {
                foreach (var record in _listRecordItem)
                {
                    if (record.RecordID == recordID)
                    {
                        record.Selected = true;
                    }
                }
            }

            // Assigned after the marks are set, so the list's bindings see the stored selection
            // when they first read RecordItemList.
            _lbxRecords.DataContext = this;
        }

        private void OnOk(object sender, RoutedEventArgs e)
        {
            List<int> listSelecedRecordIDs = new List<int>();

            // Reads the Selected flags rather than the list box selection, so every marked item
            // counts. IDs go out in sorted display order, and an empty list is sent when nothing
            // is marked.
            foreach (var item in _listRecordItem)
            {
                if (item.Selected)
                {
                    int recordID = item.RecordID;
                    listSelecedRecordIDs.Add(recordID);
                }
            }

            MailMergeController.ZenmezoSetRecordsSelect(listSelecedRecordIDs);

            DialogResult = true;
        }
    }

    public class RecordItem
    {
        public RecordItem(int recordId, string name, bool select)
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
