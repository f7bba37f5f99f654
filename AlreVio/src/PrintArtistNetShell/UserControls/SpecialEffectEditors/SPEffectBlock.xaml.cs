/*
 * An editor for a block-style special effect, with four selectors for type, shade, direction and
 * depth filled from CustomizeSpecialEffectController lists. InitControl fills them once, on the
 * first call to GetBlockData or SetBlockData; until then the selection and radio handlers do
 * nothing. After that, any selection change or radio click reads the four selected items, applies
 * them to PreviewView and raises SpecialEffectChanged. SetSpecialEffect works the other way: it
 * converts an existing effect into four descriptors and selects each list entry by its IdentifyID.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using MonetData.Struct;
using MonetData.ObjectProperty.PropertyStruct;
using MonetEngine;

namespace PrintArtistNetShell.UserControls.SpecialEffectEditors
{
    /// <summary>
    /// Interaction logic for SPEffectBlock.xaml
    /// </summary>
    public partial class SPEffectBlock : UserControl 
    {
        public delegate void OnSpecialEffectChanged();
        /// <summary>
        /// Raised after every applied change. ApplySpecialEffect invokes it without a null check,
        /// so a subscriber must be attached before any change is applied.
        /// </summary>
        public event OnSpecialEffectChanged SpecialEffectChanged;
        
        /// <summary>
        /// Must be set before ApplySpecialEffect runs, because that method calls its controller
        /// directly.
        /// </summary>
        public MonetPreviewView PreviewView { get; set; }
        bool _initialized = false;

        public SPEffectBlock()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void InitControl()
        {
            if (!_initialized)
            {
                List<CustomSpecialEffectVarDesc> List = new List<CustomSpecialEffectVarDesc>();
                MonetEngine.Controller.CustomizeSpecialEffectController.GetCustomSpecialEffectBlockTypes(ref List);
                _typesCbx.ItemsSource = List;
                // Setting SelectedIndex here raises the selection handlers, but _initialized is
                // still false, so no effect is applied yet. The shade list starts at index 2 and
                // the other lists at index 0.
                _typesCbx.SelectedIndex = 0;

                List<CustomSpecialEffectVarDesc> ShadeList = new List<CustomSpecialEffectVarDesc>();
                MonetEngine.Controller.CustomizeSpecialEffectController.GetCustomSpecialEffectBlockShades(ref ShadeList);
                _shadesLbx.ItemsSource = ShadeList;
                _shadesLbx.SelectedIndex = 2;

                List<CustomSpecialEffectVarDesc> DirectionList = new List<CustomSpecialEffectVarDesc>();
                MonetEngine.Controller.CustomizeSpecialEffectController.GetCustomSpecialEffectBlockDirections(ref DirectionList);
                _directionLbx.ItemsSource = DirectionList;
                _directionLbx.SelectedIndex = 0;

                List<CustomSpecialEffectVarDesc> DepthList = new List<CustomSpecialEffectVarDesc>();
                MonetEngine.Controller.CustomizeSpecialEffectController.GetCustomSpecialEffectBlockDepths(ref DepthList);
                _depthList.ItemsSource = DepthList;
                _depthList.SelectedIndex = 0;

                // Set only after all four lists are filled, so the SelectedIndex assignments above
                // do not trigger ApplySpecialEffect on half-filled lists.
                _initialized = true;
            }

        }

        private void Radio_Click(object sender, RoutedEventArgs e)
        {
            if (!_initialized) return;
            
            this.ApplySpecialEffect();
        }

        private void Types_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!_initialized) return;
            
            this.ApplySpecialEffect();
        }

        private void Shades_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!_initialized) return;

            this.ApplySpecialEffect();
        }

        private void Depth_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!_initialized) return;
            
            this.ApplySpecialEffect();
        }

        private void Direction_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!_initialized) return;
            
            this.ApplySpecialEffect();
        }

        /// <summary>
        /// Reads the four current selections, sends them to the preview's controller and then
        /// notifies listeners. GetBlockData overwrites the new objects created here; a missing
        /// selection, or an item that is not a CustomSpecialEffectVarDesc, becomes null.
        /// </summary>
        public void ApplySpecialEffect()
        {
            CustomSpecialEffectVarDesc _type = new CustomSpecialEffectVarDesc();
            CustomSpecialEffectVarDesc _shade = new CustomSpecialEffectVarDesc();
            CustomSpecialEffectVarDesc _direction = new CustomSpecialEffectVarDesc();
            CustomSpecialEffectVarDesc _depth = new CustomSpecialEffectVarDesc();
            this.GetBlockData(ref _type, ref _shade, ref _direction, ref _depth);

            this.PreviewView.CustomizeSpecialEffectController.ApplyCustomSpecialEffectBlock(_type, _shade, _direction, _depth);
            SpecialEffectChanged();
        }

        public void SetSpecialEffect(CustomSpecialEffect sepcialEffect)
        {
            CustomSpecialEffectVarDesc _type = new CustomSpecialEffectVarDesc();
            CustomSpecialEffectVarDesc _shade = new CustomSpecialEffectVarDesc();
            CustomSpecialEffectVarDesc _direction = new CustomSpecialEffectVarDesc();
            CustomSpecialEffectVarDesc _depth = new CustomSpecialEffectVarDesc();
            // The static controller fills the four descriptors from the effect; SetBlockData then
            // selects the matching entries.
            MonetEngine.Controller.CustomizeSpecialEffectController.TransferToBlockDesc(sepcialEffect, ref _type, ref _shade, ref _direction, ref _depth);
            this.SetBlockData(_type, _shade, _direction, _depth);
        }
        
        private void GetBlockData(ref CustomSpecialEffectVarDesc type,
                ref CustomSpecialEffectVarDesc shade,
                ref CustomSpecialEffectVarDesc direction,
                ref CustomSpecialEffectVarDesc depth)
        {
            // Makes sure the lists are filled before selections are read, so this can be the first
            // call made on the control.
            this.InitControl();

            type = this._typesCbx.SelectedItem as CustomSpecialEffectVarDesc;
            shade = this._shadesLbx.SelectedItem as CustomSpecialEffectVarDesc;
            direction = this._directionLbx.SelectedItem as CustomSpecialEffectVarDesc;
            depth = this._depthList.SelectedItem as CustomSpecialEffectVarDesc;
        }

        private void SetBlockData(CustomSpecialEffectVarDesc type,
            CustomSpecialEffectVarDesc shade,
            CustomSpecialEffectVarDesc direction,
            CustomSpecialEffectVarDesc depth)
        {
            this.InitControl();

            // IdentifyID is used directly as the list index, so entry n of each list must have
            // IdentifyID n. Once the control is initialized, each assignment that changes a
            // selection raises its handler. ApplySpecialEffect can therefore run up to four times
            // here, each time with a mix of old and new selections.
            this._typesCbx.SelectedIndex = type.IdentifyID;
            this._shadesLbx.SelectedIndex = shade.IdentifyID;
            this._directionLbx.SelectedIndex = direction.IdentifyID;
            this._depthList.SelectedIndex = depth.IdentifyID;
        }
    }
}
