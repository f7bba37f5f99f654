/*
 * Lets the user choose and tune a custom special effect while a shared MonetPreviewView shows the
 * result. The caller must call SetPreviewControl and set CustomSpecialEffect before the window
 * loads. Window_Loaded hands the preview to all eight settings pages, subscribes to their change
 * events and fills the effect list, then RefreshUIElement selects the list entry and page for the
 * starting effect. Picking another entry applies that variant to the preview at once. OK reads the
 * preview's current effect back into CustomSpecialEffect, while Revert reapplies the starting
 * effect.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using MonetEngine;
using PrintArtistNetShell.UserControls;
using MonetEngine.Controller;
using MonetData.ObjectProperty.PropertyStruct;
using MonetData.Enum;
using MonetData;
using MonetData.Struct;

namespace Telranix.PrintArtist.Windows
{
    /// <summary>
    /// Interaction logic for CustomSpecialEffectWindow.xaml
    /// </summary>
    public partial class CustomSpecialEffectWindow : Window
    {
        /// <summary>
        /// True while RefreshUIElement sets the list selection, so that Effects_SelectionChanged
        /// does not apply the variant to the preview again.
        /// </summary>
        private bool _initializing;
        /// <summary>
        /// Set only by SetPreviewControl and null until then.
        /// </summary>
        private MonetEngine.MonetPreviewView _thePreview;
        public CustomSpecialEffectWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Every page edits the same preview, so all of them receive it before any is shown.
            _pageMultiColor.PreviewView = _thePreview;
            _pageOutlines.PreviewView = _thePreview;
            _pageStrata.PreviewView = _thePreview;
            _pageShadow.PreviewView = _thePreview;
            _pageBlock.PreviewView = _thePreview;
            _pageLayers.PreviewView = _thePreview;
            _pageZoom.PreviewView = _thePreview;
            _pageLadder.PreviewView = _thePreview;

            // An edit on any page enables Revert.
            _pageMultiColor.SpecialEffectChanged += OnSpecialEffectChanged;
            _pageOutlines.SpecialEffectChanged += OnSpecialEffectChanged;
            _pageStrata.SpecialEffectChanged += OnSpecialEffectChanged;
            _pageShadow.SpecialEffectChanged += OnSpecialEffectChanged;
            _pageBlock.SpecialEffectChanged += OnSpecialEffectChanged;
            _pageLayers.SpecialEffectChanged += OnSpecialEffectChanged;
            _pageZoom.SpecialEffectChanged += OnSpecialEffectChanged;
            _pageLadder.SpecialEffectChanged += OnSpecialEffectChanged;

            List<CustomSpecialEffectDesc> effLst = new List<CustomSpecialEffectDesc>();
            // The list is filled through the ref argument; each entry's position must match the
            // IdentifyID that RefreshUIElement uses as an index.
            MonetEngine.Controller.CustomizeSpecialEffectController.GetCustomSpecialEffectDescList(ref effLst);
            _listEffects.ItemsSource = effLst;

            RefreshUIElement(CustomSpecialEffect);
        }

        /// <summary>
        /// Converts the effect to its descriptor to find the list entry and variant, and selects
        /// that entry without triggering Effects_SelectionChanged. It then hides all pages and
        /// loads the effect into the page for its variant, making that page visible.
        /// </summary>
        private void RefreshUIElement(MonetData.ObjectProperty.PropertyStruct.CustomSpecialEffect specialEffect)
        {
            CustomSpecialEffectDesc effDes = new CustomSpecialEffectDesc();
            MonetEngine.Controller.CustomizeSpecialEffectController.TransferToCustomSpcialEffectDesc(specialEffect, ref effDes);

            _initializing = true;
            // IdentifyID is used directly as the list index.
            _listEffects.SelectedIndex = effDes.IdentifyID;
            _listEffects.ScrollIntoView(_listEffects.SelectedItem);
            _initializing = false;

            // Hiding every page first leaves at most one visible after the switch.
            _pageMultiColor.Visibility = Visibility.Hidden;
            _pageOutlines.Visibility = Visibility.Hidden;
            _pageStrata.Visibility = Visibility.Hidden;
            _pageShadow.Visibility = Visibility.Hidden;
            _pageBlock.Visibility = Visibility.Hidden;
            _pageLayers.Visibility = Visibility.Hidden;
            _pageZoom.Visibility = Visibility.Hidden;
            _pageLadder.Visibility = Visibility.Hidden;

            switch (effDes.VariantType)
            {
                default:
                    break;
                // Plain and balloon effects have no settings page; for them Revert is enabled
                // directly.
                case CustomSpecialEffectVarType.SEVAR_PLAIN:
                    OnSpecialEffectChanged();
                    break;
                case MonetData.Enum.CustomSpecialEffectVarType.SEVAR_MULTICOLOR:
                    _pageMultiColor.SetSpecialEffect(CustomSpecialEffect);
                    _pageMultiColor.Visibility = Visibility.Visible;
                    break;
                case MonetData.Enum.CustomSpecialEffectVarType.SEVAR_OUTLINES:
                    _pageOutlines.SetSpecialEffect(CustomSpecialEffect);
                    _pageOutlines.Visibility = Visibility.Visible;

                    break;
                case MonetData.Enum.CustomSpecialEffectVarType.SEVAR_BALLOON:
                    OnSpecialEffectChanged();
                    break;
                case MonetData.Enum.CustomSpecialEffectVarType.SEVAR_STRATA:
                    _pageStrata.SetSpecialEffect(CustomSpecialEffect);
                    _pageStrata.Visibility = Visibility.Visible;
                    break;
                case MonetData.Enum.CustomSpecialEffectVarType.SEVAR_SHADOW:
                    _pageShadow.SetSpecialEffect(CustomSpecialEffect);
                    _pageShadow.Visibility = Visibility.Visible;
                    break;
                case MonetData.Enum.CustomSpecialEffectVarType.SEVAR_BLOCK:
                    _pageBlock.SetSpecialEffect(CustomSpecialEffect);
                    _pageBlock.Visibility = Visibility.Visible;
                    break;
                case MonetData.Enum.CustomSpecialEffectVarType.SEVAR_LAYER:
                    _pageLayers.SetSpecialEffect(CustomSpecialEffect);
                    _pageLayers.Visibility = Visibility.Visible;
                    break;
                case MonetData.Enum.CustomSpecialEffectVarType.SEVAR_ZOOM:
                    _pageZoom.SetSpecialEffect(CustomSpecialEffect);
                    _pageZoom.Visibility = Visibility.Visible;
                    break;
                case MonetData.Enum.CustomSpecialEffectVarType.SEVAR_LADDER:
                    _pageLadder.SetSpecialEffect(CustomSpecialEffect);
                    _pageLadder.Visibility = Visibility.Visible;
                    break;
            }
        }

        /// <summary>
        /// Runs on user selection: it hides all pages and applies the newly chosen variant to the
        /// preview. Plain and balloon go through the controller, and every other variant goes
        /// through its page's ApplySpecialEffect.
        /// </summary>
        private void Effects_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_initializing)
            {
                return;
            }
            _pageMultiColor.Visibility = Visibility.Hidden;
            _pageOutlines.Visibility = Visibility.Hidden;
            _pageStrata.Visibility = Visibility.Hidden;
            _pageShadow.Visibility = Visibility.Hidden;
            _pageBlock.Visibility = Visibility.Hidden;
            _pageLayers.Visibility = Visibility.Hidden;
            _pageZoom.Visibility = Visibility.Hidden;
            _pageLadder.Visibility = Visibility.Hidden;    

            // The items are the CustomSpecialEffectDesc objects bound in Window_Loaded.
            CustomSpecialEffectDesc item = _listEffects.SelectedItem as CustomSpecialEffectDesc;

            switch (item.VariantType)
            {
                default:
                    break;
                case CustomSpecialEffectVarType.SEVAR_PLAIN:
                    _thePreview.CustomizeSpecialEffectController.ApplyCustomSpecialEffectPlain();
                    break;
                case MonetData.Enum.CustomSpecialEffectVarType.SEVAR_MULTICOLOR:
                    _pageMultiColor.Visibility = Visibility.Visible;
                    _pageMultiColor.ApplySpecialEffect();
                    break;
                case MonetData.Enum.CustomSpecialEffectVarType.SEVAR_OUTLINES:
                    _pageOutlines.Visibility = Visibility.Visible;
                    _pageOutlines.ApplySpecialEffect();
                    break;
                case MonetData.Enum.CustomSpecialEffectVarType.SEVAR_BALLOON:
                    _thePreview.CustomizeSpecialEffectController.ApplyCustomSpecialEffectBalloon();
                    break;
                case MonetData.Enum.CustomSpecialEffectVarType.SEVAR_STRATA:
                    _pageStrata.ApplySpecialEffect();
                    _pageStrata.Visibility = Visibility.Visible;
                    break;
                case MonetData.Enum.CustomSpecialEffectVarType.SEVAR_SHADOW:
                    _pageShadow.ApplySpecialEffect();
                    _pageShadow.Visibility = Visibility.Visible;
                    break;
                case MonetData.Enum.CustomSpecialEffectVarType.SEVAR_BLOCK:
                    _pageBlock.ApplySpecialEffect();
                    _pageBlock.Visibility = Visibility.Visible;
                    break;
                case MonetData.Enum.CustomSpecialEffectVarType.SEVAR_LAYER:
                    _pageLayers.ApplySpecialEffect();
                    _pageLayers.Visibility = Visibility.Visible;
                    break;
                case MonetData.Enum.CustomSpecialEffectVarType.SEVAR_ZOOM:
                    _pageZoom.ApplySpecialEffect();
                    _pageZoom.Visibility = Visibility.Visible;
                    break;
                case MonetData.Enum.CustomSpecialEffectVarType.SEVAR_LADDER:
                    _pageLadder.ApplySpecialEffect();
                    _pageLadder.Visibility = Visibility.Visible;
                    break;
            }
        }

        private void OnOK(object sender, RoutedEventArgs e)
        {
            // The result is whatever the preview currently holds, not page state;
            // CustomSpecialEffect is replaced only here.
            MonetData.ObjectProperty.PropertyStruct.CustomSpecialEffect data = new MonetData.ObjectProperty.PropertyStruct.CustomSpecialEffect();

            _thePreview.CustomizeSpecialEffectController.GetCustomSpecialEffectData(ref data);

            CustomSpecialEffect = data;

            DialogResult = true;
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            // Leaves CustomSpecialEffect as it was passed in.
            DialogResult = false;
        }

        /// <summary>
        /// Shared handler for the SpecialEffectChanged event of every page.
        /// </summary>
        private void OnSpecialEffectChanged()
        {
            _revertBtn.IsEnabled = true;
        }

        /// <summary>
        /// Restores the starting effect on the preview, then rebuilds the list selection and pages
        /// from it.
        /// </summary>
        private void OnRevert(object sender, RoutedEventArgs e)
        {
            _thePreview.CustomizeSpecialEffectController.ApplyCustomSpecialEffectData(CustomSpecialEffect);
            RefreshUIElement(CustomSpecialEffect);
            // Disabled after RefreshUIElement, because that call enables Revert again for plain
            // and balloon effects.
            _revertBtn.IsEnabled = false;
        }

        /// <summary>
        /// Holds the starting effect on entry and the chosen one after OK; Revert returns the
        /// preview to this value.
        /// </summary>
        public MonetData.ObjectProperty.PropertyStruct.CustomSpecialEffect CustomSpecialEffect
        {
            get;
            set;
        }

        /// <summary>
        /// Must run before the window loads; it shows the view in the dialog and keeps it for the
        /// pages and controller calls.
        /// </summary>
        public void SetPreviewControl(MonetPreviewView view)
        {
            _thePreview = view;
            _previewHolder.Content = view;
        }
    }
}
