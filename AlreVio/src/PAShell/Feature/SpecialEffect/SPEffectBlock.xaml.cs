/*
 * Lets the user pick one block special effect with three sliders and a dial, and pushes the choice
 * to a preview. The constructor gets four option lists from CustomizeSpecialEffectController and
 * sets the starting positions before any handler is attached. After that, each slider change or
 * finished dial turn calls ApplySpecialEffect, which turns control positions into list indices,
 * applies the chosen entries through PreviewView and raises SpecialEffectChanged. SetSpecialEffect
 * works the other way, moving the controls to match an existing effect with the slider handlers
 * detached.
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
    /// Interaction logic for SPEffectBlock.xaml
    /// </summary>
    public partial class SPEffectBlock : UserControl
    {
        /// <summary>
        /// This must be assigned before any slider change or dial turn reaches ApplySpecialEffect,
        /// because that method dereferences it.
        /// </summary>
        public MonetPreviewView PreviewView { get; set; }

        public delegate void OnSpecialEffectChanged();
        public event OnSpecialEffectChanged SpecialEffectChanged;

        /// <summary>
        /// These lists are read by position: each slider or dial position picks the entry at that
        /// index, so every position must stay within its list's count.
        /// </summary>
        private List<CustomSpecialEffectVarDesc> _blockTypes = new List<CustomSpecialEffectVarDesc>();
        private List<CustomSpecialEffectVarDesc> _blockShades = new List<CustomSpecialEffectVarDesc>();
        private List<CustomSpecialEffectVarDesc> _blockDirections = new List<CustomSpecialEffectVarDesc>();
        private List<CustomSpecialEffectVarDesc> _blockDepths = new List<CustomSpecialEffectVarDesc>();

        public SPEffectBlock()
        {
            InitializeComponent();

            // In the designer the controller is not called and no handlers are attached, so only
            // the layout is shown.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                CustomizeSpecialEffectController.GetCustomSpecialEffectBlockTypes(ref _blockTypes);
                CustomizeSpecialEffectController.GetCustomSpecialEffectBlockShades(ref _blockShades);
                CustomizeSpecialEffectController.GetCustomSpecialEffectBlockDirections(ref _blockDirections);
                CustomizeSpecialEffectController.GetCustomSpecialEffectBlockDepths(ref _blockDepths);

                // These values are set before RegisterEventHandlers, so the starting positions do
                // not cause an apply during construction.
                Slider_Type.Value = 0;
                Slider_Strata.Value = 2;
                Slider_BlockTools.Value = 0;

                RegisterEventHandlers();
            }
        }

        private void RegisterEventHandlers()
        {
            Slider_Type.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_Type_ValueChanged);
            Slider_Strata.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_Strata_ValueChanged);
            Slider_BlockTools.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_BlockTools_ValueChanged);
        }
        
        /// <summary>
        /// Removing a newly created delegate works because delegates compare equal when they wrap
        /// the same method on the same instance.
        /// </summary>
        private void UnregisterEventHandlers()
        {
            Slider_Type.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Slider_Type_ValueChanged);
            Slider_Strata.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Slider_Strata_ValueChanged);
            Slider_BlockTools.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Slider_BlockTools_ValueChanged);
        }

        private void Slider_Type_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ApplySpecialEffect();
        }

        // Strata
        private void Slider_Strata_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ApplySpecialEffect();
        }

        private void Slider_BlockTools_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ApplySpecialEffect();
        }

        public void ApplySpecialEffect()
        {
            int typeID = (int)Slider_Type.Value;
            int strataID = (int)Slider_Strata.Value;
            // The dial angle is split into equal sectors, one per direction. With 8 directions and
            // an angle of 100, 100 * 8 / 360 = 2.22, which truncates to index 2.
            int DirectionID = (int)((Knob.Angle * _blockDirections.Count) / 360.0);

            int depthID = (int)Slider_BlockTools.Value;

            CustomSpecialEffectVarDesc type = _blockTypes[typeID];
            CustomSpecialEffectVarDesc shade = _blockShades[strataID];
            CustomSpecialEffectVarDesc direction = _blockDirections[DirectionID];
            CustomSpecialEffectVarDesc depth = _blockDepths[depthID];

            PreviewView.CustomizeSpecialEffectController.ApplyCustomSpecialEffectBlock(type, shade, direction, depth);

            SpecialEffectChanged();
        }

        public void SetSpecialEffect(CustomSpecialEffect sepcialEffect)
        {
            CustomSpecialEffectVarDesc type = new CustomSpecialEffectVarDesc();
            CustomSpecialEffectVarDesc shades = new CustomSpecialEffectVarDesc();
            CustomSpecialEffectVarDesc direction = new CustomSpecialEffectVarDesc();
            CustomSpecialEffectVarDesc depth = new CustomSpecialEffectVarDesc();

            CustomizeSpecialEffectController.TransferToBlockDesc(sepcialEffect, ref type, ref shades, ref direction, ref depth);

            // Detaching first stops each slider assignment below from running ApplySpecialEffect.
            // The dial is not detached because only its DialFinished event is handled.
            UnregisterEventHandlers();
            Slider_Type.Value = type.IdentifyID;
            Slider_Strata.Value = shades.IdentifyID;
            // This is the inverse of the sector mapping: direction 2 of 8 gives 2 * 360 / 8 = 90,
            // and 90 maps back to index 2.
            Knob.Angle = direction.IdentifyID * 360 / _blockDirections.Count;
            Slider_BlockTools.Value = depth.IdentifyID;
           RegisterEventHandlers();
        }

        /// <summary>
        /// The generated connector attaches this handler to the dial's DialFinished event.
        /// </summary>
        private void Knob_DialFinished(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ApplySpecialEffect();
        }
    }
}
