/*
 * A WPF editor for a zoom special effect, with four selectors for type, segment, direction and
 * depth. The selectors are filled on first use from static lists supplied by
 * CustomizeSpecialEffectController. Any later selection or radio change reads the four current
 * choices, applies them through PreviewView's controller and raises SpecialEffectChanged.
 * SetSpecialEffect goes the other way: it converts a stored effect into four descriptors and
 * selects the matching entries. PreviewView must be assigned before any change reaches
 * ApplySpecialEffect.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace PrintArtistNetShell.UserControls.SpecialEffectEditors
{
	/// <summary>
	/// Interaction logic for SPEffectZoom.xaml
	/// </summary>
	public partial class SPEffectZoom : UserControl
	{
		/// <summary>
		/// Stays false until all four selectors are filled, so the handlers below ignore the
		/// selection events raised while InitControl sets the starting indexes.
		/// </summary>
		bool _initialized;

		public delegate void OnSpecialEffectChanged();
		/// <summary>
		/// Raised after each ApplySpecialEffect, once the preview controller has received the new
		/// zoom settings.
		/// </summary>
		public event OnSpecialEffectChanged SpecialEffectChanged;

		public MonetEngine.MonetPreviewView PreviewView { get; set; }


		public SPEffectZoom()
		{
			this.InitializeComponent();
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
		}

		
		/// <summary>
		/// Runs its body only once. Both GetZoomData and SetZoomData call it, so the lists exist
		/// before any selection is read or written. The flag is set last on purpose, so every
		/// SelectedIndex assignment made here passes through the handlers without applying an
		/// effect.
		/// </summary>
		void InitControl()
		{
			if (_initialized == false)
			{
				List<MonetData.Struct.CustomSpecialEffectVarDesc> types = new List<MonetData.Struct.CustomSpecialEffectVarDesc>();
				MonetEngine.Controller.CustomizeSpecialEffectController.GetCustomSpecialEffectZoomTypes(ref types);
				this._typesCbx.ItemsSource = types;
				this._typesCbx.SelectedIndex = 0;

				List<MonetData.Struct.CustomSpecialEffectVarDesc> segments = new List<MonetData.Struct.CustomSpecialEffectVarDesc>();
				MonetEngine.Controller.CustomizeSpecialEffectController.GetCustomSpecialEffectZoomSegments(ref segments);
				this._segmentsLbx.ItemsSource = segments;
				// Starts the segment list on its third entry, while the other three lists start on
				// their first.
				this._segmentsLbx.SelectedIndex = 2;

				List<MonetData.Struct.CustomSpecialEffectVarDesc> directions = new List<MonetData.Struct.CustomSpecialEffectVarDesc>();
				MonetEngine.Controller.CustomizeSpecialEffectController.GetCustomSpecialEffectZoomDirections(ref directions);
				this._directionLbx.ItemsSource = directions;
				this._directionLbx.SelectedIndex = 0;

				List<MonetData.Struct.CustomSpecialEffectVarDesc> depths = new List<MonetData.Struct.CustomSpecialEffectVarDesc>();
				MonetEngine.Controller.CustomizeSpecialEffectController.GetCustomSpecialEffectZoomDepths(ref depths);
				this._depthList.ItemsSource = depths;
				this._depthList.SelectedIndex = 0;

				_initialized = true;
			}
		}

		private void Radio_Click(object sender, RoutedEventArgs e)
		{
			if (_initialized == false) return;

			this.ApplySpecialEffect();
		}

		private void Types_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (_initialized == false) return;
			this.ApplySpecialEffect();
		}

		private void Segments_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (_initialized == false) return;
			this.ApplySpecialEffect();
		}

		private void Depth_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (_initialized == false) return;
			this.ApplySpecialEffect();
		}

		private void Direction_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (_initialized == false) return;
			this.ApplySpecialEffect();
		}

		/// <summary>
		/// Reads the selections through GetZoomData, which also fills the lists on a first call,
		/// then pushes all four values to the preview together.
		/// </summary>
		public void ApplySpecialEffect()
		{
			
			MonetData.Struct.CustomSpecialEffectVarDesc zoomType = new MonetData.Struct.CustomSpecialEffectVarDesc();
			MonetData.Struct.CustomSpecialEffectVarDesc zoomSegment = new MonetData.Struct.CustomSpecialEffectVarDesc();
			MonetData.Struct.CustomSpecialEffectVarDesc zoomDirection = new MonetData.Struct.CustomSpecialEffectVarDesc();
			MonetData.Struct.CustomSpecialEffectVarDesc zoomDepth = new MonetData.Struct.CustomSpecialEffectVarDesc();

			GetZoomData(ref zoomType, ref zoomSegment, ref zoomDirection, ref zoomDepth);

			this.PreviewView.CustomizeSpecialEffectController.ApplyCustomSpecialEffectZoom(zoomType, zoomSegment, zoomDirection, zoomDepth);
			SpecialEffectChanged();
		}

		/// <summary>
		/// Converts the effect into four descriptors, then selects their entries through
		/// SetZoomData.
		/// </summary>
		public void SetSpecialEffect(MonetData.ObjectProperty.PropertyStruct.CustomSpecialEffect sepcialEffect)
		{
			MonetData.Struct.CustomSpecialEffectVarDesc zoomType = new MonetData.Struct.CustomSpecialEffectVarDesc();
			MonetData.Struct.CustomSpecialEffectVarDesc zoomSegment = new MonetData.Struct.CustomSpecialEffectVarDesc();
			MonetData.Struct.CustomSpecialEffectVarDesc zoomDirection = new MonetData.Struct.CustomSpecialEffectVarDesc();
			MonetData.Struct.CustomSpecialEffectVarDesc zoomDepth = new MonetData.Struct.CustomSpecialEffectVarDesc();

            MonetEngine.Controller.CustomizeSpecialEffectController.TransferToZoomDesc(sepcialEffect, ref zoomType, ref zoomSegment, ref zoomDirection, ref zoomDepth);

			SetZoomData(zoomType, zoomSegment, zoomDirection, zoomDepth);
		}

		private void GetZoomData(
			ref MonetData.Struct.CustomSpecialEffectVarDesc type,
			ref MonetData.Struct.CustomSpecialEffectVarDesc segment,
			ref MonetData.Struct.CustomSpecialEffectVarDesc direction,
			ref MonetData.Struct.CustomSpecialEffectVarDesc depth)
		{
			this.InitControl();
			// The as casts give null when a selector has no selected item.
			type = this._typesCbx.SelectedItem as MonetData.Struct.CustomSpecialEffectVarDesc;
			segment = this._segmentsLbx.SelectedItem as MonetData.Struct.CustomSpecialEffectVarDesc;
			direction = this._directionLbx.SelectedItem as MonetData.Struct.CustomSpecialEffectVarDesc;
			depth = this._depthList.SelectedItem as MonetData.Struct.CustomSpecialEffectVarDesc;
		}

		/// <summary>
		/// Treats each descriptor's IdentifyID as the item's position in its list. An IdentifyID of
		/// 1 selects the second entry, so this only works if the controller's lists are ordered by
		/// ID.
		/// </summary>
		private void SetZoomData(
			MonetData.Struct.CustomSpecialEffectVarDesc type,
			MonetData.Struct.CustomSpecialEffectVarDesc segment,
			MonetData.Struct.CustomSpecialEffectVarDesc direction,
			MonetData.Struct.CustomSpecialEffectVarDesc depth)
		{
			this.InitControl();
            // After initialization, a selection handler that fires on these assignments calls
            // ApplySpecialEffect, which reads the selectors as they stand at that point.
            this._typesCbx.SelectedIndex = type.IdentifyID;
            this._segmentsLbx.SelectedIndex = segment.IdentifyID;
            this._directionLbx.SelectedIndex = direction.IdentifyID;
            this._depthList.SelectedIndex = depth.IdentifyID;
		}

	}
}
