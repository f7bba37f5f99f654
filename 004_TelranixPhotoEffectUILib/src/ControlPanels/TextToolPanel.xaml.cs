using System;
using System.Windows.Controls;
using Telranix.PhotoEffectUILib.Base;
using Telranix.PhotoEffectUILib.Controls;

namespace Telranix.PhotoEffectUILib.ControlPanels
{
    public partial class TextToolPanel : EffectPanelBase
    {
        #region Private Fields

        private ImageViewer _imageviewer;
        private FontManager _fontMgr;
        private AdornerCanvas _canvas;

        #endregion

        #region Constructors

        public TextToolPanel(ImageViewer viewer, AdornerCanvas canvas)
        {
            _canvas = canvas;

            _imageviewer = viewer;
            
            _fontMgr = new FontManager();
            // This is set before InitializeComponent, so the markup parsed next already sees
            // FontManager as its DataContext.
            this.DataContext = _fontMgr;

            InitializeComponent();

            this.Loaded += new System.Windows.RoutedEventHandler(TextToolPanel_Loaded);
            this.Unloaded += new System.Windows.RoutedEventHandler(TextToolPanel_Unloaded);
        }

        #endregion

        #region Event Handlers

        private void TextToolPanel_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // The canvas takes hit tests only while this panel is loaded, so text placement clicks
            // reach it only while the panel is shown.
            _canvas.IsHitTestVisible = false;
        }

        private void TextToolPanel_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            SelectFont(FontManager.DefaultPreviewFontFamily.Source);
            _canvas.IsHitTestVisible = true;
        }

        #endregion

        #region Private Methods

        private void SelectFont(string fontname)
        {
            foreach (object item in fontComboBox.Items)
            {
                FontItem fi = item as FontItem;
                // The match ignores case. There is no break, so if several items match, the last
                // one stays selected.
                if ((fi != null) && (String.Compare(fi.FamilyName, fontname, true) == 0))
                    fontComboBox.SelectedItem = item;
            }
        }

        #endregion
    }
}
