/*
 * A dialog for editing the inside color, outline color and outline thickness of the active view's
 * selection, trying each change on a separate preview view before applying it. When the window
 * loads, Init reads the current colors and thickness from the active view and picks a starting
 * mode. Color commands and the standard color list both go through OnColorChanged, which stores
 * the color in InsideColor, OutlineColor or both, depending on the checked mode, and then repaints
 * the preview. OK writes the stored values to the active view. The preview handlers use
 * _thePreview without a null check, so SetPreviewControl has to be called first.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Telranix.PrintArtist.InterOp;
using System.Windows.Media.Imaging;

namespace AlreVio.UserControls.ColorUI
{
    public partial class ColorPickerWindow : Window
    {
        #region Fields (2)

        /// <summary>
        /// Raised around each assignment to picker.Color made in code, so that color commands fired
        /// by that assignment neither overwrite a stored color nor repaint the preview.
        /// </summary>
        private bool _ignoreEvent = false;
        private MonetEngine.MonetPreviewView _thePreview;
        #endregion Fields

        #region Properties (2)

        /// <summary>
        /// The face color, held until OK is pressed.
        /// </summary>
        private Color InsideColor { get; set; }

        /// <summary>
        /// The outline color, held until OK is pressed.
        /// </summary>
        private Color OutlineColor { get; set; }

        #endregion Properties

        #region Constructors (1)

        public ColorPickerWindow()
        {
            this.InitializeComponent();

            // Page_Loaded only swaps the unselected mode images. Reading colors from the active
            // view is done in Window_Loaded.
            this.Loaded += new System.Windows.RoutedEventHandler(this.Page_Loaded);
        }

        #endregion Constructors

        #region Methods (13)

        // Private Methods (13) 

        private void btn_Ok_Click(object sender, RoutedEventArgs e)
        {
            // These are the calls UpdatePreview makes on the preview, but here they target the
            // active view and pass true rather than false.
            MonetFramework.MonetApplication.Me.ActiveView.CustomizeColorController.ApplyCustomColorFace(this.InsideColor, true);
            MonetFramework.MonetApplication.Me.ActiveView.CustomizeColorController.ApplyCustomColorFaceOutline(this.OutlineColor, true);

            // The slider value is truncated, so 2.7 is applied as 2.
            MonetFramework.MonetApplication.Me.ActiveView.ShapeEffectController.DoSetOutlineThickness((int)this.sldOutlineThickness.Value);
            MonetFramework.MonetApplication.Me.ActiveView.CustomizeSpecialEffectController.ApplyCustomSpecialEffectPlain();


            // For a window opened with ShowDialog, setting DialogResult closes it and becomes the
            // return value.
            this.DialogResult = true;
        }

        private void btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void chkInside_Checked(object sender, RoutedEventArgs e)
        {
            // Checked can fire while the XAML is still loading, before elements such as picker are
            // ready. The guard skips that case.
            if (this.IsInitialized)
            {
                // Inside mode needs a visible outline, so a zero thickness is raised to 1.
                if (sldOutlineThickness.Value == 0.0f)
                    sldOutlineThickness.Value = 1;

                // Loads the stored inside color into the picker without letting the resulting
                // command write it back.
                _ignoreEvent = true;
                picker.Color = InsideColor;
                _ignoreEvent = false;

                UpdateCurrentColor(InsideColor);
            }
        }

        private void chkOutline_Checked(object sender, RoutedEventArgs e)
        {
            if (this.IsInitialized)
            {
                // Outline mode also needs a nonzero thickness.
                if (sldOutlineThickness.Value == 0.0f)
                    sldOutlineThickness.Value = 1;

                _ignoreEvent = true;
                picker.Color = OutlineColor;
                _ignoreEvent = false;

                UpdateCurrentColor(OutlineColor);
            }
        }

        private void chkSimple_Checked(object sender, RoutedEventArgs e)
        {
            if (this.IsInitialized)
            {
                // Simple mode means no outline, so any thickness is reset to 0.
                if (sldOutlineThickness.Value > 0.0f)
                    sldOutlineThickness.Value = 0;

                _ignoreEvent = true;
                picker.Color = InsideColor;
                _ignoreEvent = false;

                UpdateCurrentColor(InsideColor);
            }
        }
        private void ColorChangedCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        private void ColorChangedCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // Changes from the picker are ignored while the code is setting it, or when there is
            // no active view.
            if (!_ignoreEvent && MonetFramework.MonetApplication.Me.ActiveView != null)
            {
                this.OnColorChanged((Color)e.Parameter);
            }

            e.Handled = true;
        }
        private void ColorChangingCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        /// <summary>
        /// Intermediate changes get the same handling as final ones, so the preview follows every
        /// step.
        /// </summary>
        private void ColorChangingCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            if (!_ignoreEvent && MonetFramework.MonetApplication.Me.ActiveView != null)
            {
                this.OnColorChanged((Color)e.Parameter);
            }

            e.Handled = true;
        }

        private void SetOutlineThicknessCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // This depends on the preview: the command is disabled whenever the preview's
            // controller refuses it.
            e.CanExecute = _thePreview.ShapeEffectController.CanSetOutlineThickness();
            e.Handled = true;
        }

        private void SetOutlineThicknessCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // The parameter arrives as a boxed double and is truncated, so 3.9 becomes 3. This
            // changes only the preview; OK reads the slider again.
            Int32 thickness = (Int32)((Double)e.Parameter);
            _thePreview.ShapeEffectController.DoSetOutlineThickness(thickness);
            _thePreview.CustomizeSpecialEffectController.ApplyCustomSpecialEffectPlain();
            e.Handled = true;
        }

        private void UpdateCurrentColor(Color clr)
        {
            // Shows the color most recently chosen, whichever mode it was stored under.
            this.rectCurrentColor.Fill = new SolidColorBrush(clr);
        }

        private void UpdatePreview()
        {
            // Both stored colors are pushed on each change, so the preview always reflects the
            // full pair.
            _thePreview.CustomizeColorController.ApplyCustomColorFace(this.InsideColor, false);
            _thePreview.CustomizeColorController.ApplyCustomColorFaceOutline(this.OutlineColor, false);
            _thePreview.CustomizeSpecialEffectController.ApplyCustomSpecialEffectPlain();
        }

        #endregion Methods

        public void SetPreviewControl(MonetEngine.MonetPreviewView view)
        {
            // Keeps the view for the preview handlers and shows it inside the dialog.
            _thePreview = view;
            _previewHolder.Content = view;
        }

        /// <summary>
        /// Initial
        /// </summary>
        private void Init()
        {
            // White stays in place if the face getter leaves the ref argument unchanged. The same
            // variable is reused for the outline, so an outline getter that leaves it unchanged
            // gives OutlineColor the face color.
            Color color = Colors.White;

            MonetFramework.MonetApplication.Me.ActiveView.CustomizeColorController.GetCustomColorFace(ref color);
            InsideColor = color;
            MonetFramework.MonetApplication.Me.ActiveView.CustomizeColorController.GetCustomColorFaceOutline(ref color);
            OutlineColor = color;


            MonetData.ObjectProperty.Base.ObjectPropertyBase basePro = MonetFramework.MonetApplication.Me.ActiveView.ObjectController.GetSelectionProperty();


            // Only title text and shape effect properties carry a thickness. For any other
            // property, the slider keeps its XAML value.
            if (basePro is MonetData.ObjectProperty.ElementProperty.TitleText)
            {
                global::MonetShell.Commands.CommandLink.PauseCommand(this.sldOutlineThickness);
                this.sldOutlineThickness.Value = (basePro as MonetData.ObjectProperty.ElementProperty.TitleText).ShapeVariantion.OutlineThickness;
                global::MonetShell.Commands.CommandLink.ResumeCommand(this.sldOutlineThickness);
            }
            else if (basePro is MonetData.ObjectProperty.ElementProperty.ShapeEffect)
            {
                global::MonetShell.Commands.CommandLink.PauseCommand(this.sldOutlineThickness);
                this.sldOutlineThickness.Value = (basePro as MonetData.ObjectProperty.ElementProperty.ShapeEffect).ShapeVariantion.OutlineThickness;
                global::MonetShell.Commands.CommandLink.ResumeCommand(this.sldOutlineThickness);
            }

            // The starting mode follows the thickness. For example, 3 selects Inside and leaves
            // the slider at 3, while 0 selects Simple. Outline is never chosen here, and setting
            // IsChecked runs the matching Checked handler.
            if (this.sldOutlineThickness.Value > 0)
            {
                chkInside.IsChecked = true;
            }
            else
            {
                chkSimple.IsChecked = true;
            }

            // This runs after the mode handler, so the picker always opens on the inside color.
            _ignoreEvent = true;
            this.picker.Color = InsideColor;
            _ignoreEvent = false;
        }
        private void OnColorChanged(Color clr)
        {
            this.UpdateCurrentColor(clr);
            // Routes the color by mode. For example, red with Outline checked changes only
            // OutlineColor, while red in Simple mode sets both colors to red.
            if (chkInside.IsChecked == true)
            {
                UpdateInsideColor(clr);
            }
            else if (chkOutline.IsChecked == true)
            {
                UpdateOutlineColor(clr);
            }
            else
            {
                UpdateInsideColor(clr);
                UpdateOutlineColor(clr);
            }

            this.UpdatePreview();
        }

        private void StandardColor_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                // Only the first newly selected item is used. This path does not check
                // _ignoreEvent or the active view.
                MonetFramework.PredefinedColors.BrushDesc desc = e.AddedItems[0] as MonetFramework.PredefinedColors.BrushDesc;
                Color clr = desc.Brush.Color;
                this.OnColorChanged(clr);
            }
        }

        private void UpdateInsideColor(Color clr)
        {
            this.InsideColor = clr;
        }

        private void UpdateOutlineColor(Color clr)
        {
            this.OutlineColor = clr;
        }

        private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            if (MonetFramework.MonetApplication.Me.ActiveView != null)
            {
                // Init runs only for title text or 2D shape selections. Otherwise both colors keep
                // their default values.
                if ((MonetFramework.MonetApplication.Me.ActiveView).SelectionType == MonetData.Enum.SelectionType.TitleText ||
                    (MonetFramework.MonetApplication.Me.ActiveView).SelectionType == MonetData.Enum.SelectionType.Shape2D)
                {
                    this.Init();
                }
            }
        }

        void Page_Loaded(object sender, RoutedEventArgs e)
        {
          // For A4 paper, the unselected images are replaced with their _UK resources.
          // FindResource throws if a key is missing.
          if( Telranix.PrintArtist.InterOp.ConfigReader.PaperSizeIsA4() )
          {
            _imgSimpleUnSelected.Source = Application.Current.FindResource("Simple_UnSelected_Image_UK") as BitmapImage;
            _imgInsideUnSelected.Source = Application.Current.FindResource("Inside_UnSelected_Image_UK") as BitmapImage;
            _imgOutsideUnSelected.Source = Application.Current.FindResource("Outside_UnSelected_Image_UK") as BitmapImage;
          }
        }

    }
}
