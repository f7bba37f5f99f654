/*
 * Editor for an outline special effect chosen from two lists, outline style and spacing. The lists
 * are filled once from the customize-special-effect controller on first use. After that, each
 * selection change applies the chosen pair to PreviewView and raises SpecialEffectChanged.
 * SetSpecialEffect works the other way: it converts an existing effect into the two descriptors
 * and selects the matching list items.
 */
using Telranix.PrintArtist.InterOp;
using MonetData.Enum;
using MonetData.ObjectProperty.PropertyStruct;
using MonetData.Struct;
using MonetEngine;
using MonetEngine.Controller;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
namespace PrintArtistNetShell.UserControls.SpecialEffectEditors
{
	/// <summary>
	/// Interaction logic for SPEffectOutlines.xaml
	/// </summary>
	public partial class SPEffectOutlines : UserControl
	{
		private bool _initialized;

		public MonetPreviewView PreviewView { get; set; }

		public delegate void OnSpecialEffectChanged();

		public event OnSpecialEffectChanged SpecialEffectChanged;

		public SPEffectOutlines()
		{
			InitializeComponent();
		}

		private void InitControl()
		{
			// The lists are filled only once. _initialized is set last, so the selection changes
			// fired while filling do not apply the effect.
			if (!_initialized)
			{
				List<CustomSpecialEffectVarDesc> list = new List<CustomSpecialEffectVarDesc>();
				CustomizeSpecialEffectController.GetCustomSpecialEffectOutlines(ref list);
				_outlinesList.ItemsSource = list;
				_outlinesList.SelectedIndex = 6;
				List<CustomSpecialEffectVarDesc> list2 = new List<CustomSpecialEffectVarDesc>();
				CustomizeSpecialEffectController.GetCustomSpecialEffectOutlineSpacings(ref list2);
				_spacingList.ItemsSource = list2;
				_spacingList.SelectedIndex = 0;
				_initialized = true;
			}
		}

		private void Outlines_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (_initialized)
			{
				ApplySpecialEffect();
			}
		}

		public void ApplySpecialEffect()
		{
			CustomSpecialEffectVarDesc customSpecialEffectVarDesc = new CustomSpecialEffectVarDesc();
			CustomSpecialEffectVarDesc customSpecialEffectVarDesc2 = new CustomSpecialEffectVarDesc();
			GetOutlinesData(ref customSpecialEffectVarDesc, ref customSpecialEffectVarDesc2);
			PreviewView.CustomizeSpecialEffectController.ApplyCustomSpecialEffectOutline(customSpecialEffectVarDesc, customSpecialEffectVarDesc2);
			this.SpecialEffectChanged();
		}

		public void SetSpecialEffect(CustomSpecialEffect sepcialEffect)
		{
			CustomSpecialEffectVarDesc outlinesD = new CustomSpecialEffectVarDesc();
			CustomSpecialEffectVarDesc spacingD = new CustomSpecialEffectVarDesc();
			CustomizeSpecialEffectController.TransferToOutlineDesc(sepcialEffect, ref outlinesD, ref spacingD);
			SetOutlineData(outlinesD, spacingD);
		}

		private void GetOutlinesData(ref CustomSpecialEffectVarDesc outline, ref CustomSpecialEffectVarDesc spacing)
		{
			InitControl();
			// An item is null when its list has no selection, and that null is passed on to the
			// controller.
			CustomSpecialEffectVarDesc customSpecialEffectVarDesc = _outlinesList.SelectedItem as CustomSpecialEffectVarDesc;
			CustomSpecialEffectVarDesc customSpecialEffectVarDesc2 = _spacingList.SelectedItem as CustomSpecialEffectVarDesc;
			outline = customSpecialEffectVarDesc;
			spacing = customSpecialEffectVarDesc2;
		}

		private void SetOutlineData(CustomSpecialEffectVarDesc outline, CustomSpecialEffectVarDesc spacing)
		{
			InitControl();
			// IdentifyID is used directly as the list index, so descriptor ids must match the
			// order in which the controller returns the items. Once the lists are initialized,
			// each assignment fires a selection change, so setting an effect also reapplies it to
			// the preview, up to twice.
			_outlinesList.SelectedIndex = outline.IdentifyID;
			_spacingList.SelectedIndex = spacing.IdentifyID;
		}

		private void Spacing_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (_initialized)
			{
				ApplySpecialEffect();
			}
		}
	}
}
