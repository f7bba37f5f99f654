/*
 * Starts the editor as a standalone application: on startup it creates one standalone
 * PhotoEditWindow with a fixed theme, the "en-us" language and a fixed image path, shows it in the
 * taskbar and makes it the main window.
 */
using System.Windows;
using System.Windows.Threading;

namespace WpfPhotoEditor
{
    /// <summary>
    /// Interaction logic for PhotoEditorApp.xaml
    /// </summary>
    public partial class PhotoEditorApp : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            PhotoEditWindow wnd = new PhotoEditWindow( PhotoEditorMode.Standalone, "HCS2012", "en-us");
            wnd.ShowInTaskbar = true;
            wnd.ImageFilename = @"D:\Project\Duchamp\UI\Common\Source\WpfPhotoEditor\WpfPhotoEditor\cat.bmp";
            wnd.Show();
            wnd.Activate();
            this.MainWindow = wnd;
            base.OnStartup(e);
        }

        public virtual void DoEvents()
        {
            // Pushes a nested dispatcher frame that ExitFrame ends at Loaded priority, so queued
            // work of higher priority, such as layout and rendering, runs before DoEvents returns.
            DispatcherFrame frame = new DispatcherFrame();
            Dispatcher.BeginInvoke(DispatcherPriority.Loaded,
            new DispatcherOperationCallback(ExitFrame), frame);
            Dispatcher.PushFrame(frame);
        }

        private object ExitFrame(object frame)
        {
            ((DispatcherFrame)frame).Continue = false;
            return null;
        }

    }
}
