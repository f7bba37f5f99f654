/*
 * Lets the user pick one layer special effect with three sliders and a dial, and sends the result
 * to a preview. Option lists are loaded once in the constructor. Any slider change or finished
 * dial turn rebuilds the selection in ApplySpecialEffect, applies it through PreviewView and
 * notifies SpecialEffectChanged subscribers. SetSpecialEffect loads an existing effect back into
 * the controls, detaching the slider handlers while it does so, so the update neither re-applies
 * the effect nor raises the event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using MonetData;
using MonetEngine;
using MonetEngine.Controller;
using MonetData.Struct;
using MonetData.ObjectProperty.PropertyStruct;

namespace PAShell.Feature.SpecialEffect
{
    /// <summary>
    /// Interaction logic for SPEffectLayers.xaml
    /// </summary>
    public partial class SPEffectLayers : UserControl
    {
        /// <summary>
        /// This is dereferenced on every apply, so it has to be set before the user can move a
        /// control.
        /// </summary>
        public MonetPreviewView PreviewView { get; set; }

        public delegate void OnSpecialEffectChanged();
        public event OnSpecialEffectChanged SpecialEffectChanged;

        /// <summary>
        /// Each list is indexed by one control's position. Slider_Strata indexes _layerNames, and
        /// the dial indexes _layerDirections by angle sector.
        /// </summary>
        private List<CustomSpecialEffectVarDesc> _layerTypes = new List<CustomSpecialEffectVarDesc>();
        private List<CustomSpecialEffectVarDesc> _layerNames = new List<CustomSpecialEffectVarDesc>();
        private List<CustomSpecialEffectVarDesc> _layerDirections = new List<CustomSpecialEffectVarDesc>();
        private List<CustomSpecialEffectVarDesc> _layerDepths = new List<CustomSpecialEffectVarDesc>();

        public SPEffectLayers()
        {
            InitializeComponent();

            // The designer skips the controller calls and handler registration.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                CustomizeSpecialEffectController.GetCustomSpecialEffectLayerTypes(ref _layerTypes);
                CustomizeSpecialEffectController.GetCustomSpecialEffectLayers(ref _layerNames);
                CustomizeSpecialEffectController.GetCustomSpecialEffectLayerDirections(ref _layerDirections);
                CustomizeSpecialEffectController.GetCustomSpecialEffectLayerDepths(ref _layerDepths);

                // These positions are set while no handlers are attached, so building the control
                // applies nothing.
                Slider_Type.Value = 0;
                Slider_Strata.Value = 2;
                Slider_LayerTools.Value = 0;

                RegisterEventHandlers();
            }
        }

        private void RegisterEventHandlers()
        {
            Slider_Type.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_Type_ValueChanged);
            Slider_Strata.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_Strata_ValueChanged);
            Slider_LayerTools.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_LayerTools_ValueChanged);
        }

        /// <summary>
        /// Unsubscribing with new delegate instances succeeds because delegate equality is by
        /// method and target.
        /// </summary>
        private void UnregisterEventHandlers()
        {
            Slider_Type.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Slider_Type_ValueChanged);
            Slider_Strata.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Slider_Strata_ValueChanged);
            Slider_LayerTools.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Slider_LayerTools_ValueChanged);
        }

        private void Slider_Type_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ApplySpecialEffect();
        }

        private void Slider_Strata_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ApplySpecialEffect();
        }

        private void Slider_LayerTools_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ApplySpecialEffect();
        }

        public void ApplySpecialEffect()
        {
            int typeID = (int)Slider_Type.Value;
            int strataID = (int)Slider_Strata.Value;
            // The angle is turned into a sector index: with 4 directions, 200 * 4 / 360 = 2.22,
            // which gives direction 2.
            int DirectionID = (int)((Knob.Angle * _layerDirections.Count) / 360.0);

            int depthID = (int)Slider_LayerTools.Value;

            CustomSpecialEffectVarDesc type = _layerTypes[typeID];
            CustomSpecialEffectVarDesc strata = _layerNames[strataID];
            CustomSpecialEffectVarDesc direction = _layerDirections[DirectionID];
            CustomSpecialEffectVarDesc depth = _layerDepths[depthID];

            // The effect is applied first and subscribers are notified afterwards.
            PreviewView.CustomizeSpecialEffectController.ApplyCustomSpecialEffectLayer(type, strata, direction, depth);

            SpecialEffectChanged();
        }

        public void SetSpecialEffect(CustomSpecialEffect sepcialEffect)
        {
            CustomSpecialEffectVarDesc type = new CustomSpecialEffectVarDesc();
            CustomSpecialEffectVarDesc strata = new CustomSpecialEffectVarDesc();
            CustomSpecialEffectVarDesc direction = new CustomSpecialEffectVarDesc();
            CustomSpecialEffectVarDesc depth = new CustomSpecialEffectVarDesc();

            CustomizeSpecialEffectController.TransferToLayerDesc(sepcialEffect, ref type, ref strata, ref direction, ref depth);

            // Without this, each of the three slider assignments below would fire
            // ApplySpecialEffect. The dial has no ValueChanged handler, so setting its angle
            // triggers nothing.
            UnregisterEventHandlers();
            Slider_Type.Value = type.IdentifyID;
            Slider_Strata.Value = strata.IdentifyID;
            // Picks the start angle of the direction's sector: direction 3 of 4 gives 3 * 360 / 4
            // = 270, and 270 * 4 / 360 = 3 maps back to the same entry.
            Knob.Angle = direction.IdentifyID * 360 / _layerDirections.Count;
            Slider_LayerTools.Value = depth.IdentifyID;
            RegisterEventHandlers();
        }

        /// <summary>
        /// The generated connector wires this handler to the dial's DialFinished event.
        /// </summary>
        private void Knob_DialFinished(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ApplySpecialEffect();
        }
    }
}
