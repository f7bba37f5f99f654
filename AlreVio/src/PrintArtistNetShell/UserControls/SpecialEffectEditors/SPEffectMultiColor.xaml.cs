using MonetData.ObjectProperty.PropertyStruct;
using MonetData.Struct;
using MonetEngine;
using MonetEngine.Controller;
using System.Collections.Generic;
using System.Windows.Controls;
namespace PrintArtistNetShell.UserControls.SpecialEffectEditors
{
	/// <summary>
	/// Interaction logic for SPEffectMultiColor.xaml: the colour scheme of a multi-colour effect.
	/// </summary>
	public partial class SPEffectMultiColor : UserControl
	{
		private bool _initialized;

		public MonetPreviewView PreviewView { get; set; }

		public delegate void OnSpecialEffectChanged();

		public event OnSpecialEffectChanged SpecialEffectChanged;

		public SPEffectMultiColor()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Fills the list once, on first use, starting on the first scheme.
		/// </summary>
		private void InitControl()
		{
			if (!_initialized)
			{
				List<CustomSpecialEffectVarDesc> list = new List<CustomSpecialEffectVarDesc>();
				CustomizeSpecialEffectController.GetCustomSpecialEffectMultiColors(ref list);
				_multiColorList.ItemsSource = list;
				_multiColorList.SelectedIndex = 0;
				_initialized = true;
			}
		}

		private void MultiColor_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (_initialized)
			{
				ApplySpecialEffect();
			}
		}

		public void ApplySpecialEffect()
		{
			InitControl();
			CustomSpecialEffectVarDesc multiColor = _multiColorList.SelectedItem as CustomSpecialEffectVarDesc;
			PreviewView.CustomizeSpecialEffectController.ApplyCustomSpecialEffectMultiColor(multiColor);
			if (SpecialEffectChanged != null)
			{
				SpecialEffectChanged();
			}
		}

		/// <summary>
		/// Moves the selection to the scheme of an existing effect (which re-applies it).
		/// </summary>
		public void SetSpecialEffect(CustomSpecialEffect sepcialEffect)
		{
			CustomSpecialEffectVarDesc multiColor = new CustomSpecialEffectVarDesc();
			CustomizeSpecialEffectController.TransferToMultiColorDesc(sepcialEffect, ref multiColor);
			InitControl();
			_multiColorList.SelectedIndex = multiColor.IdentifyID;
		}
	}
}
