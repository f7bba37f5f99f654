using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using MonetData.Struct;
using MonetEngine;

namespace AlreVio.UserControls.ColorUI
{
    /// <summary>
    /// Advanced colour dialog: one colour per surface of the selected object. The surfaces are
    /// edited on copies, shown on the preview view as they change, and handed back through
    /// CustomColorSurfaceList; a cancelled dialog leaves the caller's list as it was.
    /// </summary>
    public class CustomColorWindow : Window
    {
        private MonetPreviewView _thePreview;
        private List<CustomColorSurfaceDesc> _surfaces;
        private readonly ListBox _lstSurfaces = new ListBox { MinWidth = 140, MinHeight = 200 };
        private readonly ColorPicker _picker = new ColorPicker { Width = 200 };
        private readonly ContentControl _previewHolder = new ContentControl { Width = 240, Height = 240 };
        private bool _ignoreEvent = false;

        public CustomColorWindow()
        {
            Title = App.StrDict["strAdvancedColor"];
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            _lstSurfaces.DisplayMemberPath = "SurfaceName";
            _lstSurfaces.SelectionChanged += lstSurfaces_SelectionChanged;

            Button btnOk = new Button { Content = App.StrDict["strOK"], IsDefault = true, MinWidth = 75, Margin = new Thickness(4) };
            btnOk.Click += delegate { DialogResult = true; };
            Button btnCancel = new Button { Content = App.StrDict["strCancel"], IsCancel = true, MinWidth = 75, Margin = new Thickness(4) };

            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(btnOk);
            buttons.Children.Add(btnCancel);

            StackPanel middle = new StackPanel { Margin = new Thickness(8, 0, 8, 0) };
            middle.Children.Add(_picker);
            middle.Children.Add(buttons);

            DockPanel root = new DockPanel { Margin = new Thickness(8) };
            DockPanel.SetDock(_lstSurfaces, Dock.Left);
            root.Children.Add(_lstSurfaces);
            DockPanel.SetDock(_previewHolder, Dock.Right);
            root.Children.Add(_previewHolder);
            root.Children.Add(middle);
            Content = root;

            CommandBindings.Add(new CommandBinding(ColorPicker.ColorChangingCommand, ColorCommand_Executed));
            CommandBindings.Add(new CommandBinding(ColorPicker.ColorChangedCommand, ColorCommand_Executed));
        }

        /// <summary>
        /// The surfaces of the object. Setting it takes copies; getting it gives the edited copies.
        /// </summary>
        public List<CustomColorSurfaceDesc> CustomColorSurfaceList
        {
            get { return _surfaces; }
            set
            {
                _surfaces = null;
                if (value != null)
                {
                    _surfaces = new List<CustomColorSurfaceDesc>();
                    foreach (CustomColorSurfaceDesc desc in value)
                    {
                        _surfaces.Add(new CustomColorSurfaceDesc(desc.IdentifyID, desc.SurfaceName, desc.SurfaceColor));
                    }
                }
                _lstSurfaces.ItemsSource = _surfaces;
                if (_surfaces != null && _surfaces.Count > 0)
                {
                    _lstSurfaces.SelectedIndex = 0;
                }
            }
        }

        public void SetPreviewControl(MonetPreviewView view)
        {
            _thePreview = view;
            _previewHolder.Content = view;
        }

        private void lstSurfaces_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            CustomColorSurfaceDesc desc = _lstSurfaces.SelectedItem as CustomColorSurfaceDesc;
            if (desc != null)
            {
                // Showing the surface's colour is not an edit.
                _ignoreEvent = true;
                _picker.Color = desc.SurfaceColor;
                _ignoreEvent = false;
            }
        }

        private void ColorCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            CustomColorSurfaceDesc desc = _lstSurfaces.SelectedItem as CustomColorSurfaceDesc;
            if (!_ignoreEvent && desc != null)
            {
                desc.SurfaceColor = (Color)e.Parameter;
                if (_thePreview != null)
                {
                    _thePreview.CustomizeColorController.ApplyCustomColorEffect(_surfaces);
                }
            }
            e.Handled = true;
        }
    }
}
