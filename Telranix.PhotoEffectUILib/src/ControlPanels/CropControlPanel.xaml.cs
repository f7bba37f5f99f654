/*
 * A crop panel that works through the viewer's RubberSelector adorner, picking a crop mode and
 * then applying a Crop effect to the current bitmap. The trim, cut-out-shape and custom buttons
 * set the selector's CropType to Normal, Shape or Predefined from the list, and FreeStyle. The
 * shape list is filled only outside basic mode, from a path-geometry resource dictionary.
 * OnConfirmed copies the selector's region and type into the effect, applies it through
 * BitmapSourceMgr and records PNG as the image type. When EditAdorner is not a RubberSelector,
 * mode changes are ignored and confirming only shows the no-area message.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Telranix.PhotoEffectUILib.Adorners;
using Telranix.PhotoEffectUILib.Base;
using Telranix.PhotoEffectUILib.Controls;
using Telranix.PhotoEffectUILib.Helper;
using Telranix.PhotoEffectLibrary.Base;
using Telranix.PhotoEffectLibrary.WPFEffects;
using CommonUtilLibrary.UI;

namespace Telranix.PhotoEffectUILib.ControlPanels
{
    /// <summary>
    /// Interaction logic for CropControlPanel.xaml
    /// </summary>
    public partial class CropControlPanel : EffectPanelBase
    {
        /// <summary>
        /// The viewer is supplied by the caller, and every selector lookup in this panel goes
        /// through its EditAdorner.
        /// </summary>
        private ImageViewer _photoViewer;

        public CropControlPanel(ImageViewer viewer, bool isBasicMode)
        {
            _photoViewer = viewer;
            _effect = new Crop();

            InitializeComponent();

            // Basic mode hides the crop-type buttons and never fills the shape list.
            if (isBasicMode)
            {
                bdrPanelCropTypeRadioButtons.Visibility = Visibility.Collapsed;
            }
            else
            {
                btnTrim.IsChecked = true;
                InitCropShapeList();
            }

            // In both modes the shape list stays hidden until the cut-out shape button shows it.
            listboxCropShape.Visibility = Visibility.Collapsed;

            labelHints.Content = StringFinder.StrDict["strPhotoPowerLib_Panel_SelectAreaToCrop"];
        }

        private void InitCropShapeList()
        {
            // setup the list of available shapes for cut-out types
            string path = "/Telranix.PhotoEffectUILib;component/UIResources/PathGeometryResource.xaml";
            Uri dictUri = new Uri(path, UriKind.Relative);
            ResourceDictionary rd = Application.LoadComponent(dictUri) as ResourceDictionary;
            if (rd != null)
            {
                // The foreach casts each element to Path, so an entry of any other type throws
                // InvalidCastException.
                ArrayList pathList = rd["PredefinedShapes"] as ArrayList;
                if (pathList != null)
                {
                    foreach (Path originalPath in pathList)
                    {
                        if (originalPath != null && originalPath.Data != null)
                        {
                            // A new Path that shares the original geometry gets its own fill and
                            // stretch, so the resource's own Path element is never placed in the
                            // list.
                            Path arrowPath = new Path();
                            arrowPath.Data = originalPath.Data;
                            arrowPath.Fill = Brushes.SkyBlue;
                            arrowPath.Stretch = Stretch.Fill;

                            ListBoxItem item = new ListBoxItem();
                            item.Width = 48;
                            item.Height = 48;
                            item.HorizontalAlignment = HorizontalAlignment.Center;
                            item.VerticalAlignment = VerticalAlignment.Center;
                            item.Padding = new Thickness(4);
                            item.Content = arrowPath;
                            // Inserting at Count appends each item, so the list keeps the
                            // resource's order.
                            this.listboxCropShape.Items.Insert(this.listboxCropShape.Items.Count, item);
                        }
                    }
                }
            }
        }

        public override void OnConfirmed(object sender, RoutedEventArgs e)
        {
            // The normalised rect is used only to check for a selection; the crop itself takes the
            // selector's CropRegion.
            Rect cropRect = _photoViewer.GetSelectedImageRect();
            Crop effect = _effect as Crop;
            if (!cropRect.IsEmpty)
            {
                RubberSelector selector = _photoViewer.EditAdorner as RubberSelector;
                if (selector == null)
                {
                    return;
                }
                effect.CropRegion = selector.CropRegion;
                effect.ImageCropType = selector.CropType;

                // The cropped result replaces the active bitmap held by the manager.
                BitmapSourceMgr.ActiveBitmapSource = effect.Apply(BitmapSourceMgr.GetCurrentBitmapSource());
                // The output is marked PNG whatever format the source had.
                BitmapSourceMgr.ImageType = ImageFormatType.PNG;
                // Base confirmation runs only after a successful crop.
                base.OnConfirmed(sender, e);
            }
            else
            {
                MessageBoxResult result = StyleMessageBox.Show(
                    StringFinder.StrDict["strPhotoPowerLib_Panel_CropAreaNotAvailable"],
                    StringFinder.StrDict["strPhotoPower_ProductName"],
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Index 0 selects the Predefined type; any higher index selects Shape with that item's
        /// geometry. With no selection, index -1 leaves the selector unchanged.
        /// </summary>
        private void SetCropShapeSelector(int index)
        {
            if (index < 0)
            {
                return;
            }
            RubberSelector selector = _photoViewer.EditAdorner as RubberSelector;
            if (selector != null)
            {
                if (index == 0)
                {
                    selector.CropType = CropType.Predefined;
                }
                else
                {
                    selector.CropType = CropType.Shape;
                    ListBoxItem selected = this.listboxCropShape.SelectedItem as ListBoxItem;
                    if (selected != null)
                    {
                        Path path = selected.Content as Path;
                        if (path != null)
                        {
                            selector.SetPredefinedGeometry(path.Data);
                        }
                    }
                }
            }
        }

        private void CropShapeSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.listboxCropShape.SelectedIndex < 0)
            {
                return;
            }
            RubberSelector selector = _photoViewer.EditAdorner as RubberSelector;
            if (selector != null)
            {
                // Index 0 is the first shape loaded from the resource list, yet it sets Predefined
                // and passes that item's geometry to no one.
                if (this.listboxCropShape.SelectedIndex == 0)
                {
                    selector.CropType = CropType.Predefined;
                }
                else
                {
                    selector.CropType = CropType.Shape;
                    // The newly selected item is taken from the event arguments rather than from
                    // SelectedItem.
                    ListBoxItem selected = e.AddedItems[0] as ListBoxItem;
                    if (selected != null)
                    {
                        Path path = selected.Content as Path;
                        if (path != null)
                        {
                            selector.SetPredefinedGeometry(path.Data);
                        }
                    }
                }
            }
        }

        private void OnInvertSelection(object sender, RoutedEventArgs e)
        {
            RubberSelector selector = _photoViewer.EditAdorner as RubberSelector;
            if (selector != null)
            {
                selector.InvertSelection();
                // Each call flips move support, so two inversions in a row restore both the
                // selection and its ability to move.
                selector.IsSupportMoveSelection = !selector.IsSupportMoveSelection;
            }
        }

        public void EnableInvertSelection(bool enable)
        {
            if (enable)
            {
                this.buttonInvertSelection.Visibility = Visibility.Visible;
            }
            else
            {
                this.buttonInvertSelection.Visibility = Visibility.Collapsed;
            }
        }

        private void btnTrim_Click(object sender, RoutedEventArgs e)
        {
            this.listboxCropShape.Visibility = Visibility.Collapsed;
            labelHints.Content = StringFinder.StrDict["strPhotoPowerLib_Panel_SelectAreaToCrop"];
            // tell the selector crop is normal
            RubberSelector selector = _photoViewer.EditAdorner as RubberSelector;
            if (selector != null)
            {
                selector.CropType = CropType.Normal;
            }
        }

        private void btnCutoutShape_Click(object sender, RoutedEventArgs e)
        {
            this.listboxCropShape.Visibility = Visibility.Visible;
            labelHints.Content = StringFinder.StrDict["strPhotoPowerLib_Panel_SelectCropShape"];
            // Reapplies whatever the list already has selected, so reopening the list restores the
            // previous shape choice.
            SetCropShapeSelector(this.listboxCropShape.SelectedIndex);
        }

        private void btnCustomCutout_Click(object sender, RoutedEventArgs e)
        {
            this.listboxCropShape.Visibility = Visibility.Collapsed;
            labelHints.Content = StringFinder.StrDict["strPhotoPowerLib_Panel_SelectCropFree"];
            // tell the selector crop is freestyle
            RubberSelector selector = _photoViewer.EditAdorner as RubberSelector;
            if (selector != null)
            {
                selector.CropType = CropType.FreeStyle;
            }
        }
    }
}
