/*
 * A WPF control for editing a ladder special effect through four selectors: type, layer, direction
 * and depth. The first call to GetLadderData or SetLadderData fills the selectors from the
 * controller's static lists. After that, any selection change or radio click reads all four
 * choices, applies them to the preview's controller and raises SpecialEffectChanged.
 * SetSpecialEffect goes the other way: it turns an existing effect into four descriptors and
 * selects them. The selectors stay inert until they are filled.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using MonetData.Struct;
using MonetEngine.Controller;
using MonetData.ObjectProperty.PropertyStruct;

namespace PrintArtistNetShell.UserControls.SpecialEffectEditors
{
    /// <summary>
    /// Interaction logic for SPEffectLadder.xaml
    /// </summary>
    public partial class SPEffectLadder : UserControl
    {
        public delegate void OnSpecialEffectChanged();
        public event OnSpecialEffectChanged SpecialEffectChanged;

        public MonetEngine.MonetPreviewView PreviewView { get; set; }

        /// <summary>
        /// This stays false until InitControl has filled all four selectors. Every handler checks
        /// it, so events raised while the lists are being filled do not apply an effect.
        /// </summary>
        private bool _initialized = false;

        public SPEffectLadder()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Fills the type, layer, direction and depth selectors from the controller's lists the
        /// first time it runs, and does nothing afterward. The layer list starts on its third entry
        /// (index 2), and the others start on their first.
        /// </summary>
        private void InitControl()
        {
            if (false == _initialized)
            {
                List<CustomSpecialEffectVarDesc> types = new List<CustomSpecialEffectVarDesc>();
                CustomizeSpecialEffectController.GetCustomSpecialEffectLadderTypes(ref types);
                _typesCbx.ItemsSource = types;
                _typesCbx.SelectedIndex = 0;             

                List<CustomSpecialEffectVarDesc> layers = new List<CustomSpecialEffectVarDesc>();
                CustomizeSpecialEffectController.GetCustomSpecialEffectLadders(ref layers);
                _layersLbx.ItemsSource = layers;
                _layersLbx.SelectedIndex = 2;

                List<CustomSpecialEffectVarDesc> directions = new List<CustomSpecialEffectVarDesc>();
                CustomizeSpecialEffectController.GetCustomSpecialEffectLadderDirections(ref directions);
                _directionLbx.ItemsSource = directions;
                _directionLbx.SelectedIndex = 0;

                List<CustomSpecialEffectVarDesc> depth = new List<CustomSpecialEffectVarDesc>();
                CustomizeSpecialEffectController.GetCustomSpecialEffectLadderDepths(ref depth);
                _depthList.ItemsSource = depth;
                _depthList.SelectedIndex = 0;

                // This is set only after every SelectedIndex assignment above. Those assignments
                // raise SelectionChanged, and the handlers must still see false while they do.
                _initialized = true;
            }
        }

        private void Radio_Click(object sender, RoutedEventArgs e)
        {
            if (false == _initialized)
            {
                return;
            }
            this.ApplySpecialEffect();
        }

        private void Types_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (false == _initialized)
            {
                return;
            }
            this.ApplySpecialEffect();
        }

        private void Layers_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (false == _initialized)
            {
                return;
            }
            this.ApplySpecialEffect();
        }

        private void Depth_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (false == _initialized)
            {
                return;
            }
            this.ApplySpecialEffect();
        }

        private void Direction_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (false == _initialized)
            {
                return;
            }
            this.ApplySpecialEffect();
        }

        #region ApplySpecialEffect
        /// <summary>
        /// Reads the four current selections, hands them to the preview's controller and then
        /// notifies listeners. PreviewView must be set and SpecialEffectChanged must have a
        /// handler, because both are used without a null check.
        /// </summary>
        public void ApplySpecialEffect()
        {
            CustomSpecialEffectVarDesc type = new CustomSpecialEffectVarDesc();
            CustomSpecialEffectVarDesc layer = new CustomSpecialEffectVarDesc();
            CustomSpecialEffectVarDesc direction = new CustomSpecialEffectVarDesc();
            CustomSpecialEffectVarDesc depth = new CustomSpecialEffectVarDesc();

            // The four new instances above are replaced here by the selected items. A selector
            // with nothing selected yields null.
            GetLadderData(ref type, ref layer,ref direction, ref depth);

            PreviewView.CustomizeSpecialEffectController.ApplyCustomSpecialEffectLadder(type, layer, direction, depth);

            SpecialEffectChanged();
        }

        /// <summary>
        /// Converts an existing effect into four descriptors and shows them in the selectors. By
        /// then the control is initialized, so each index that actually changes raises
        /// SelectionChanged, which reapplies the effect.
        /// </summary>
        public void SetSpecialEffect(CustomSpecialEffect sepcialEffect)
        {
            CustomSpecialEffectVarDesc type = new CustomSpecialEffectVarDesc();
            CustomSpecialEffectVarDesc layer = new CustomSpecialEffectVarDesc();
            CustomSpecialEffectVarDesc direction = new CustomSpecialEffectVarDesc();
            CustomSpecialEffectVarDesc depth = new CustomSpecialEffectVarDesc();

            CustomizeSpecialEffectController.TransferToLadderDesc(sepcialEffect, ref type, ref layer, ref direction, ref depth);

            SetLadderData(type, layer,direction, depth);
        }
        #endregion

        #region Get & Set Ladder Data
        private void GetLadderData(ref CustomSpecialEffectVarDesc type, ref CustomSpecialEffectVarDesc layer, ref CustomSpecialEffectVarDesc direction,ref CustomSpecialEffectVarDesc depth)
        {
            this.InitControl();

            type = _typesCbx.SelectedItem as CustomSpecialEffectVarDesc;
            layer = _layersLbx.SelectedItem as CustomSpecialEffectVarDesc;
            direction = _directionLbx.SelectedItem as CustomSpecialEffectVarDesc;
            depth = _depthList.SelectedItem as CustomSpecialEffectVarDesc;
        }

        /// <summary>
        /// Treats each descriptor's IdentifyID as a list position, so an IdentifyID of 2 selects
        /// the third item. InitControl runs first so the lists exist before any index is set.
        /// </summary>
        private void SetLadderData(CustomSpecialEffectVarDesc type, CustomSpecialEffectVarDesc layer, CustomSpecialEffectVarDesc direction,CustomSpecialEffectVarDesc depth)
        {
            this.InitControl();

            _typesCbx.SelectedIndex = type.IdentifyID;
            _layersLbx.SelectedIndex = layer.IdentifyID;
            _directionLbx.SelectedIndex = direction.IdentifyID;
            _depthList.SelectedIndex = depth.IdentifyID;
        }
        #endregion
    }
}
