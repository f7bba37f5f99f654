/*
 * A modal dialog for choosing the inside colour, outline colour and outline thickness of a
 * selected shape or title. When it opens on a Shape or Title selection, Init reads the current
 * face colour, outline colour and outline thickness from the active view and ticks the matching
 * mode checkbox. Changes from the picker or the standard colour list update InsideColor,
 * OutlineColor or both, depending on the mode, and are shown only in the preview view supplied
 * through SetPreviewControl; thickness changes reach that preview through the routed command
 * handlers. OK applies the held colours and slider thickness to the active view, while Cancel
 * leaves the view untouched.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using MonetData.Enum;
using MonetData.ObjectProperty.ElementProperty;
using MonetEngine;
using MonetEngine.Controller;
using MonetFramework;
using MonetShell.Commands;


namespace AlreVio.UserControls.ColorUI
{
    /// <summary>
    /// Interaction logic for ColorPickerWindow.xaml
    /// </summary>
    public partial class ColorPickerWindow
    {
        /// <summary>
        /// Set by SetPreviewControl. UpdatePreview and the thickness command handlers dereference
        /// it, so it must be set before the user interacts.
        /// </summary>
        private MonetPreviewView _thePreview;
        /// <summary>
        /// Set to true while code assigns picker.Color, so the ColorChanging and ColorChanged
        /// commands that assignment raises are ignored instead of being treated as user edits.
        /// </summary>
        private bool _ignoreEvent = false;

        /// <summary>
        /// These are working colours; they reach the active view only in btn_Ok_Click.
        /// </summary>
        private Color InsideColor { get; set; }
        private Color OutlineColor { get; set; }

        public ColorPickerWindow()
        {
            InitializeComponent();

            Loaded += Page_Loaded;
        }

        void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // On A4 paper the UK variants of the three unselected mode images replace the ones set
            // in XAML.
            if (Telranix.PrintArtist.InterOp.ConfigReader.PaperSizeIsA4())
            {
                _imgSimpleUnSelected.Source = Application.Current.FindResource("Simple_UnSelected_Image_UK") as BitmapImage;
                _imgInsideUnSelected.Source = Application.Current.FindResource("Inside_UnSelected_Image_UK") as BitmapImage;
                _imgOutsideUnSelected.Source = Application.Current.FindResource("Outside_UnSelected_Image_UK") as BitmapImage;
            }
            
        }

        public void SetPreviewControl(MonetPreviewView view)
        {
            _thePreview = view;

            _previewHolder.Content = view;
        }

        private void Init()
        {
            Color clr = Colors.White;
            // clr starts as White and is passed by ref. The same variable is reused for the
            // outline, so if GetCustomColorFaceOutline does not assign it, the outline takes the
            // face colour.
            MonetApplication.Me.ActiveView.CustomizeColorController.GetCustomColorFace(ref clr);
            InsideColor = clr;

            MonetApplication.Me.ActiveView.CustomizeColorController.GetCustomColorFaceOutline(ref clr);
            OutlineColor = clr;

            var prop = MonetApplication.Me.ActiveView.ObjectController.GetSelectionProperty();
            if (prop is TitleText)
            {
                // The slider's command is paused while it is set from the selection, so loading
                // the current thickness does not run it as an edit.
                CommandLink.PauseCommand(sldOutlineThickness);
                sldOutlineThickness.Value = 
                    (prop as TitleText).ShapeVariantion.OutlineThickness;
                CommandLink.ResumeCommand(sldOutlineThickness);
            }
            else if (prop is ShapeEffect)
            {
                CommandLink.PauseCommand(sldOutlineThickness);
                sldOutlineThickness.Value = (prop as ShapeEffect).ShapeVariantion.OutlineThickness;
                CommandLink.ResumeCommand(sldOutlineThickness);
            }

            // The loaded thickness picks the mode: a thickness of 3 ticks Inside, and 0 ticks
            // Simple. Since the dialog is initialised by then, the corresponding Checked handler
            // also runs.
            if (sldOutlineThickness.Value > 0)
            {
                chkInside.IsChecked = true;
            }
            else
            {
                chkSimple.IsChecked = true;
            }

            _ignoreEvent = true;
            picker.Color = InsideColor;
            _ignoreEvent = false;
        }

        private void btn_Ok_Click(object sender, RoutedEventArgs e)
        {
            // The active view gets true for the second argument, while UpdatePreview passes false
            // to the preview.
            MonetApplication.Me.ActiveView.CustomizeColorController.ApplyCustomColorFace(InsideColor, true);
            MonetApplication.Me.ActiveView.CustomizeColorController.ApplyCustomColorFaceOutline(OutlineColor, true);
            // The slider's double is truncated, so a value of 2.7 is applied as 2.
            MonetApplication.Me.ActiveView.ShapeEffectController.DoSetOutlineThickness((int)sldOutlineThickness.Value);
            MonetApplication.Me.ActiveView.CustomizeSpecialEffectController.ApplyCustomSpecialEffectPlain();

            DialogResult = true;
        }

        private void btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void UpdateCurrentColor(Color clr)
        {
            rectCurrentColor.Fill = new SolidColorBrush(clr);
        }

        private void UpdatePreview()
        {
            _thePreview.CustomizeColorController.ApplyCustomColorFace(InsideColor, false);
            _thePreview.CustomizeColorController.ApplyCustomColorFaceOutline(OutlineColor, false);
            _thePreview.CustomizeSpecialEffectController.ApplyCustomSpecialEffectPlain();
        }

        private void UpdateInsideColor(Color clr)
        {
            InsideColor = clr;
        }

        private void UpdateOutlineColor(Color clr)
        {
            OutlineColor = clr;
        }

        private void OnColorChanged(Color clr)
        {
            UpdateCurrentColor(clr);
            // IsChecked is nullable and null counts as unchecked. Inside updates only InsideColor,
            // Outline updates only OutlineColor, and when neither is ticked (Simple) both colours
            // take the new value.
            if (chkInside.IsChecked != null && (bool)chkInside.IsChecked)
            {
                UpdateInsideColor(clr);
            }
            else if (chkOutline.IsChecked != null && (bool)chkOutline.IsChecked)
            {
                UpdateOutlineColor(clr);
            }
            else
            {
                UpdateInsideColor(clr);
                UpdateOutlineColor(clr);
            }

            // Every colour change refreshes the preview, never the active view.
            UpdatePreview();
        }

        private void StandardColor_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // AddedItems is empty when the selection is cleared, and that case is skipped.
            if (e.AddedItems.Count > 0)
            {
                MonetFramework.PredefinedColors.BrushDesc brushDesc =
                 e.AddedItems[0] as MonetFramework.PredefinedColors.BrushDesc;

                Color clr = brushDesc.Brush.Color;

                OnColorChanged(clr);
            }
        }

        private void chkSimple_Checked(object sender, RoutedEventArgs e)
        {
            // Checked can fire while InitializeComponent is still applying XAML values, before the
            // slider and picker are ready, so work waits until IsInitialized is true.
            if (IsInitialized)
            {
                // Simple mode means no outline, so any positive thickness is reset to 0.
                if (sldOutlineThickness.Value > 0)
                    sldOutlineThickness.Value = 0;

                _ignoreEvent = true;
                picker.Color = InsideColor;
                _ignoreEvent = false;

                UpdateCurrentColor(InsideColor);
            }
        }

        private void chkInside_Checked(object sender, RoutedEventArgs e)
        {
            if (IsInitialized)
            {
                // Inside mode needs a visible outline, so a thickness of 0 becomes 1 and larger
                // values are kept.
                if (sldOutlineThickness.Value == 0)
                    sldOutlineThickness.Value = 1;
                _ignoreEvent = true;
                picker.Color = InsideColor;
                _ignoreEvent = false;

                UpdateCurrentColor(InsideColor);
            }
        }

        private void chkOutline_Checked(object sender, RoutedEventArgs e)
        {
            if (IsInitialized)
            {
                if (sldOutlineThickness.Value == 0)
                    sldOutlineThickness.Value = 1;

                _ignoreEvent = true;
                // The picker switches to the outline colour so that further edits start from the
                // colour being changed.
                picker.Color = OutlineColor;
                _ignoreEvent = false;

                UpdateCurrentColor(OutlineColor);
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (MonetApplication.Me.ActiveView != null)
            {
                // Init runs only for shape or title selections; otherwise the colours keep their
                // defaults and no mode is ticked by this code.
                if (MonetApplication.Me.ActiveView.SelectionType == SelectionType.Shape ||
                    MonetApplication.Me.ActiveView.SelectionType == SelectionType.Title)
                    Init();
            }
        }
        
        #region Command handler

        private void SetOutlineThicknessCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Enabling follows the preview's controller, not the active view's.
            e.CanExecute = _thePreview.ShapeEffectController.CanSetOutlineThickness();
            e.Handled = true;
        }

        private void SetOutlineThicknessCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The parameter must be a boxed double to unbox; it is then truncated, so 4.9 sets a
            // thickness of 4.
            int val = (int)((double)(e.Parameter));
            _thePreview.ShapeEffectController.DoSetOutlineThickness(val);
            _thePreview.CustomizeSpecialEffectController.ApplyCustomSpecialEffectPlain();
            e.Handled = true;
        }

        private void ColorChangingCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        private void ColorChangingCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Live changes during a drag and the final change both go through OnColorChanged. They
            // are dropped while _ignoreEvent is set or when no view is active.
            if (!_ignoreEvent && MonetApplication.Me.ActiveView != null)
            {
                OnColorChanged((Color)e.Parameter);
            }
            e.Handled = true;
        }

        private void ColorChangedCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        private void ColorChangedCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (!_ignoreEvent && MonetApplication.Me.ActiveView != null)
            {
                OnColorChanged((Color)e.Parameter);
            }

            e.Handled = true;
        }

        #endregion
    }
}
