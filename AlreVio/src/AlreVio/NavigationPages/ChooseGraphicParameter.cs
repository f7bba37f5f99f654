/*
 * Holds, as public fields with no behaviour of their own, the values shared while a graphic
 * template is chosen: three ManualResetEvents, an image processor, download lists and totals, and
 * the chosen TemplateImageItem.
 */
namespace AlreVio.NavigationPages
{
    using Telranix.ContentBrowser.Extension.TemplateItems;
    using ContentBroswer.Core;
    using ESDImageProcessor;
    using System.Collections.Generic;
    using System.Threading;

    public class ChooseGraphicParameter
    {
        public ManualResetEvent downloadEvent;
        public ESDImageProcessor.ESDImgProcessor EsdProcessor;
        public ManualResetEvent downloadFinishedEvent;
        public Dictionary<string, int> downloadList;
        public bool localTemplate;
        public ManualResetEvent pgSetupEvent;
        /// <summary>
        /// Starts as an empty string rather than null, unlike the other fields, which keep their
        /// defaults.
        /// </summary>
        public string sDestin = string.Empty;
        public List<int> sizeList;
        public TemplateImageItem tii;
        public int totalSize;
        public List<string> unfoundList;
    }
}
