// Stand-in for MonetEngine.Controller.EnvelopePrintingController: how envelopes go into each
// printer (which edge is fed first, which way the envelope and the address lie, where it lines up),
// as the program's envelope wizard set it (see Extra.Print.cs); "invalid" (unknown) until set.
using MonetData.Enum.PrintingConfig;

namespace MonetEngine.Controller
{
    public partial class EnvelopePrintingController
    {
        public static EnvelopeInsert GetEnvelopePrintEnvelopeInsert(string printerName)
        {
            return EnvelopeSetup(printerName).EnvelopeInsert;
        }

        public static AddressInsert GetEnvelopePrintAddressInsert(string printerName)
        {
            return EnvelopeSetup(printerName).AddressInsert;
        }

        public static LineUpPaper GetEnvelopePrintLineUpPaper(string printerName)
        {
            return EnvelopeSetup(printerName).LineUpPaper;
        }

        public static PaperFedFrom GetEnvelopePrintPaperFedFrom(string printerName)
        {
            return EnvelopeSetup(printerName).PaperFedFrom;
        }
    }
}
