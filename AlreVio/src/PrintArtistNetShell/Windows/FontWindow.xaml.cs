/*
 * Lets the user pick a font family from a list, preselecting the one whose name matches the
 * constructor argument ignoring case. The selection handler keeps FontName in step with the chosen
 * family, and OK closes with a true result only when something is selected.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;


namespace PrintArtistNetShell.Windows
{
    /// <summary>
    /// Interaction logic for FontWindow.xaml
    /// </summary>
    public partial class FontWindow : Window
    {
        public FontWindow(string fontName)
        {
            InitializeComponent();

            // select current font
            
            foreach (FontFamily fontFamily in lstFonts.Items)
            {
                // The match is case-insensitive against the family's Source; if nothing matches,
                // nothing is selected and FontName stays null until the user picks an entry.
                if (String.Compare(fontName, fontFamily.Source, true) == 0)
                {
                    lstFonts.SelectedItem = fontFamily;
                    lstFonts.ScrollIntoView(fontFamily);
                    break;
                }
            }
        }

        /// <summary>
        /// current editing font    
        /// </summary>
        public string FontName
        {
            get;
            private set;
        }

        private void lstFonts_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (lstFonts.SelectedItem == null)
                return;

            FontName = (lstFonts.SelectedItem as FontFamily).Source;
        }

        private void OnOK(object sender, System.Windows.RoutedEventArgs e)
        {
            if (lstFonts.SelectedItem == null)
                return;

            this.DialogResult = true;
        }
    }
}
