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
        public static void Main() {
            WpfHelpViewer.App app = new WpfHelpViewer.App();
            app.InitializeComponent();
            app.Run();
        }
    }
}
