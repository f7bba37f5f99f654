/*
 * Holds the outcome of analysing one template: its size, report and corruption flags, embedded
 * graphic count, and font and graphic name lists.
 */
using System.Collections.Generic;

namespace PAShell.Feature.Analyse
{
    public class AnalyseResult
    {
        public long TemplateSize { get; set; }
        public bool ShouldReport { get; set; }
        public bool IsCorrupted { get; set; }
        public List<string> MissingFonts { get; set; }
        public List<string> MissingGraphics { get; set; }
        public int EmbededGraphicCount { get; set; }
        public List<string> UsedFonts { get; set; }
        public List<string> UsedGraphics { get; set; }

        /// <summary>
        /// Leaves every list null; callers assign them.
        /// </summary>
        public AnalyseResult()
        {
        }
    }
}
