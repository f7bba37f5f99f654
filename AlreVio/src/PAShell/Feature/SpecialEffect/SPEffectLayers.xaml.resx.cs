namespace PAShell.Feature.SpecialEffect {
    using System;
    using System.ComponentModel;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Effects;
    using System.Windows.Media.Media3D;

    
    [GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public partial class SPEffectLayers : UserControl, System.Windows.Markup.IComponentConnector {
        
        internal System.Windows.Controls.TextBlock TB_Type;

        internal System.Windows.Controls.Slider Slider_Type;

        internal System.Windows.Controls.TextBlock TB_Plain;

        internal System.Windows.Controls.TextBlock TB_Vanishing;

        internal System.Windows.Controls.TextBlock TB_Perspective;

        internal System.Windows.Controls.TextBlock TB_Twist;

        internal System.Windows.Controls.TextBlock TB_Spiral;

        internal System.Windows.Shapes.Path Devider1;

        internal System.Windows.Controls.TextBlock TB_Layers;

        internal System.Windows.Controls.Slider Slider_Strata;

        internal System.Windows.Controls.TextBlock TB_2;

        internal System.Windows.Controls.TextBlock TB_3;

        internal System.Windows.Controls.TextBlock TB_7;

        internal System.Windows.Controls.TextBlock TB_19;

        internal System.Windows.Shapes.Path Devider2;

        internal System.Windows.Controls.TextBlock TB_Shallower;

        internal System.Windows.Controls.TextBlock TB_Shallow;

        internal System.Windows.Controls.TextBlock TB_Deep;

        internal System.Windows.Controls.TextBlock TB_Deeper;

        internal System.Windows.Controls.Slider Slider_LayerTools;

        internal KnobControl.KnobControl Knob;

        internal System.Windows.Controls.TextBlock TB_U;

        internal System.Windows.Controls.TextBlock TB_UR;

        internal System.Windows.Controls.TextBlock TB_R;

        internal System.Windows.Controls.TextBlock TB_LR;

        internal System.Windows.Controls.TextBlock TB_L;

        internal System.Windows.Controls.TextBlock TB_LL;

        internal System.Windows.Controls.TextBlock TB_LEFT;

        internal System.Windows.Controls.TextBlock TB_UL;
        
        private bool _contentLoaded;

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [DebuggerNonUserCode()]
        [GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/ZENMEZO;component/windows/specialeffect/speffectlayers.xaml", System.UriKind.Relative);

            System.Windows.Application.LoadComponent(this, resourceLocater);

        }

        [GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [DebuggerNonUserCode()]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
                this.TB_Type = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 2:
                this.Slider_Type = ((System.Windows.Controls.Slider)(target));
                return;
            case 3:
                this.TB_Plain = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 4:
                this.TB_Vanishing = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 5:
                this.TB_Perspective = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 6:
                this.TB_Twist = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 7:
                this.TB_Spiral = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 8:
                this.Devider1 = ((System.Windows.Shapes.Path)(target));
                return;
            case 9:
                this.TB_Layers = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 10:
                this.Slider_Strata = ((System.Windows.Controls.Slider)(target));
                return;
            case 11:
                this.TB_2 = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 12:
                this.TB_3 = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 13:
                this.TB_7 = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 14:
                this.TB_19 = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 15:
                this.Devider2 = ((System.Windows.Shapes.Path)(target));
                return;
            case 16:
                this.TB_Shallower = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 17:
                this.TB_Shallow = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 18:
                this.TB_Deep = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 19:
                this.TB_Deeper = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 20:
                this.Slider_LayerTools = ((System.Windows.Controls.Slider)(target));
                return;
            case 21:
                this.Knob = ((KnobControl.KnobControl)(target));
            
                #line 180 "..\..\..\..\Monet\Feature.SPEffect\SPEffectLayers.xaml"
                this.Knob.DialFinished += new RoutedPropertyChangedEventHandler<double>(this.Knob_DialFinished);
            
                #line default
                #line hidden
                return;
            case 22:
                this.TB_U = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 23:
                this.TB_UR = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 24:
                this.TB_R = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 25:
                this.TB_LR = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 26:
                this.TB_L = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 27:
                this.TB_LL = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 28:
                this.TB_LEFT = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 29:
                this.TB_UL = ((System.Windows.Controls.TextBlock)(target));
                return;
            }
            this._contentLoaded = true;
        }
    }
}
