/*
 * Carries the folders, analysis switches and analyser for one template analysis run, and validates
 * them before use.
 */
using System.IO;

namespace PAShell.Feature.Analyse
{
    public class AnalyseParam
    {
        public string SourcePath { get; set; }
        public string DestinPath { get; set; }
        public string GraphicPath { get; set; }
        public string FontPath { get; set; }

        public bool CheckMissingFonts { get; set; }
        public bool CheckMissingGraphics { get; set; }
        public bool CheckEmbededGraphics { get; set; }
        public bool CollectUsedFonts { get; set; }
        public bool CollectUsedGraphics { get; set; }

        public MonetEngine.ITemplateAnalyser Analyser { get; set; }

        /// <summary>
        /// Checks the rules in order and returns the reason for the first one that fails; the
        /// graphic and font paths matter only when their check is switched on.
        /// </summary>
        public bool CheckValid(out string reason)
        {
            if (!Directory.Exists(SourcePath))
            {
                reason = "Empty source";
                return false;
            }
            // The destination only has to be non-empty; it need not exist yet.
            if (string.IsNullOrEmpty(DestinPath))
            {
                reason = "Empty destination";
                return false;
            }
            if (CheckMissingGraphics && !Directory.Exists(GraphicPath))
            {
                reason = "Wanna check missing graphic, but graphic path is not set";
                return false;
            }
            // A font path may be either a folder or a single file.
            if (CheckMissingFonts && !Directory.Exists(FontPath) && !File.Exists(FontPath))
            {
                reason = "Wanna check missing font, but font path is not set";
                return false;
            }

            reason = "";
            return true;
        }
    }
}
