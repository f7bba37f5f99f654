// Stand-in for MonetEngine.ITemplateAnalyser, the engine's interface for reading what a template
// holds (texts, fonts, graphics, layout) without opening it as a document. The program implements it.
using System.Collections.Generic;
using System.Windows;

namespace MonetEngine
{
    public interface ITemplateAnalyser
    {
        bool Open(string path);
        bool Close();
        bool GetTexts(ref List<string> texts);
        bool GetFonts(ref List<string> fonts);
        bool GetGraphics(ref List<string> graphics);
        bool GetIsPortraitLayout(ref bool isPortrait);
        bool GetLayoutSize(ref Size size);
    }
}
