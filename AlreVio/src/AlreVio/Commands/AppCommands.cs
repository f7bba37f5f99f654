using System.Windows.Input;

namespace AlreVio.Commands
{
    /// <summary>
    /// Routed commands of the application itself (help, navigation, registration, exit); the main
    /// window binds their handlers.
    /// </summary>
    public static class AppCommands
    {
        static AppCommands()
        {
            ContactUsCommand = new RoutedCommand("ContactUsCommand", typeof(AppCommands));
            HelpCommand = new RoutedCommand("HelpCommand", typeof(AppCommands));
            TutorialCommand = new RoutedCommand("TutorialCommand", typeof(AppCommands));
            NotesCommand = new RoutedCommand("NotesCommand", typeof(AppCommands));
            EventPlannerCommand = new RoutedCommand("EventPlannerCommand", typeof(AppCommands));
            GoHomeCommand = new RoutedCommand("GoHomeCommand", typeof(AppCommands));
            GoBackCommand = new RoutedCommand("GoBackCommand", typeof(AppCommands));
            ArtStudioCommand = new RoutedCommand("ArtStudioCommand", typeof(AppCommands));
            RegisterOnlineCommand = new RoutedCommand("RegisterOnlineCommand", typeof(AppCommands));
            ExitCommand = new RoutedCommand("ExitCommand", typeof(AppCommands));
            UpgradeNowCommand = new RoutedCommand("UpgradeNowCommand", typeof(AppCommands));
        }

        public static RoutedCommand ContactUsCommand { get; private set; }
        public static RoutedCommand HelpCommand { get; private set; }
        public static RoutedCommand TutorialCommand { get; private set; }
        public static RoutedCommand NotesCommand { get; private set; }
        public static RoutedCommand EventPlannerCommand { get; private set; }
        public static RoutedCommand GoHomeCommand { get; private set; }
        public static RoutedCommand GoBackCommand { get; private set; }
        public static RoutedCommand ArtStudioCommand { get; private set; }
        public static RoutedCommand RegisterOnlineCommand { get; private set; }
        public static RoutedCommand ExitCommand { get; private set; }
        public static RoutedCommand UpgradeNowCommand { get; private set; }
    }
}
