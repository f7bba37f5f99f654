namespace PrintArtistNetShell.UserControls.DuplexWizPages
{
    using System;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows;
    using System.Windows.Controls;
    using AlreVio.Windows;
    using PrintArtistNetShell.Windows;

    /// <summary>
    /// Interaction logic for DuplexWizPage_3.xaml: Next prints the first side of the test page
    /// on the wizard's printer.
    /// </summary>
    public partial class DuplexWizPage_3 : UserControl
    {
        #region constructor

        public DuplexWizPage_3()
        {
            InitializeComponent();
        }

        #endregion

        #region public variables

        public DuplexPrintingWizWindow PrintingWizWindow { get; set; }

        #endregion

        #region public functions

        public void SetVisibility(System.Windows.Visibility visibility)
        {
            this.Visibility = visibility;
        }

        /// <summary>
        /// Called by the wizard before it moves on to the next page.
        /// </summary>
        public void OnNext()
        {
            PrintTestSide(PrintingWizWindow.PrinterName, 1);
        }

        /// <summary>
        /// Prints one side of the two-sided test page on plain paper: side 1 an X at the top left
        /// corner and an arrow pointing to the edge that went into the printer first, side 2 the
        /// same arrow, so that the user can tell how the sheet came back. A failed print is shown
        /// to the user; the wizard goes on.
        /// </summary>
        internal static void PrintTestSide(string printerName, int side)
        {
            try
            {
                using (PrintDocument document = new PrintDocument())
                {
                    document.PrinterSettings.PrinterName = printerName;
                    document.DocumentName = "Two-sided printing test, side " + side;
                    document.PrintPage += delegate(object sender, PrintPageEventArgs e)
                    {
                        Rectangle bounds = e.MarginBounds;
                        using (Font font = new Font(System.Drawing.FontFamily.GenericSansSerif, 14f))
                        using (Pen pen = new Pen(Color.Black, 6f))
                        {
                            if (side == 1)
                            {
                                e.Graphics.DrawLine(pen, bounds.Left, bounds.Top, bounds.Left + 100, bounds.Top + 100);
                                e.Graphics.DrawLine(pen, bounds.Left + 100, bounds.Top, bounds.Left, bounds.Top + 100);
                            }
                            int x = bounds.Left + bounds.Width / 2;
                            e.Graphics.DrawLine(pen, x, bounds.Top + 200, x, bounds.Top);
                            e.Graphics.DrawLine(pen, x, bounds.Top, x - 40, bounds.Top + 40);
                            e.Graphics.DrawLine(pen, x, bounds.Top, x + 40, bounds.Top + 40);
                            e.Graphics.DrawString("Side " + side, font, Brushes.Black, bounds.Left, bounds.Top + bounds.Height / 2);
                        }
                        e.HasMorePages = false;
                    };
                    document.Print();
                }
            }
            catch (Exception ex)
            {
                StyleMessageBox.Show(ex.Message);
            }
        }

        #endregion
    }
}
