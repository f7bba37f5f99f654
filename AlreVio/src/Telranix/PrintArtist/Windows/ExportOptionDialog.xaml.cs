using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Windows;
using AlreVio;
using AlreVio.Windows;
using MonetEngine;

namespace Telranix.PrintArtist.Windows
{
    /// <summary>
    /// Export as PDF: the pages to export, then the file to write. Cancelling either step writes
    /// nothing.
    /// </summary>
    public partial class ExportOptionDialog : Window
    {
        /// <summary>
        /// The resolution of the engine's page pictures: the PDF pages take their size from it.
        /// </summary>
        private const double PictureDpi = 96.0;

        private readonly MonetDocument _document;

        public ExportOptionDialog(MonetDocument document)
        {
            InitializeComponent();
            _document = document;
        }

        private void OnExport(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.SaveFileDialog saveDialog = new Microsoft.Win32.SaveFileDialog();
            saveDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            saveDialog.DefaultExt = ".pdf";
            saveDialog.Filter = App.StrDict["strPdfFileList"];
            if (!string.IsNullOrEmpty(_document.PathName) && !_document.PathName.EndsWith(".tmp"))
            {
                saveDialog.FileName = Path.GetFileNameWithoutExtension(_document.PathName);
            }
            if (!saveDialog.ShowDialog(this).GetValueOrDefault())
            {
                return;
            }

            if (!Export(saveDialog.FileName))
            {
                StyleMessageBox.Show(this, App.StrDict["strUnableToSaveDocument"]);
                return;
            }
            DialogResult = true;
        }

        /// <summary>
        /// The document's pages as JPEG pictures in a temporary folder, then one PDF page each.
        /// </summary>
        private bool Export(string pdfFileName)
        {
            string tempFolder = Path.Combine(Path.GetTempPath(), "PdfExport_" + Guid.NewGuid().ToString("N"));
            try
            {
                Directory.CreateDirectory(tempFolder);
                StringCollection files = new StringCollection();
                _document.SaveAsJPEGs(Path.Combine(tempFolder, "page"), files);

                List<string> pages = new List<string>();
                foreach (string file in files)
                {
                    pages.Add(file);
                    if (rbFirstPage.IsChecked == true)
                    {
                        break;
                    }
                }

                PdfExporter.WriteJpegPages(pdfFileName, pages, PictureDpi);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                try
                {
                    Directory.Delete(tempFolder, true);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
