/*
 * Editor for the ladder special effect: four lists (type, layers, direction, depth) are filled
 * once from CustomizeSpecialEffectController, and a change in any of them applies the chosen
 * combination to PreviewView and raises SpecialEffectChanged. SetSpecialEffect runs the other way,
 * turning a stored effect into four descriptors and selecting list items by their IdentifyID. The
 * _initialized flag guards both the one-time fill and the change handlers, so selections made
 * while filling do not apply the effect.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using MonetData;
using MonetEngine.Controller;
using MonetData.Struct;
using MonetEngine;
using MonetData.ObjectProperty;

namespace PrintArtistNetShell.UserControls.SpecialEffectEditors
{
    /// <summary>
    /// Interaction logic for SPEffectLadder.xaml
    /// </summary>
    public partial class SPEffectLadder : UserControl
    {
        public MonetPreviewView PreviewView { get; set; }

        /// <summary>
        /// Set at the end of InitControl; until then every selection and radio handler returns
        /// without applying anything.
        /// </summary>
        bool _initialized = false;

        public SPEffectLadder()
        {            
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {           
         
        }

        /// <summary>
        /// Both GetLadderData and SetLadderData call this, so the lists are filled on first use,
        /// with defaults of the first type, the third layer entry, the first direction and the
        /// first depth. _initialized is set only after the fill, so SelectionChanged events raised
        /// by the ItemsSource and SelectedIndex assignments here return early.
        /// </summary>
        void InitControl()
        {
            if (!_initialized)
            {
                List<CustomSpecialEffectVarDesc> types = new List<CustomSpecialEffectVarDesc>();
                CustomizeSpecialEffectController.GetCustomSpecialEffectLadderTypes(ref types);
                this._typesCbx.ItemsSource = types;
                this._typesCbx.SelectedIndex = 0;

                List<CustomSpecialEffectVarDesc> layers = new List<CustomSpecialEffectVarDesc>();
                CustomizeSpecialEffectController.GetCustomSpecialEffectLadders(ref layers);
                this._layersLbx.ItemsSource = layers;
                this._layersLbx.SelectedIndex = 2;

                List<CustomSpecialEffectVarDesc> directions = new List<CustomSpecialEffectVarDesc>();
                CustomizeSpecialEffectController.GetCustomSpecialEffectLadderDirections(ref directions);
                this._directionLbx.ItemsSource = directions;
                this._directionLbx.SelectedIndex = 0;

                List<CustomSpecialEffectVarDesc> depths = new List<CustomSpecialEffectVarDesc>();
                CustomizeSpecialEffectController.GetCustomSpecialEffectLadderDepths(ref depths);
                this._depthList.ItemsSource = depths;
                this._depthList.SelectedIndex = 0;

                _initialized = true;
            }
        }

        public delegate void OnSpecialEffectChanged();
        /// <summary>
        /// ApplySpecialEffect invokes this without a null check, so a subscriber must be attached
        /// before the first apply.
        /// </summary>
        public event OnSpecialEffectChanged SpecialEffectChanged;

        private void Radio_Click(object sender, RoutedEventArgs e)
        {
            if (!_initialized)
            {
                return;
            }            
            ApplySpecialEffect();          
        }

        private void Types_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!_initialized)
            {
                return;
            }           
            ApplySpecialEffect();         
        }

        private void Layers_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!_initialized)
            {
                return;
            }           
            ApplySpecialEffect();         
        }

        private void Depth_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!_initialized)
            {
                return;
            }           
            ApplySpecialEffect();         
        }

        private void Direction_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!_initialized)
            {
                return;
            }
            ApplySpecialEffect();     
        }

        /// <summary>
        /// Reads the four current selections, applies them to the preview's controller and then
        /// notifies subscribers; PreviewView must be set first.
        /// </summary>
        public void ApplySpecialEffect()
        {
            // These placeholder instances are overwritten by GetLadderData.
            CustomSpecialEffectVarDesc ladderType = new CustomSpecialEffectVarDesc();
            CustomSpecialEffectVarDesc layer = new CustomSpecialEffectVarDesc();
            CustomSpecialEffectVarDesc direction = new CustomSpecialEffectVarDesc();
            CustomSpecialEffectVarDesc depth = new CustomSpecialEffectVarDesc();
            GetLadderData(ref ladderType, ref layer, ref direction, ref depth);                          

            PreviewView.CustomizeSpecialEffectController.ApplyCustomSpecialEffectLadder(ladderType, layer, direction, depth);
            SpecialEffectChanged();
        }

        /// <summary>
        /// GetLadderData-style init runs first inside SetLadderData, so _initialized is already
        /// true while indices are set and any selection handler that fires then applies the effect
        /// and raises SpecialEffectChanged.
        /// </summary>
        public void SetSpecialEffect(MonetData.ObjectProperty.PropertyStruct.CustomSpecialEffect sepcialEffect)
        {          
            CustomSpecialEffectVarDesc ladderType = new CustomSpecialEffectVarDesc();
            CustomSpecialEffectVarDesc layer = new CustomSpecialEffectVarDesc();
            CustomSpecialEffectVarDesc direction = new CustomSpecialEffectVarDesc();
            CustomSpecialEffectVarDesc depth = new CustomSpecialEffectVarDesc();

            CustomizeSpecialEffectController.TransferToLadderDesc(sepcialEffect, ref ladderType, ref layer, ref direction, ref depth);
            SetLadderData(ladderType, layer, direction, depth);                          
        }

        #region private
        void GetLadderData(ref CustomSpecialEffectVarDesc type, ref CustomSpecialEffectVarDesc layer, ref CustomSpecialEffectVarDesc direction, ref CustomSpecialEffectVarDesc depth)
        {
            InitControl();
            // as gives null when a list has no selection or holds a different item type, and that
            // null is passed on to the controller.
            type = this._typesCbx.SelectedItem as CustomSpecialEffectVarDesc;
            layer = this._layersLbx.SelectedItem as CustomSpecialEffectVarDesc;
            direction = this._directionLbx.SelectedItem as CustomSpecialEffectVarDesc;
            depth = this._depthList.SelectedItem as CustomSpecialEffectVarDesc;
        }

        void SetLadderData(CustomSpecialEffectVarDesc type, CustomSpecialEffectVarDesc layer, CustomSpecialEffectVarDesc direction, CustomSpecialEffectVarDesc depth)
        {
            InitControl();
            // IdentifyID is used directly as the list index, so each descriptor's id must equal
            // its position in the list the controller returned; a depth with IdentifyID 3 selects
            // the fourth depth entry.
            this._typesCbx.SelectedIndex = type.IdentifyID;
            this._layersLbx.SelectedIndex = layer.IdentifyID;
            this._directionLbx.SelectedIndex = direction.IdentifyID;
            this._depthList.SelectedIndex = depth.IdentifyID;
        }
        #endregion
    }
}
