/*
 * Panel of three sliders and a dial knob that pick the parameters of a zoom special effect. The
 * constructor loads four option lists from the controller, sets default positions and only then
 * attaches ValueChanged handlers. Each slider change or knob release maps control positions to
 * list entries, applies them through PreviewView's controller and raises SpecialEffectChanged.
 * SetSpecialEffect works the other way, moving the controls to an existing effect's values with
 * handlers detached. PreviewView must be assigned before any user change.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using MonetEngine.Controller;
using MonetData.Struct;
using MonetData.ObjectProperty.PropertyStruct;
using MonetEngine;
using System.ComponentModel;

namespace PAShell.Feature.SpecialEffect
{
    /// <summary>
    /// Interaction logic for SPEffectZoom.xaml
    /// </summary>
    public partial class SPEffectZoom : UserControl
    {
        public MonetPreviewView PreviewView { get; set; }
        public delegate void OnSpecialEffectChanged();
        public event OnSpecialEffectChanged SpecialEffectChanged;

        List<CustomSpecialEffectVarDesc> _zoomTypes = new List<CustomSpecialEffectVarDesc>();
        List<CustomSpecialEffectVarDesc> _zoomSegments = new List<CustomSpecialEffectVarDesc>();
        List<CustomSpecialEffectVarDesc> _zoomDirections = new List<CustomSpecialEffectVarDesc>();
        List<CustomSpecialEffectVarDesc> _zoomDepths = new List<CustomSpecialEffectVarDesc>();

        public SPEffectZoom()
        {
            InitializeComponent();
            // In the designer the lists stay empty and no handlers are attached.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                #region initialize zoom effects
                CustomizeSpecialEffectController.GetCustomSpecialEffectZoomTypes(ref _zoomTypes);
                CustomizeSpecialEffectController.GetCustomSpecialEffectZoomSegments(ref _zoomSegments);
                CustomizeSpecialEffectController.GetCustomSpecialEffectZoomDirections(ref _zoomDirections);
                CustomizeSpecialEffectController.GetCustomSpecialEffectZoomDepths(ref _zoomDepths);

                // These defaults are set before the handlers are registered, so they do not call
                // ApplySpecialEffect while PreviewView may still be null.
                Slider_Type.Value = 0;
                Slider_Strata.Value = 2;
                Slider_ZoomTools.Value = 0;

                RegisterEventHandlers();
                #endregion
            }
        }

        private void RegisterEventHandlers()
        {
            Slider_Type.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_Type_ValueChanged);
            Slider_Strata.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_Strata_ValueChanged);
            Slider_ZoomTools.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_ZoomTools_ValueChanged);
        }

        private void UnregisterEventHandlers()
        {
            // Removal works with new delegate instances because delegates compare equal by target
            // and method.
            Slider_Type.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Slider_Type_ValueChanged);
            Slider_Strata.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Slider_Strata_ValueChanged);
            Slider_ZoomTools.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(Slider_ZoomTools_ValueChanged);
        }

        void Slider_Type_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ApplySpecialEffect();
        }

        void Slider_Strata_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ApplySpecialEffect();
        }

        void Slider_ZoomTools_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ApplySpecialEffect();
        }

        public void ApplySpecialEffect()
        {
            // Slider values are truncated to list indexes, so each slider's range must stay within
            // its list's count.
            CustomSpecialEffectVarDesc type = _zoomTypes[(int)Slider_Type.Value];
            CustomSpecialEffectVarDesc segment = _zoomSegments[(int)Slider_Strata.Value];
            // Knob angle maps to a direction index: with 8 directions, 90 degrees gives 90 * 8 /
            // 360 = 2.
            CustomSpecialEffectVarDesc direction = _zoomDirections[(int)(Knob.Angle * _zoomDirections.Count / 360.0)];
            CustomSpecialEffectVarDesc depth = _zoomDepths[(int)Slider_ZoomTools.Value];

            PreviewView.CustomizeSpecialEffectController.ApplyCustomSpecialEffectZoom(type, segment, direction, depth);

            SpecialEffectChanged.Invoke();
        }

        public void SetSpecialEffect(CustomSpecialEffect sepcialEffect)
        {
            CustomSpecialEffectVarDesc type = new CustomSpecialEffectVarDesc();
            CustomSpecialEffectVarDesc segment = new CustomSpecialEffectVarDesc();
            CustomSpecialEffectVarDesc direction = new CustomSpecialEffectVarDesc();
            CustomSpecialEffectVarDesc depth = new CustomSpecialEffectVarDesc();

            CustomizeSpecialEffectController.TransferToZoomDesc(sepcialEffect, ref type, ref segment, ref direction, ref depth);

            // Handlers are detached so the four assignments below do not each apply a partly
            // updated effect.
            UnregisterEventHandlers();
            Slider_Type.Value = type.IdentifyID;
            Slider_Strata.Value = segment.IdentifyID;
            // Inverse of the mapping in ApplySpecialEffect: with 8 directions, index 2 gives 2 *
            // 360 / 8 = 90 degrees.
            Knob.Angle = direction.IdentifyID * 360 / _zoomDirections.Count;
            Slider_ZoomTools.Value = (int)depth.IdentifyID;
            RegisterEventHandlers();
        }

        /// <summary>
        /// The knob applies the effect only when turning finishes, not at every step of the turn.
        /// </summary>
        private void KnobControl_DialFinished(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ApplySpecialEffect();
        }
    }
}
