/*
 * Dialog for one high-quality printing flag held by PrinterController. The constructor loads the
 * flag into a check box, OK writes the check box back, and Cancel closes without writing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace AlreVio
{
    public partial class AdvancedOptions : Window
    {
        public AdvancedOptions()
        {
            InitializeComponent();

            // WPF keeps the rendering tier in the high word, so the shift gives 0, 1 or 2. Below
            // tier 1 the flag is forced off and the box is locked.
            int tierLevel = System.Windows.Media.RenderCapability.Tier  >> 16;
            if( tierLevel < 1 )
            {
                MonetEngine.Controller.PrinterController.SetHighQualityPrintFlag(false);
                this.chkHighQualityPrinting.IsEnabled = false;
            }
            
            chkHighQualityPrinting.IsChecked = MonetEngine.Controller.PrinterController.GetHighQualityPrintFlag();
        }

        private void chkHighQualityPrinting_Checked(object sender, RoutedEventArgs e)
        {
            
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            bool hiQualFlag = (bool)chkHighQualityPrinting.IsChecked;
            MonetEngine.Controller.PrinterController.SetHighQualityPrintFlag(hiQualFlag);
            
            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
