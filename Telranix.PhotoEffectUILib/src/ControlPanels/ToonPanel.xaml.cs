/*
 * Drives a toon shader effect from one slider. The handler copies the slider value into Levels,
 * sets the active bitmap to the effect applied to GetCurrentBitmapSource's bitmap, and marks the
 * routed event handled.
 */
using System.Windows;
using System.Windows.Controls;

namespace Telranix.PhotoEffectUILib.ControlPanels
{
	public partial class ToonPanel
	{	
		public ToonPanel()
		{
			InitializeComponent();
			_effect = new Telranix.PhotoEffectLibrary.ShaderEffects.ToonShaderEffect();
		}
        
        private void OnValueChange(object sender, RoutedEventArgs e)
        {
            Telranix.PhotoEffectLibrary.ShaderEffects.ToonShaderEffect effect = _effect as Telranix.PhotoEffectLibrary.ShaderEffects.ToonShaderEffect;
            if (effect != null)
            {
                effect.Levels = levelsSlider.Value;
                BitmapSourceMgr.ActiveBitmapSource = _effect.Apply(BitmapSourceMgr.GetCurrentBitmapSource());                
            }                
            
            e.Handled = true;
        }		
	}
}
