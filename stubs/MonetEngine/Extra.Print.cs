// Stand-in for the part of MonetEngine.Controller.EnvelopePrintingController that takes the answers
// of the envelope printing wizard: they are kept per printer name for as long as the program runs,
// and the GetEnvelopePrint* members give them back (unknown until set).
using System.Collections.Generic;
using MonetData.Enum.PrintingConfig;

namespace MonetEngine.Controller
{
    public partial class EnvelopePrintingController
    {
        internal class PrinterEnvelopeSetup
        {
            public PaperFedFrom PaperFedFrom;
            public AddressInsert AddressInsert;
            public EnvelopeInsert EnvelopeInsert;
            public LineUpPaper LineUpPaper;
        }

        private static readonly Dictionary<string, PrinterEnvelopeSetup> _envelopeSetups = new Dictionary<string, PrinterEnvelopeSetup>();

        /// <summary>
        /// The answers set for the printer; all "invalid" (unknown) for a printer never set up.
        /// </summary>
        internal static PrinterEnvelopeSetup EnvelopeSetup(string printerName)
        {
            PrinterEnvelopeSetup setup;
            if (!_envelopeSetups.TryGetValue(printerName ?? string.Empty, out setup))
            {
                setup = new PrinterEnvelopeSetup();
            }
            return setup;
        }

        public static void SetEnvelopePrintSettings(string printerName, PaperFedFrom paperFedFrom, AddressInsert addressInsert,
            EnvelopeInsert envelopeInsert, LineUpPaper lineUpPaper)
        {
            _envelopeSetups[printerName ?? string.Empty] = new PrinterEnvelopeSetup
            {
                PaperFedFrom = paperFedFrom,
                AddressInsert = addressInsert,
                EnvelopeInsert = envelopeInsert,
                LineUpPaper = lineUpPaper
            };
        }
    }
}
