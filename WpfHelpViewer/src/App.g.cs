namespace WpfHelpViewer {
    
    
    /// <summary>
    /// App
    /// </summary>
    public class App : System.Windows.Application {
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            
            this.StartupUri = new System.Uri("MainWindow.xaml", System.UriKind.Relative);
        }
        
        /// <summary>
        /// Application Entry Point.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.STAThreadAttribute()]
        public static void Main(string[] args) {
            WpfHelpViewer.App app = new WpfHelpViewer.App();
            if (args.Length > 0) {
                // The .chm path on the command line opens in the viewer. The window only hides when
                // closed (for callers that show it again), so hiding it ends the process.
                MainWindow window = new MainWindow(args[0], false);
                window.IsVisibleChanged += (sender, e) => { if (!window.IsVisible) app.Shutdown(); };
                app.Run(window);
                return;
            }
            app.InitializeComponent();
            app.Run();
        }
    }
}
