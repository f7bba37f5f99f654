/*
 * Declares what a print-preview settings control offers its page: paging through preview pages,
 * reporting duplex, envelope and fold needs, filling paper text through ref strings, and starting
 * a print or leaving preview.
 */
using MonetData.Enum;
using MonetData.Struct;

namespace AlreVio.NavigationPages
{
    public interface IPrintSettingControl
    {
        PrintPreviewPage PrintPage { get; set; }
        int PageCount { get; }
        int PageIndex { get; set; }
        bool NeedDuplexConfig { get; }
        bool NeedEnvelopeConfig { get; }
        PrintFoldFormat FoldFormat { get; }
        void GetPaperDesc(ref string paperDesc, ref string paperSize);
        void Initialize();
        void NextPage();
        void PrevPage();
        void PrintNow();
        void PrintSelfMailer();
        void UpdatePrinterSetting(PrinterSetting setting);
        void LeavePreview();
    }
}
