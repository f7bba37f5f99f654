/*
 * Defines a fixed set of WPF RoutedCommands, one per dialog, that views bind to and handle. Each
 * is created once in the static constructor and exposed through a static property with a private
 * setter. Routing matches commands by instance, so every binding must use these same properties.
 */
using System.Windows.Input;

namespace MonetShell.Commands
{
    public static class DialogCommands
    {
        /// <summary>
        /// Runs before the first access to any property, so no property is observed as null from
        /// outside.
        /// </summary>
        static DialogCommands()
		{
            StartChangeStockDialogCommand = new RoutedCommand("StartChangeStockDialogCommand", typeof(DialogCommands));
            StartTwoSidePrintWizardDialogCommand = new RoutedCommand("StartTwoSidePrintWizardDialogCommand", typeof(DialogCommands));
            StartLayerPropertyDialogCommand = new RoutedCommand("StartLayerPropertyDialogCommand", typeof(DialogCommands));
            StartCustomColorDialogCommand = new RoutedCommand("StartCustomColorDialogCommand", typeof(DialogCommands));
            StartCustomSpecialEffectDialogCommand = new RoutedCommand("StartCustomSpecialEffectDialogCommand", typeof(DialogCommands));
            // The name string here differs from the property name; bindings match the instance,
            // not this string.
            StartInsertTextDialogCommand = new RoutedCommand("StartEditTextDialogCommand", typeof(DialogCommands));
            StartFontDialogCommand = new RoutedCommand("StartFontDialogCommand", typeof(DialogCommands));
            // The name string is not identical to the property name; only the instance matters for
            // routing.
            StartAdvancedOptionsDialogCommand = new RoutedCommand("StartAdvancedOptionstDialogCommand", typeof(DialogCommands));
            StartCalendarStyleDialogCommand = new RoutedCommand("StartCalendarStyleDialogCommand", typeof(DialogCommands));
            StartCalendarDateDialogCommand = new RoutedCommand("StartCalendarDateDialogCommand", typeof(DialogCommands));
            StartSelectGraphicDialogCommand = new RoutedCommand("StartSelectGraphicDialogCommand", typeof(DialogCommands));
            StartSpellCheckDialogCommand = new RoutedCommand("StartSpellCheckDialogCommand", typeof(DialogCommands));
            StartSelectGraphicFromLibraryDialogCommand = new RoutedCommand("StartSelectGraphicFromLibraryDialogCommand", typeof(DialogCommands));
            StartSelectGraphicFromFileDialogCommand = new RoutedCommand("StartSelectGraphicFromFileDialogCommand", typeof(DialogCommands));
            StartSelectShapeDialogCommand = new RoutedCommand("StartSelectShapeDialogCommand", typeof(DialogCommands));
            // This property's name, unlike the others, has no Command suffix, and XAML references
            // must use it as spelled.
            StartSelectPhotoFrameDialog = new RoutedCommand("StartSelectPhotoFrameDialog", typeof(DialogCommands));
            StartSearchThemeDialogCommand = new RoutedCommand("StartSearchThemeDialogCommand", typeof(DialogCommands));
            StartKidStuffDialogCommand = new RoutedCommand("StartKidStuffDialogCommand", typeof(DialogCommands));
            StartKidLockDialogCommand = new RoutedCommand("StartKidLockDialogCommand", typeof(DialogCommands));
            StartCharacterAndFrameDialogCommand = new RoutedCommand("StartCharacterAndFrameDialogCommand", typeof(DialogCommands));
            StartTextStyleDialogCommand = new RoutedCommand("StartTextStyleDialogCommand", typeof(DialogCommands));
            StartAdvancedColorDialogCommand = new RoutedCommand("StartAdvancedColorDialogCommand", typeof(DialogCommands));
            StartRotateSkewDialogCommand = new RoutedCommand("StartRotateSkewDialogCommand", typeof(DialogCommands));
            StartAddressBookFieldDialogCommand = new RoutedCommand("StartAddressBookFieldDialogCommand", typeof(DialogCommands));
		}

        /// <summary>
        /// Only the static constructor assigns these properties, so each stays the same instance
        /// for the life of the process.
        /// </summary>
        public static RoutedCommand StartChangeStockDialogCommand
        {
            get;
            private set;
        }

        public static RoutedCommand StartTwoSidePrintWizardDialogCommand
        {
            get;
            private set;
        }

        public static RoutedCommand StartLayerPropertyDialogCommand
        {
            get;
            private set;
        }

        public static RoutedCommand StartCustomColorDialogCommand
        {
            get;
            private set;
        }

        public static RoutedCommand StartCustomSpecialEffectDialogCommand
        {
            get;
            private set;
        }

        public static RoutedCommand StartInsertTextDialogCommand
        {
            get;
            private set;
        }

        public static RoutedCommand StartFontDialogCommand
        {
            get;
            private set;
        }

        public static RoutedCommand StartAdvancedOptionsDialogCommand
        {
            get;
            private set;
        }

        public static RoutedCommand StartCalendarStyleDialogCommand
        {
            get;
            private set;
        }

        public static RoutedCommand StartCalendarDateDialogCommand
        {
            get;
            private set;
        }

        public static RoutedCommand StartSelectGraphicDialogCommand
        {
            get;
            private set;
        }

        public static RoutedCommand StartSpellCheckDialogCommand
        {
            get;
            private set;
        }

        public static RoutedCommand StartSelectGraphicFromLibraryDialogCommand
        {
            get;
            private set;
        }

        public static RoutedCommand StartSelectGraphicFromFileDialogCommand
        {
            get;
            private set;
        }

        public static RoutedCommand StartSelectShapeDialogCommand
        {
            get;
            private set;
        }

        public static RoutedCommand StartSelectPhotoFrameDialog
        {
            get;
            private set;
        }

        public static RoutedCommand StartSearchThemeDialogCommand
        {
            get;
            private set;
        }

        public static RoutedCommand StartKidStuffDialogCommand
        {
            get;
            private set;
        }

        public static RoutedCommand StartKidLockDialogCommand
        {
            get;
            private set;
        }

        public static RoutedCommand StartCharacterAndFrameDialogCommand
        {
            get;
            private set;
        }

        public static RoutedCommand StartTextStyleDialogCommand
        {
            get;
            private set;
        }

        public static RoutedCommand StartAdvancedColorDialogCommand
        {
            get;
            private set;
        }

        public static RoutedCommand StartRotateSkewDialogCommand
        {
            get;
            private set;
        }

        public static RoutedCommand StartAddressBookFieldDialogCommand
        {
            get;
            private set;
        }
    }
}
