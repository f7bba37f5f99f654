using System;
using System.IO;
using System.Windows;
using System.Xml.Linq;
using Telranix.PrintArtist.InterOp;

namespace AlreVio.Windows
{
    /// <summary>
    /// Keeps a note of a card the user has sent or printed: for the card's layout, to whom, for
    /// which occasion, when, and any notes. Each Save adds one Card entry to SavedInfo.xml in the
    /// data folder; Printed tells a printed card from one sent by e-mail.
    /// </summary>
    public partial class SaveInfo : Window
    {
        private readonly string _layoutPath;
        private readonly bool _printed;

        public SaveInfo(string layoutPath, bool printed)
        {
            InitializeComponent();
            _layoutPath = layoutPath;
            _printed = printed;
            Title = App.StrDict["strSaveInfoTitle"];
            txtProject.Text = Path.GetFileNameWithoutExtension(layoutPath);
            dateSent.SelectedDate = DateTime.Today;
        }

        public static string FilePath
        {
            get { return ConfigReader.GetAppDataFileName("SavedInfo.xml"); }
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            XDocument doc = File.Exists(FilePath) ? XDocument.Load(FilePath) : new XDocument(new XElement("SavedInfo"));
            doc.Root.Add(new XElement("Card",
                new XAttribute("Layout", _layoutPath),
                new XAttribute("Printed", _printed),
                new XElement("Recipient", txtRecipient.Text),
                new XElement("Occasion", txtOccasion.Text),
                new XElement("Date", (dateSent.SelectedDate ?? DateTime.Today).ToString("yyyy-MM-dd")),
                new XElement("Notes", txtNotes.Text)));
            doc.Save(FilePath);
            DialogResult = true;
        }
    }
}
