// Stand-in for MonetEngine.Controller.DuplexPrintingController: what the duplex printing wizard
// found out about each printer (its kind, how paper is fed and lined up, which way the first
// page came out, how the test arrows printed), and whether double-sided printing on it was set up
// and worked. Kept per printer name for as long as the program runs; unknown until set.
using System.Collections.Generic;
using MonetData.Enum.PrintingConfig;

namespace MonetEngine.Controller
{
    public partial class DuplexPrintingController
    {
        private class PrinterDuplexSetup
        {
            public PrinterType PrinterType;
            public PaperFedFrom PaperFedFrom;
            public LineUpPaper LineUpPaper;
            public XPageWas XPageWas;
            public ArrowsPrinted ArrowsPrinted;
            public bool Configured;
            public bool Succeeded;
        }

        private static readonly Dictionary<string, PrinterDuplexSetup> _setups = new Dictionary<string, PrinterDuplexSetup>();

        private static PrinterDuplexSetup Setup(string printerName)
        {
            string key = printerName ?? string.Empty;
            PrinterDuplexSetup setup;
            if (!_setups.TryGetValue(key, out setup))
            {
                setup = new PrinterDuplexSetup();
                _setups[key] = setup;
            }
            return setup;
        }

        public static bool GetDuplexPrintPrinterType(string printerName, ref PrinterType printerType)
        {
            printerType = Setup(printerName).PrinterType;
            return true;
        }

        public static bool SetDuplexPrintPrinterType(string printerName, PrinterType printerType)
        {
            Setup(printerName).PrinterType = printerType;
            return true;
        }

        public static bool GetDuplexPrintPaperFedFrom(string printerName, ref PaperFedFrom paperFedFrom)
        {
            paperFedFrom = Setup(printerName).PaperFedFrom;
            return true;
        }

        public static bool SetDuplexPrintPaperFedFrom(string printerName, PaperFedFrom paperFedFrom)
        {
            Setup(printerName).PaperFedFrom = paperFedFrom;
            return true;
        }

        public static bool GetDuplexPrintLineUpPaper(string printerName, ref LineUpPaper lineUpPaper)
        {
            lineUpPaper = Setup(printerName).LineUpPaper;
            return true;
        }

        public static bool SetDuplexPrintLineUpPaper(string printerName, LineUpPaper lineUpPaper)
        {
            Setup(printerName).LineUpPaper = lineUpPaper;
            return true;
        }

        public static bool GetDuplexPrintxPageWas(string printerName, ref XPageWas xPageWas)
        {
            xPageWas = Setup(printerName).XPageWas;
            return true;
        }

        public static bool SetDuplexPrintxPageWas(string printerName, XPageWas xPageWas)
        {
            Setup(printerName).XPageWas = xPageWas;
            return true;
        }

        public static bool GetDuplexPrintArrowsPrinted(string printerName, ref ArrowsPrinted arrowsPrinted)
        {
            arrowsPrinted = Setup(printerName).ArrowsPrinted;
            return true;
        }

        public static bool SetDuplexPrintArrowsPrinted(string printerName, ArrowsPrinted arrowsPrinted)
        {
            Setup(printerName).ArrowsPrinted = arrowsPrinted;
            return true;
        }

        public static void SetDuplexPrinterConfigured(string printerName, bool configured)
        {
            Setup(printerName).Configured = configured;
        }

        public static bool GetDuplexPrinterSucceeded(string printerName)
        {
            return Setup(printerName).Succeeded;
        }

        public static void SetDuplexPrinterSucceeded(string printerName, bool succeeded)
        {
            Setup(printerName).Succeeded = succeeded;
        }
    }
}
