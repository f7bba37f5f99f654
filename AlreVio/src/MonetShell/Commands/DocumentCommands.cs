/*
 * Defines the shell's document commands as one shared set of RoutedCommand instances, all created
 * in the static constructor and exposed through read-only static properties. A RoutedCommand
 * carries no behaviour of its own: when invoked, it routes through the element tree until a
 * CommandBinding registered for that exact instance handles it. The actual work therefore lives
 * wherever those bindings are declared. Callers and bindings must use these properties rather than
 * build new commands with the same name.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;


namespace MonetShell.Commands
{
    public static class DocumentCommands
    {
        /// <summary>
        /// Runs once before any property is first read, so every command is non-null at use; each
        /// gets its property's name and this class as owner type.
        /// </summary>
        static DocumentCommands()
        {
            NewFromTemplateCommand = new RoutedCommand("NewFromTemplateCommand", typeof(DocumentCommands));
            NewFromScratchCommand = new RoutedCommand("NewFromScratchCommand", typeof(DocumentCommands));
            SaveCommand = new RoutedCommand("SaveCommand", typeof(DocumentCommands));
            SaveAsCommand = new RoutedCommand("SaveAsCommand", typeof(DocumentCommands));
            OpenCommand = new RoutedCommand("OpenCommand", typeof(DocumentCommands));
            CloseCommand = new RoutedCommand("CloseCommand", typeof(DocumentCommands));
            RevertCommand = new RoutedCommand("RevertCommand", typeof(DocumentCommands));
            ExportAsPdfCommand = new RoutedCommand("ExportAsPdfCommand", typeof(DocumentCommands));
            ExportAsHtmlCommand = new RoutedCommand("ExportAsHtmlCommand", typeof(DocumentCommands));
            ExportAsJpgCommand = new RoutedCommand("ExportAsJpgCommand", typeof(DocumentCommands));
            PreviewCommand = new RoutedCommand("PreviewCommand", typeof(DocumentCommands));
            PrintCommand = new RoutedCommand("PrintCommand", typeof(DocumentCommands));
            PrintSetupCommand = new RoutedCommand("PrintSetupCommand", typeof(DocumentCommands));
            ConfigTwoSidedPrintingCommand = new RoutedCommand("ConfigTwoSidedPrintingCommand", typeof(DocumentCommands));
            EmailCommand = new RoutedCommand("EmailCommand", typeof(DocumentCommands));
            ShareCommand = new RoutedCommand("ShareCommand", typeof(DocumentCommands));
            ParentSignatureCommand = new RoutedCommand("ParentSignatureCommand", typeof(DocumentCommands));
            SetSignatureCommand = new RoutedCommand("SetSignatureCommand", typeof(DocumentCommands));
            ClearSignatureCommand = new RoutedCommand("ClearSignatureCommand", typeof(DocumentCommands));
        }

        /// <summary>
        /// The setters are private, so only the static constructor assigns them and the instances
        /// stay fixed for the process lifetime; bindings match by instance, so reassigning one
        /// would detach every binding made to the old one.
        /// </summary>
        public static RoutedCommand NewFromTemplateCommand { get; private set; }
        public static RoutedCommand NewFromScratchCommand { get; private set; }
        public static RoutedCommand SaveCommand { get; private set; }
        public static RoutedCommand SaveAsCommand { get; private set; }    
        public static RoutedCommand OpenCommand { get; private set; }
        public static RoutedCommand CloseCommand { get; private set; }
        public static RoutedCommand RevertCommand { get; private set; }

        public static RoutedCommand ExportAsPdfCommand { get; private set; }
        public static RoutedCommand ExportAsHtmlCommand { get; private set; }
        public static RoutedCommand ExportAsJpgCommand { get; private set; }
        public static RoutedCommand PreviewCommand { get; private set; }
        public static RoutedCommand PrintCommand { get; private set; }
        public static RoutedCommand PrintSetupCommand { get; private set; }
        public static RoutedCommand ConfigTwoSidedPrintingCommand { get; private set; }
        public static RoutedCommand EmailCommand { get; private set; }

        public static RoutedCommand ShareCommand { get; private set; }

        /// <summary>
        /// Three signature commands sit apart from the rest; like all the others, each is a bare
        /// routed command with no gesture or handler attached here.
        /// </summary>
        public static RoutedCommand ParentSignatureCommand { get; private set; }
        public static RoutedCommand SetSignatureCommand { get; private set; }
        public static RoutedCommand ClearSignatureCommand { get; private set; }

    }
}
