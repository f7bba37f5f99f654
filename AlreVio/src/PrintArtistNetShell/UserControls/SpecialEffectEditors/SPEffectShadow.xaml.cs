using MonetData.ObjectProperty.PropertyStruct;
using MonetData.Struct;
using MonetEngine;
using MonetEngine.Controller;
using System.Collections.Generic;
using System.Windows.Controls;
namespace PrintArtistNetShell.UserControls.SpecialEffectEditors
{
	/// <summary>
	/// Interaction logic for SPEffectShadow.xaml: the kind of shadow and the direction it falls.
	/// </summary>
	public partial class SPEffectShadow : UserControl
	{
		private bool _initialized;

		public MonetPreviewView PreviewView { get; set; }

		public delegate void OnSpecialEffectChanged();

		public event OnSpecialEffectChanged SpecialEffectChanged;

		public SPEffectShadow()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Fills both lists once, on first use, starting on their first entries.
		/// </summary>
		private void InitControl()
		{
			if (!_initialized)
			{
				List<CustomSpecialEffectVarDesc> list = new List<CustomSpecialEffectVarDesc>();
				CustomizeSpecialEffectController.GetCustomSpecialEffectShadows(ref list);
				_shadowList.ItemsSource = list;
				_shadowList.SelectedIndex = 0;
				List<CustomSpecialEffectVarDesc> list2 = new List<CustomSpecialEffectVarDesc>();
				CustomizeSpecialEffectController.GetCustomSpecialEffectShadowDirections(ref list2);
				_directionList.ItemsSource = list2;
				_directionList.SelectedIndex = 0;
				_initialized = true;
			}
		}

		private void Shadow_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (_initialized)
			{
				ApplySpecialEffect();
			}
		}

		private void Direction_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (_initialized)
			{
				ApplySpecialEffect();
			}
		}

		public void ApplySpecialEffect()
		{
			InitControl();
			CustomSpecialEffectVarDesc shadow = _shadowList.SelectedItem as CustomSpecialEffectVarDesc;
			CustomSpecialEffectVarDesc direction = _directionList.SelectedItem as CustomSpecialEffectVarDesc;
			PreviewView.CustomizeSpecialEffectController.ApplyCustomSpecialEffectShadow(shadow, direction);
			if (SpecialEffectChanged != null)
			{
				SpecialEffectChanged();
			}
		}

		/// <summary>
		/// Moves the selections to match an existing effect (each change re-applies it).
		/// </summary>
		public void SetSpecialEffect(CustomSpecialEffect sepcialEffect)
		{
			CustomSpecialEffectVarDesc shadow = new CustomSpecialEffectVarDesc();
			CustomSpecialEffectVarDesc direction = new CustomSpecialEffectVarDesc();
			CustomizeSpecialEffectController.TransferToShadowDesc(sepcialEffect, ref shadow, ref direction);
			InitControl();
			_shadowList.SelectedIndex = shadow.IdentifyID;
			_directionList.SelectedIndex = direction.IdentifyID;
		}
	}
}
