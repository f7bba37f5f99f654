/*
 * Lets the user build a layered special effect by picking a type, layer, direction and depth from
 * four lists that the effect controller fills. The lists are filled lazily, the first time the
 * current values are read or written. Until then a flag makes selection and radio events do
 * nothing. After that, any such event reads the four selected entries, applies them to the
 * preview's controller and raises SpecialEffectChanged. SetSpecialEffect goes the other way: it
 * turns a stored effect into four descriptors and selects the matching entries.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using MonetEngine;
using MonetData.Struct;
using MonetData.ObjectProperty;
using MonetEngine.Controller;

namespace PrintArtistNetShell.UserControls.SpecialEffectEditors
{
    /// <summary>
    /// SPEffectLayers.xaml 的交互逻辑
    /// </summary>
    public partial class SPEffectLayers : UserControl
    {
        public delegate void OnSpecialEffectChanged();
        /// <summary>
        /// The preview whose controller receives the effect in ApplySpecialEffect, so it must be
        /// set before any apply happens.
        /// </summary>
        public MonetPreviewView PreviewView { get; set; }

        /// <summary>
        /// Backing delegate for SpecialEffectChanged. The event's add and remove only combine into
        /// and remove from this field, and ApplySpecialEffect invokes it directly.
        /// </summary>
        OnSpecialEffectChanged cn;
        public event OnSpecialEffectChanged SpecialEffectChanged
        {
            add { cn += value; }
            remove { cn -= value; }
        }

        public SPEffectLayers()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Set once the four lists have been filled. It never goes back to false, so the lists are
        /// filled at most once per control.
        /// </summary>
        private bool _initialized = false;
        /// <summary>
        /// Fills each list from the controller and picks a default entry. The flag is set only at
        /// the end, so any selection events raised by these default picks return early in the
        /// handlers instead of applying a half-built effect.
        /// </summary>
        private void InitControl()
        {
            if (!_initialized)
            {
                //////////TYPES
                List<CustomSpecialEffectVarDesc> types = new List<CustomSpecialEffectVarDesc>();
                CustomizeSpecialEffectController.GetCustomSpecialEffectLayerTypes(ref types);
                _typesCbx.ItemsSource = types;
                _typesCbx.SelectedIndex = 0;
                //////////types

                //////////LAYERS
                List<CustomSpecialEffectVarDesc> layers = new List<CustomSpecialEffectVarDesc>();
                CustomizeSpecialEffectController.GetCustomSpecialEffectLayers(ref layers);
                _layersLbx.ItemsSource = layers;
                // Layers start on the third entry, index 2, while the other three lists start on
                // their first entry.
                _layersLbx.SelectedIndex = 2;
                //////////LAYERS

                ///////////DIRECTIONS
                List<CustomSpecialEffectVarDesc> directions = new List<CustomSpecialEffectVarDesc>();
                CustomizeSpecialEffectController.GetCustomSpecialEffectLayerDirections(ref directions);
                _directionLbx.ItemsSource = directions;
                _directionLbx.SelectedIndex = 0;
                //////////DIRECTIONS

                //////////DEPTH
                List<CustomSpecialEffectVarDesc> depths = new List<CustomSpecialEffectVarDesc>();
                CustomizeSpecialEffectController.GetCustomSpecialEffectLayerDepths(ref depths);
                _depthList.ItemsSource = depths;
                _depthList.SelectedIndex = 0;
                //////////DEPTH


                _initialized = true;
            }
        }
        /// <summary>
        /// Every handler below follows the same rule: ignore input until InitControl has run, then
        /// re-apply the whole effect from the current selections.
        /// </summary>
        private void Radio_Click(object sender, RoutedEventArgs e)
        {
            if (!_initialized)
                return;

            ApplySpecialEffect();
        }

        private void Types_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!_initialized)
                return;

            ApplySpecialEffect();
        }

        private void Layers_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!_initialized)
                return;

            ApplySpecialEffect();
        }

        private void Depth_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!_initialized)
                return;

            ApplySpecialEffect();
        }

        private void Direction_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!_initialized)
                return;

            ApplySpecialEffect();
        }

        public void ApplySpecialEffect()
        {
            // These new descriptors are only placeholders; GetLayerData overwrites all four with
            // the current selections before they are sent to the controller.
            CustomSpecialEffectVarDesc curType = new CustomSpecialEffectVarDesc();
            CustomSpecialEffectVarDesc curLayer = new CustomSpecialEffectVarDesc();
            CustomSpecialEffectVarDesc curDirection = new CustomSpecialEffectVarDesc();
            CustomSpecialEffectVarDesc curDepth = new CustomSpecialEffectVarDesc();

            GetLayerData(ref curType, ref curLayer, ref curDirection, ref curDepth);

            PreviewView.CustomizeSpecialEffectController.ApplyCustomSpecialEffectLayer(curType, curLayer, curDirection, curDepth);

            cn();
        }
		//SetSpecialEffect

        public void SetSpecialEffect(MonetData.ObjectProperty.PropertyStruct.CustomSpecialEffect sepcialEffect)
        {
            // Converts the stored effect into four descriptors, then selects the matching list
            // entries; this method does not itself call ApplySpecialEffect.
            CustomSpecialEffectVarDesc curType = new CustomSpecialEffectVarDesc();
            CustomSpecialEffectVarDesc curLayer = new CustomSpecialEffectVarDesc();
            CustomSpecialEffectVarDesc curDirection = new CustomSpecialEffectVarDesc();
            CustomSpecialEffectVarDesc curDepth = new CustomSpecialEffectVarDesc();

            CustomizeSpecialEffectController.TransferToLayerDesc(sepcialEffect, ref curType, ref curLayer, ref curDirection, ref curDepth);

            SetLayerData(curType, curLayer, curDirection, curDepth);
        }

        private void GetLayerData(ref CustomSpecialEffectVarDesc type,
                                ref CustomSpecialEffectVarDesc layer,
                                ref CustomSpecialEffectVarDesc direction,
                                ref CustomSpecialEffectVarDesc depth
                                )
        {
            // Ensures the lists exist before reading them. A list with no selected item yields
            // null for that slot, because the as cast returns null.
            InitControl();
            type = _typesCbx.SelectedItem as CustomSpecialEffectVarDesc;
            layer = _layersLbx.SelectedItem as CustomSpecialEffectVarDesc;
            direction = _directionLbx.SelectedItem as CustomSpecialEffectVarDesc;
            depth = _depthList.SelectedItem as CustomSpecialEffectVarDesc;
        }

        private void SetLayerData(CustomSpecialEffectVarDesc type,
                                        CustomSpecialEffectVarDesc layer,
                                        CustomSpecialEffectVarDesc direction,
                                        CustomSpecialEffectVarDesc depth
                                        )
        {
            InitControl();
            // Each descriptor's IdentifyID is used directly as a list index, so it must equal that
            // entry's position in the list the controller returned. For example, a layer with
            // IdentifyID 2 selects the third layer, the same entry InitControl picks by default.
            _typesCbx.SelectedIndex = type.IdentifyID;
            _layersLbx.SelectedIndex = layer.IdentifyID;
            _directionLbx.SelectedIndex = direction.IdentifyID;
            _depthList.SelectedIndex = depth.IdentifyID;
        }
    }
}
