// Stand-in for MonetEngine.MonetDocDocument, the engine's print-side copy of a document: one per
// sheet the print path produces (a label sheet, a self-mailer for one address book record). It
// knows its document, the record it was merged with (-1 for none) and the address text merged in.
using System;

namespace MonetEngine
{
    public partial class MonetDocDocument : IDisposable
    {
        internal MonetDocDocument(MonetDocument document, int recordIndex)
        {
            Document = document;
            RecordIndex = recordIndex;
        }

        internal MonetDocument Document { get; private set; }

        internal int RecordIndex { get; private set; }

        // The self-mailer panel's destination address, in the address book's field tags.
        internal string DestinationAddressFormat { get; } =
            "<Title> <FirstName> <MiddleName> <LastName>\n<Address1>\n<Address2>\n<City> <StateProvince> <ZipPostalCode>\n<Country>";

        // The self-mailer's address blocks as they print.
        internal string DestinationAddressText { get; set; }
        internal string DestinationAddressFont { get; set; }
        internal int DestinationAddressPointSize { get; set; }
        internal string SourceAddressText { get; set; }
        internal string SourceAddressFont { get; set; }
        internal int SourceAddressPointSize { get; set; }

        internal bool IsDisposed { get; private set; }

        public void Dispose()
        {
            IsDisposed = true;
            Document = null;
        }
    }
}
