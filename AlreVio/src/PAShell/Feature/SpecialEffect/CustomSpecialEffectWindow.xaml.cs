/*
 * Hosts a preview view supplied from outside and lets the user pick a custom special effect from a
 * list, showing the settings page for variants that have one. SetPreviewControl must run before
 * the window loads, because Window_Loaded hands that view to all eight pages. The
 * CustomSpecialEffect property supplies the starting effect. Picking an entry applies it to the
 * preview, either directly or through its page; Revert reapplies the stored effect; OK reads the
 * preview's current data back into CustomSpecialEffect before closing with a true result.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Animation;
using MonetData;
using MonetData.Enum;
using MonetData.ObjectProperty;
using PropertyStruct = MonetData.ObjectProperty.PropertyStruct;

namespace PAShell.Feature.SpecialEffect
{
    public partial class CustomSpecialEffectWindow : Window
    {
        /// <summary>
        /// Set while RefreshUIElement changes the list selection in code, so
        /// Effects_SelectionChanged ignores that change instead of applying the effect again as if
        /// the user had picked it.
        /// </summary>
        private bool _initializing;
        /// <summary>
        /// The view passed to SetPreviewControl; the pages, the selection handler, OK and Revert
        /// all reach the effect through its controller, so it is null until that call.
        /// </summary>
        private MonetEngine.MonetPreviewView _thePreview;

        public CustomSpecialEffectWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // In the designer there is no preview or controller to wire up, so setup is skipped.
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
                return;

            // Every page works on the same preview; if SetPreviewControl has not been called yet,
            // each page receives null here.
            _pageMultiColor.PreviewView = _thePreview;
            _pageOutlines.PreviewView = _thePreview;
            _pageStrata.PreviewView = _thePreview;
            _pageShadow.PreviewView = _thePreview;
            _pageBlock.PreviewView = _thePreview;
            _pageLayers.PreviewView = _thePreview;
            _pageZoom.PreviewView = _thePreview;
            _pageLadder.PreviewView = _thePreview;


            _pageMultiColor.SpecialEffectChanged += OnSpecialEffectChanged;
            _pageOutlines.SpecialEffectChanged += OnSpecialEffectChanged;
            _pageStrata.SpecialEffectChanged += OnSpecialEffectChanged;
            _pageShadow.SpecialEffectChanged += OnSpecialEffectChanged;
            _pageBlock.SpecialEffectChanged += OnSpecialEffectChanged;
            _pageLayers.SpecialEffectChanged += OnSpecialEffectChanged;
            _pageZoom.SpecialEffectChanged += OnSpecialEffectChanged;
            _pageLadder.SpecialEffectChanged += OnSpecialEffectChanged;


            // Initialize list box
            System.Collections.Generic.List<MonetData.Struct.CustomSpecialEffectDesc> customSpecialEffectList =
                new System.Collections.Generic.List<MonetData.Struct.CustomSpecialEffectDesc>();

            // Fills the list through the ref parameter; the order of entries matters because
            // RefreshUIElement selects by index.
            MonetEngine.Controller.CustomizeSpecialEffectController.GetCustomSpecialEffectDescList(
                ref customSpecialEffectList);

            _listEffects.ItemsSource = customSpecialEffectList;

            // Shows the effect the caller stored in CustomSpecialEffect before showing the window.
            RefreshUIElement(CustomSpecialEffect);
        }


        /// <summary>
        /// Brings the list selection and the visible page in line with an effect without going
        /// through the selection handler; called on load and after Revert.
        /// </summary>
        private void RefreshUIElement(PropertyStruct.CustomSpecialEffect specialEffect)
        {
            // Update custom element UIs
            MonetData.Struct.CustomSpecialEffectDesc desc = new MonetData.Struct.CustomSpecialEffectDesc();

            // Converts the effect struct into the descriptor that carries its list position and
            // variant type.
            MonetEngine.Controller.CustomizeSpecialEffectController.TransferToCustomSpcialEffectDesc(specialEffect, ref desc);

            // Select box UI
            this._initializing = true;
            // IdentifyID is used directly as the list index, so it must match the item's position
            // in the list from GetCustomSpecialEffectDescList; for example IdentifyID 3 selects
            // the fourth entry.
            _listEffects.SelectedIndex = desc.IdentifyID;
            _listEffects.ScrollIntoView(_listEffects.SelectedItem);
            this._initializing = false;

            // Hiding every page first leaves at most one visible after the switch; Plain and
            // Balloon have no settings page and leave all of them hidden.
            _pageMultiColor.Visibility = Visibility.Hidden;
            _pageOutlines.Visibility = Visibility.Hidden;
            _pageStrata.Visibility = Visibility.Hidden;
            _pageShadow.Visibility = Visibility.Hidden;
            _pageBlock.Visibility = Visibility.Hidden;
            _pageLayers.Visibility = Visibility.Hidden;
            _pageZoom.Visibility = Visibility.Hidden;
            _pageLadder.Visibility = Visibility.Hidden;

            switch ( desc.VariantType )
            {
                // Plain and Balloon have no page to load, so only OnSpecialEffectChanged is
                // called.
                case CustomSpecialEffectVarType.Plain:
                    // Page Plain
                    OnSpecialEffectChanged();
                    break;
                case CustomSpecialEffectVarType.MultiColor:
                    // Page Multicolor
                    _pageMultiColor.SetSpecialEffect(this.CustomSpecialEffect);
                    _pageMultiColor.Visibility = Visibility.Visible;
                    break;
                case CustomSpecialEffectVarType.Outlines:
                    // Page Outlines
                    _pageOutlines.SetSpecialEffect(this.CustomSpecialEffect);
                    _pageOutlines.Visibility = Visibility.Visible;
                    break;
                case CustomSpecialEffectVarType.Balloon:
                    // Page Balloon
                    OnSpecialEffectChanged();

                    break;
                case CustomSpecialEffectVarType.Strata:
                    // Page Strata
                    _pageStrata.SetSpecialEffect(this.CustomSpecialEffect);
                    _pageStrata.Visibility = Visibility.Visible;
                    break;
                case CustomSpecialEffectVarType.Shadow:
                    // Page Shadow
                    _pageShadow.SetSpecialEffect(this.CustomSpecialEffect);
                    _pageShadow.Visibility = Visibility.Visible;
                    break;
                case CustomSpecialEffectVarType.Block:
                    // Block
                    _pageBlock.SetSpecialEffect(this.CustomSpecialEffect);
                    _pageBlock.Visibility = Visibility.Visible;
                    break;
                case CustomSpecialEffectVarType.Layers:
                    // Page Layers
                    _pageLayers.SetSpecialEffect(this.CustomSpecialEffect);
                    _pageLayers.Visibility = Visibility.Visible;
                    break;
                case CustomSpecialEffectVarType.Zoom:
                    // Page Zoom
                    _pageZoom.SetSpecialEffect(this.CustomSpecialEffect);
                    _pageZoom.Visibility = Visibility.Visible;
                    break;
                case CustomSpecialEffectVarType.Ladder:
                    // Page Ladder
                    _pageLadder.SetSpecialEffect(this.CustomSpecialEffect);
                    _pageLadder.Visibility = Visibility.Visible;
                    break;

            }
        }


        /// <summary>
        /// Runs when the user picks a list entry: hides all pages, applies the chosen effect to the
        /// preview and shows its page if it has one.
        /// </summary>
        private void Effects_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (this._initializing)
                return;

            _pageMultiColor.Visibility = Visibility.Hidden;
            _pageOutlines.Visibility = Visibility.Hidden;
            _pageStrata.Visibility = Visibility.Hidden;
            _pageShadow.Visibility = Visibility.Hidden;
            _pageBlock.Visibility = Visibility.Hidden;
            _pageLayers.Visibility = Visibility.Hidden;
            _pageZoom.Visibility = Visibility.Hidden;
            _pageLadder.Visibility = Visibility.Hidden;

            MonetData.Struct.CustomSpecialEffectDesc desc = this._listEffects.SelectedItem as MonetData.Struct.CustomSpecialEffectDesc;
            switch ( desc.VariantType )
            {
                // Variants without a page are applied straight through the preview's controller;
                // the others are applied by their page through ApplySpecialEffect.
                case CustomSpecialEffectVarType.Plain:
                    // Page Plain
                    _thePreview.CustomizeSpecialEffectController.ApplyCustomSpecialEffectPlain();
                    break;
                case CustomSpecialEffectVarType.MultiColor:
                    // Page Multicolor
                    _pageMultiColor.Visibility = Visibility.Visible;
                    _pageMultiColor.ApplySpecialEffect();
                    break;
                case CustomSpecialEffectVarType.Outlines:
                    // Page Outlines
                    _pageOutlines.Visibility = Visibility.Visible;
                    _pageOutlines.ApplySpecialEffect();
                    break;
                case CustomSpecialEffectVarType.Balloon:
                    // Page Balloon
                    this._thePreview.CustomizeSpecialEffectController.ApplyCustomSpecialEffectBalloon();

                    break;
                case CustomSpecialEffectVarType.Strata:
                    // Page Strata
                    _pageStrata.ApplySpecialEffect();
                    _pageStrata.Visibility = Visibility.Visible;
                    break;
                case CustomSpecialEffectVarType.Shadow:
                    // Page Shadow
                    _pageShadow.ApplySpecialEffect();
                    _pageShadow.Visibility = Visibility.Visible;
                    break;
                case CustomSpecialEffectVarType.Block:
                    // Block
                    _pageBlock.ApplySpecialEffect();
                    _pageBlock.Visibility = Visibility.Visible;
                    break;
                case CustomSpecialEffectVarType.Layers:
                    // Page Layers
                    _pageLayers.ApplySpecialEffect();
                    _pageLayers.Visibility = Visibility.Visible;
                    break;
                case CustomSpecialEffectVarType.Zoom:
                    // Page Zoom
                    _pageZoom.ApplySpecialEffect();
                    _pageZoom.Visibility = Visibility.Visible;
                    break;
                case CustomSpecialEffectVarType.Ladder:
                    // Page Ladder
                    _pageLadder.ApplySpecialEffect();
                    _pageLadder.Visibility = Visibility.Visible;
                    break;

            }
        }



        // Properties ---


        public PropertyStruct.CustomSpecialEffect CustomSpecialEffect { get; set; }


        // Event handler ---

        private void OnOK(object sender, System.Windows.RoutedEventArgs e)
        {
            // Filled through ref from the preview's controller, so the result is the effect the
            // preview holds at the moment OK is pressed.
            PropertyStruct.CustomSpecialEffect customSpecialEffect = new PropertyStruct.CustomSpecialEffect();

            _thePreview.CustomizeSpecialEffectController.GetCustomSpecialEffectData(ref customSpecialEffect);
            this.CustomSpecialEffect = customSpecialEffect;

            // Setting DialogResult closes a window opened with ShowDialog and makes that call
            // return true.
            this.DialogResult = true;
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            // CustomSpecialEffect is left untouched, so the caller keeps the effect it passed in.
            this.DialogResult = false;
        }

        private void OnSpecialEffectChanged()
        {

        }


        private void OnRevert(object sender, RoutedEventArgs e)
        {
            // Pushes the stored CustomSpecialEffect, which only OK or the caller changes, back to
            // the preview, so changes made since opening are dropped before the list and pages are
            // brought back in line.
            _thePreview.CustomizeSpecialEffectController.ApplyCustomSpecialEffectData(this.CustomSpecialEffect);

            this.RefreshUIElement(this.CustomSpecialEffect);

        }


        #region Public method

        /// <summary>
        /// Must be called before the window loads; the view becomes the preview that all pages use
        /// and is displayed inside _previewHolder.
        /// </summary>
        public void SetPreviewControl(MonetEngine.MonetPreviewView view)
        {
            _thePreview = view;
            _previewHolder.Content = view;
        }

        #endregion

    }
}
