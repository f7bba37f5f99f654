using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AlreVio;
using ContentManagement.DataModel;
using MonetData.Enum;
using MonetData.Enum.PrintingConfig;
using MonetData.Struct;
using Telranix.ZENMEZO.Data;
using Xunit;

namespace Backend.Tests.ZENMEZO
{
    // The paper mapping over the tables shipped beside the ZENMEZO assembly, and the per-printer answers the
    // two-sided and envelope wizards store.
    [Collection("ZENMEZO ConfigReader")] // ContentTests sets ContentRoot.BlankRoot too
    public class PrintTests : IDisposable
    {
        private readonly string _store = Path.Combine(Path.GetTempPath(), "printersettings-" + Guid.NewGuid().ToString("N"), "PrinterSettings.xml");
        private readonly string _savedStore = ZENMEZOPrinterSettings.ZENMEZOPrinterSettings.StorePath;

        public PrintTests()
        {
            ZENMEZOPrinterSettings.ZENMEZOPrinterSettings.StorePath = _store;
        }

        public void Dispose()
        {
            ZENMEZOPrinterSettings.ZENMEZOPrinterSettings.StorePath = _savedStore;
            if (Directory.Exists(Path.GetDirectoryName(_store)))
            {
                Directory.Delete(Path.GetDirectoryName(_store), true);
            }
        }

        [Fact]
        public void SelfMailer_TakesTheEnvelopePaperOfItsFold()
        {
            Assert.Equal(102, zenmezoPaperMapping.GetSelfMailerSelectionEnvelopPaper(1033, 1, PrintFoldFormat.SingleFold2Page));
            Assert.Equal(101, zenmezoPaperMapping.GetSelfMailerSelectionEnvelopPaper(1033, 1, PrintFoldFormat.PrintFoldFormatDoubleFold));
            Assert.Equal(1, zenmezoPaperMapping.GetSelfMailerSelectionEnvelopPaper(1033, 1, PrintFoldFormat.NONE));
            Assert.Equal(20, zenmezoPaperMapping.GetPaperDMCode(102, 1033));
        }

        [Fact]
        public void LayoutSource_OfAQuarterFoldLetterCard_IsTheQuarterFoldBlank()
        {
            // Outside the catalogue (an empty blank root) the source is the blank's name as the table gives it.
            ContentRoot.BlankRoot = new StorageCategory();

            BlankLayoutInfo info = zenmezoPaperMapping.GetLayoutSource(1, "Portrait", "QuarterFold");

            Assert.Equal("Quarter Fold Blank.lyt", info.LayoutSource);
            Assert.Equal(425, info.tlItemWidth);
            Assert.Equal(550, info.tlItemHeight);
            Assert.Equal(0, info.tlHorizontalSpacing);
            Assert.Equal(25, info.tlMarginTop);
            Assert.Null(zenmezoPaperMapping.GetLayoutSource(1, "Landscape", "QuarterFold"));
        }

        [Fact]
        public void DimensionSettings_AreSortedWithTheCustomEntryLast()
        {
            List<DimensionSettings> list = zenmezoPaperMapping.QueryLayoutDimensionSettings();

            Assert.True(list.Count >= 2);
            Assert.Equal(list.OrderBy(d => d.PaperSortOrder).Select(d => d.PaperNumber), list.Select(d => d.PaperNumber));
            DimensionSettings letter = list.Single(d => d.PaperNumber == 1);
            Assert.Equal(11f, letter.PaperSheetWidth);
            Assert.Equal(8.5f, letter.PaperSheetHeight);
            Assert.Equal(-1001, list.Last().PaperNumber);
        }

        [Fact]
        public void UnknownPaperCode_FindsNothing()
        {
            ContentRoot.BlankRoot = new StorageCategory();

            Assert.Null(zenmezoPaperMapping.GetLayoutSource(999, "Portrait", "None"));
            Assert.Equal(0, zenmezoPaperMapping.GetPaperDMCode(999, 1033));
            Assert.Equal(1, zenmezoPaperMapping.GetSelfMailerSelectionEnvelopPaper(1033, 999, PrintFoldFormat.SingleFold2Page));
        }

        [Fact]
        public void TwoSidedAnswers_AreWrittenAndReadBackPerPrinter()
        {
            Assert.False(ZENMEZOPrinterSettings.ZENMEZOPrinterSettings.CheckDuplexDatabase("Office Inkjet"));

            ZENMEZOPrinterSettings.ZENMEZOPrinterSettings.SaveDuplexSettings("Office Inkjet", PrinterType.Simplex, PaperFedFrom.pfFront,
                LineUpPaper.luCenter, XPageWas.FlipUpsidedown, ArrowsPrinted.apTwoOne);

            Assert.True(ZENMEZOPrinterSettings.ZENMEZOPrinterSettings.CheckDuplexDatabase("Office Inkjet"));
            Assert.False(ZENMEZOPrinterSettings.ZENMEZOPrinterSettings.CheckDuplexDatabase("Other Printer"));
            Assert.False(ZENMEZOPrinterSettings.ZENMEZOPrinterSettings.CheckEnvelopeDatabase("Office Inkjet"));
            Assert.True(ZENMEZOPrinterSettings.ZENMEZOPrinterSettings.ReadDuplexSettings("Office Inkjet", out PrinterType type, out PaperFedFrom fed,
                out LineUpPaper lineUp, out XPageWas xPage, out ArrowsPrinted arrows));
            Assert.Equal(PrinterType.Simplex, type);
            Assert.Equal(PaperFedFrom.pfFront, fed);
            Assert.Equal(LineUpPaper.luCenter, lineUp);
            Assert.Equal(XPageWas.FlipUpsidedown, xPage);
            Assert.Equal(ArrowsPrinted.apTwoOne, arrows);
        }

        [Fact]
        public void EnvelopeAnswers_AreWrittenAndReadBack_AndASecondSaveReplacesThem()
        {
            ZENMEZOPrinterSettings.ZENMEZOPrinterSettings.SaveEnvelopeSettings("Laser", PaperFedFrom.ShortEdgeFeed, AddressInsert.LeftAddressInsert,
                EnvelopeInsert.Right, LineUpPaper.luLeft);
            ZENMEZOPrinterSettings.ZENMEZOPrinterSettings.SaveEnvelopeSettings("Laser", PaperFedFrom.MultiPurposeTray, AddressInsert.LeftAddressInsert,
                EnvelopeInsert.Left, LineUpPaper.luRight);

            Assert.True(ZENMEZOPrinterSettings.ZENMEZOPrinterSettings.CheckEnvelopeDatabase("Laser"));
            Assert.True(ZENMEZOPrinterSettings.ZENMEZOPrinterSettings.ReadEnvelopeSettings("Laser", out PaperFedFrom fed, out AddressInsert address,
                out EnvelopeInsert insert, out LineUpPaper lineUp));
            Assert.Equal(PaperFedFrom.MultiPurposeTray, fed);
            Assert.Equal(AddressInsert.LeftAddressInsert, address);
            Assert.Equal(EnvelopeInsert.Left, insert);
            Assert.Equal(LineUpPaper.luRight, lineUp);
            Assert.Single(File.ReadAllLines(_store).Where(l => l.Contains("<Envelope>")));
        }

        [Fact]
        public void APrinterWithoutStoredAnswers_ReadsNothing()
        {
            Assert.False(ZENMEZOPrinterSettings.ZENMEZOPrinterSettings.ReadEnvelopeSettings("Nowhere", out PaperFedFrom fed, out AddressInsert address,
                out EnvelopeInsert insert, out LineUpPaper lineUp));
            Assert.Equal(PaperFedFrom.NOT_SET, fed);
            Assert.False(File.Exists(_store));
        }
    }
}
