using System.Windows;
using System.Windows.Controls;
using MonetEngine.Controller;

namespace AlreVio.Toolbar
{
    /// <summary>
    /// Base of the context toolbars shown over the art studio for the selection (object, photo and
    /// photo frame). The art studio asks for a toolbar through its visual status; the toolbar shows
    /// only while the user's edit toolbar preference is on.
    /// </summary>
    public class EditToolbar : UserControl, IContextToolbar
    {
        private Visibility? _visualStatus;
        private Shell _shell;

        public EditToolbar()
        {
            Loaded += new RoutedEventHandler(EditToolbar_Loaded);
            Unloaded += new RoutedEventHandler(EditToolbar_Unloaded);
        }

        /// <summary>
        /// What the art studio asked for (until it asks, the Visibility the markup gave); the
        /// toolbar's Visibility is this, or Collapsed while the preference is off.
        /// </summary>
        public Visibility VisualStatus
        {
            get
            {
                return _visualStatus ?? this.Visibility;
            }
            set
            {
                _visualStatus = value;
                ApplyVisualStatus();
            }
        }

        private void ApplyVisualStatus()
        {
            this.Visibility = UserPreferenceController.EditToolbarVisible ? _visualStatus.Value : Visibility.Collapsed;
        }

        /// <summary>
        /// The main window tells when the preference changes.
        /// </summary>
        private void EditToolbar_Loaded(object sender, RoutedEventArgs e)
        {
            if (_shell == null)
            {
                _shell = Window.GetWindow(this) as Shell;
                if (_shell != null)
                    _shell.EditToolbarVisibleChanged += new Shell.EditToolbarVisibleChangedHandler(OnEditToolbarVisibleChanged);
            }
            if (_visualStatus == null)
                _visualStatus = this.Visibility;
            ApplyVisualStatus();
        }

        private void EditToolbar_Unloaded(object sender, RoutedEventArgs e)
        {
            if (_shell != null)
            {
                _shell.EditToolbarVisibleChanged -= new Shell.EditToolbarVisibleChangedHandler(OnEditToolbarVisibleChanged);
                _shell = null;
            }
        }

        private void OnEditToolbarVisibleChanged(bool bVisible)
        {
            if (_visualStatus == null)
                _visualStatus = this.Visibility;
            ApplyVisualStatus();
        }
    }
}
