// Stand-in for MonetEngine.Controller.PrintDocumentOnDocDocument: a print job of a document that
// prints the print-side documents the program hands it one by one (label sheets, self-mailers)
// instead of the document's own pages, until it is disposed.
using System;

namespace MonetEngine.Controller
{
    public partial class PrintDocumentOnDocDocument : IDisposable
    {
        private MonetDocument _document;

        public PrintDocumentOnDocDocument(MonetDocument document)
        {
            _document = document;
        }

        /// <summary>The next print of the document prints this sheet.</summary>
        public void SetDocument(MonetDocDocument docDocument)
        {
            if (_document == null || docDocument == null)
                return;
            // The sheet is copied, as the program may dispose of it before printing.
            MonetDocDocument sheet = new MonetDocDocument(_document, docDocument.RecordIndex);
            sheet.DestinationAddressText = docDocument.DestinationAddressText;
            sheet.DestinationAddressFont = docDocument.DestinationAddressFont;
            sheet.DestinationAddressPointSize = docDocument.DestinationAddressPointSize;
            sheet.SourceAddressText = docDocument.SourceAddressText;
            sheet.SourceAddressFont = docDocument.SourceAddressFont;
            sheet.SourceAddressPointSize = docDocument.SourceAddressPointSize;
            _document.PrintSource = sheet;
        }

        public void Dispose()
        {
            if (_document != null)
                _document.PrintSource = null;
            _document = null;
        }
    }
}
