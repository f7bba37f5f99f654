/*
 * Connects the Shell window's commands to the handler pairs that decide when each is enabled and
 * what it does, and routes the user to the content browser, email and share pages. BindCommands
 * hands every command, grouped loosely as app, document, edit, view, dialog, preference and insert
 * commands, to AddCommandBinding along with a can-execute and an executed handler. The navigation
 * methods call the static App.NavigationService. The email and share paths first end any photo
 * frame editing, then navigate, then log a usage event when ZENMEZOUserExperience is enabled. The
 * browser path first requires content to be ready and switched on.
 */
using AlreVio.Commands;
using AlreVio.ZenmezoUserExperience;
using AlreVio.Windows;
using MonetShell.Commands;
using PrintArtistNetShell.Windows;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Printing;
using System.Printing.Interop;
using Microsoft.Win32;
using ShareModule;
using System.Windows.Resources;
using System.Windows.Threading;
using MonetShell;
namespace AlreVio
{
    /// <summary>
    /// Interaction logic for Shell.xaml
    /// </summary>
    public partial class Shell : Window
    {
		#region BindCommands

        /// <summary>
        /// Makes one AddCommandBinding call per command, always in the order command, can-execute
        /// handler, executed handler. Several commands share one can-execute handler, so editing a
        /// shared handler changes the enabled state of every command that uses it.
        /// </summary>
        private void BindCommands()
        {
            // AppCommands:
            AddCommandBinding(AppCommands.ContactUsCommand, ContactUsCommand_CanExecute, ContactUsCommand_Executed);
            AddCommandBinding(AppCommands.HelpCommand, HelpCommand_CanExecute, HelpCommand_Executed);
            AddCommandBinding(AppCommands.TutorialCommand, TutorialCommand_CanExecute, TutorialCommand_Executed);
            AddCommandBinding(AppCommands.NotesCommand, NotesCommand_CanExecute, NotesCommand_Executed);
            AddCommandBinding(AppCommands.EventPlannerCommand, EventPlannerCommand_CanExecute, EventPlannerCommand_Executed);

            // Application-level commands for home, back, the art studio, online registration, exit
            // and upgrade each get a handler pair of their own.
            AddCommandBinding(AppCommands.GoHomeCommand, GoHomeCommand_CanExecute, GoHomeCommand_Executed);
            AddCommandBinding(AppCommands.GoBackCommand, GoBackCommand_CanExecute, GoBackCommand_Executed);
            AddCommandBinding(AppCommands.ArtStudioCommand, ArtStudioCommand_CanExecute, ArtStudioCommand_Executed);
            AddCommandBinding(AppCommands.RegisterOnlineCommand, RegisterOnlineCommand_CanExecute, RegisterOnlineCommand_Executed);
            AddCommandBinding(AppCommands.ExitCommand, ExitCommand_CanExecute, ExitCommand_Executed);
            AddCommandBinding(AppCommands.UpgradeNowCommand, UpgradeNowCommand_CanExecute, UpgradeNowCommand_Executed);

            // DocumentCommands:
            AddCommandBinding(DocumentCommands.NewFromScratchCommand, NewFromScratchCommand_CanExecute, NewFromScratchCommand_Executed);
            // Open, close, save, save-as and revert each have a separate can-execute handler, so
            // each can be enabled or disabled independently of the others.
            AddCommandBinding(DocumentCommands.OpenCommand, OpenCommand_CanExecute, OpenCommand_Executed);
            AddCommandBinding(DocumentCommands.CloseCommand, CloseCommand_CanExecute, CloseCommand_Executed);
            AddCommandBinding(DocumentCommands.SaveCommand, SaveCommand_CanExecute, SaveCommand_Executed);
            AddCommandBinding(DocumentCommands.SaveAsCommand, SaveAsCommand_CanExecute, SaveAsCommand_Executed);
            AddCommandBinding(DocumentCommands.RevertCommand, RevertCommand_CanExecute, RevertCommand_Executed);
            // The three export formats are bound as three distinct commands, each with its own
            // pair, rather than as one command with a format argument.
            AddCommandBinding(DocumentCommands.ExportAsPdfCommand, ExportAsPdfCommand_CanExecute, ExportAsPdfCommand_Executed);
            AddCommandBinding(DocumentCommands.ExportAsHtmlCommand, ExportAsHtmlCommand_CanExecute, ExportAsHtmlCommand_Executed);
            AddCommandBinding(DocumentCommands.ExportAsJpgCommand, ExportAsJpgCommand_CanExecute, ExportAsJpgCommand_Executed);

            // Printing, two-sided setup, email, signature and share commands; the three signature
            // commands have separate handlers, so setting and clearing are enabled independently.
            AddCommandBinding(DocumentCommands.PreviewCommand, PreviewCommand_CanExecute, PreviewCommand_Executed);
            AddCommandBinding(DocumentCommands.PrintSetupCommand, PrintSetupCommand_CanExecute, PrintSetupCommand_Executed);
            AddCommandBinding(DocumentCommands.ConfigTwoSidedPrintingCommand, ConfigTwoSidedPrintingCommand_CanExecute, ConfigTwoSidedPrintingCommand_Executed);
            AddCommandBinding(DocumentCommands.EmailCommand, EmailCommand_CanExecute, EmailCommand_Executed);
            AddCommandBinding(DocumentCommands.ParentSignatureCommand, ParentSignatureCommand_CanExecute, ParentSignatureCommand_Executed);
            AddCommandBinding(DocumentCommands.SetSignatureCommand, SetSignatureCommand_CanExecute, SetSignatureCommand_Executed);
            AddCommandBinding(DocumentCommands.ClearSignatureCommand, ClearSignatureCommand_CanExecute, ClearSignatureCommand_Executed);
            AddCommandBinding(DocumentCommands.ShareCommand, ShareCommand_CanExecute, ShareCommand_Executed);

            // EditCommands:
            AddCommandBinding(EditCommands.UndoCommand, UndoCommand_CanExecute, UndoCommand_Executed);
            AddCommandBinding(EditCommands.RedoCommand, RedoCommand_CanExecute, RedoCommand_Executed);
            AddCommandBinding(EditCommands.CopyCommand, CopyCommand_CanExecute, CopyCommand_Executed);
            AddCommandBinding(EditCommands.CutCommand, CutCommand_CanExecute, CutCommand_Executed);
            AddCommandBinding(EditCommands.PasteCommand, PasteCommand_CanExecute, PasteCommand_Executed);
            AddCommandBinding(EditCommands.PasteIntoCommand, PasteIntoCommand_CanExecute, PasteIntoCommand_Executed); 
            AddCommandBinding(EditCommands.DeleteSelectionCommand, DeleteSelectionCommand_CanExecute, DeleteSelectionCommand_Executed);
            AddCommandBinding(EditCommands.SetObjectBothCenterCommand, SetObjectBothCenterCommand_CanExecute, SetObjectBothCenterCommand_Executed);
            AddCommandBinding(EditCommands.SetObjectHorizontalCenterCommand, SetObjectHorizontalCenterCommand_CanExecute, SetObjectHorizontalCenterCommand_Executed);
            AddCommandBinding(EditCommands.SetObjectVerticalCenterCommand, SetObjectVerticalCenterCommand_CanExecute, SetObjectVerticalCenterCommand_Executed); 
            AddCommandBinding(EditCommands.BringObjectToFrontCommand, BringObjectToFrontCommand_CanExecute, BringObjectToFrontCommand_Executed);
            AddCommandBinding(EditCommands.BringObjectForwardCommand, BringObjectForwardCommand_CanExecute, BringObjectForwardCommand_Executed);
            AddCommandBinding(EditCommands.SendObjectBackwardCommand, SendObjectBackwardCommand_CanExecute, SendObjectBackwardCommand_Executed);
            AddCommandBinding(EditCommands.SendObjectToBackCommand, SendObjectToBackCommand_CanExecute, SendObjectToBackCommand_Executed); 
            AddCommandBinding(EditCommands.SetObjectsAlignHorizontallyCommand, SetObjectsAlignHorizontallyCommand_CanExecute, SetObjectsAlignHorizontallyCommand_Executed);
            AddCommandBinding(EditCommands.SetObjectsAlignVerticallyCommand, SetObjectsAlignVerticallyCommand_CanExecute, SetObjectsAlignVerticallyCommand_Executed);
            AddCommandBinding(EditCommands.MaximizeCommand, MaximizeCommand_CanExecute, MaximizeCommand_Executed);

            // Grouping and ungrouping are bound as separate commands, each deciding for itself
            // whether the current state allows it.
            AddCommandBinding(EditCommands.GroupObjectsCommand, GroupObjectsCommand_CanExecute, GroupObjectsCommand_Executed);
            AddCommandBinding(EditCommands.UngroupObjectsCommand, UngroupObjectsCommand_CanExecute, UngroupObjectsCommand_Executed);

            AddCommandBinding(EditCommands.EditPhotoCommand, EditPhotoCommand_CanExecute, EditPhotoCommand_Executed);
            AddCommandBinding(EditCommands.SetFlipVerticalCommand, SetFlipVerticalCommand_CanExecute, SetFlipVerticalCommand_Executed);
            AddCommandBinding(EditCommands.SetFlipHorizontalCommand, SetFlipHorizontalCommand_CanExecute, SetFlipHorizontalCommand_Executed);
            AddCommandBinding(EditCommands.EditTextOrReplaceGraphicCommand, EditTextOrReplaceGraphicCommand_CanExecute, EditTextOrReplaceGraphicCommand_Executed);
            AddCommandBinding(EditCommands.DuplicateSelectionCommand, DuplicateSelectionCommand_CanExecute, DuplicateSelectionCommand_Executed);
            AddCommandBinding(EditCommands.SetTextHorizontalAlignmentCommand, SetTextHorizontalAlignmentCommand_CanExecute, SetTextHorizontalAlignmentCommand_Executed);
            AddCommandBinding(EditCommands.PhotoFrameReplaceFrameCommand, PhotoFrameReplaceFrameCommand_CanExecute, PhotoFrameReplaceFrameCommand_Executed);
            AddCommandBinding(EditCommands.PhotoFrameAddPhotoCommand, PhotoFrameAddPhotoCommand_CanExecute, PhotoFrameAddPhotoCommand_Executed);
            // The TWAIN and clipboard photo frame sources both use PhotoFrameCommand_CanExecute
            // instead of a handler of their own, so they are enabled or disabled together, while
            // add-photo and replace-frame keep separate checks.
            AddCommandBinding(EditCommands.PhotoFrameAddFromTwainCommand, PhotoFrameCommand_CanExecute, PhotoFrameAddFromTwainCommand_Executed);
            AddCommandBinding(EditCommands.PhotoFrameAddFromClipboardCommand, PhotoFrameCommand_CanExecute, PhotoFrameAddFromClipboardCommand_Executed);

            // ViewCommands:
            AddCommandBinding(ViewCommands.SelectNextCommand, SelectNextCommand_CanExecute, SelectNextCommand_Executed);
            AddCommandBinding(ViewCommands.SelectAllCommand, SelectAllCommand_CanExecute, SelectAllCommand_Executed);
            // All six zoom commands from here to ZoomOutCommand share ZoomCommand_CanExecute, so
            // they are enabled or disabled as one group; only their executed handlers differ.
            AddCommandBinding(ViewCommands.FitToWindowCommand, ZoomCommand_CanExecute, FitToWindowCommand_Executed);
            AddCommandBinding(ViewCommands.SetActualSizeCommand, ZoomCommand_CanExecute, SetActualSizeCommand_Executed);
            AddCommandBinding(ViewCommands.ZoomOnSelectionCommand, ZoomCommand_CanExecute, ZoomOnSelectionCommand_Executed);
            AddCommandBinding(ViewCommands.DoZoomCommand, ZoomCommand_CanExecute, DoZoomCommand_Executed);
            AddCommandBinding(ViewCommands.ZoomInCommand, ZoomCommand_CanExecute, ZoomInCommand_Executed);
            AddCommandBinding(ViewCommands.ZoomOutCommand, ZoomCommand_CanExecute, ZoomOutCommand_Executed);
            // DisplayCardLogos is the one view command whose name lacks the Command suffix; it is
            // bound the same way, with its own pair.
            AddCommandBinding(ViewCommands.DisplayCardLogos, DisplayCardLogos_CanExecute, DisplayCardLogos_Executed);

            // Extra Commands
            AddCommandBinding(DialogCommands.StartChangeStockDialogCommand, StartChangeStockDialogCommand_CanExecute, StartChangeStockDialogCommand_Executed);
            AddCommandBinding(DialogCommands.StartAdvancedOptionsDialogCommand, StartAdvancedOptionsDialogCommand_CanExecute, StartAdvancedOptionsDialogCommand_Executed);
            AddCommandBinding(DialogCommands.StartTwoSidePrintWizardDialogCommand, StartTwoSidePrintWizardDialogCommand_CanExecute, StartTwoSidePrintWizardDialogCommand_Executed);
           
            AddCommandBinding(DialogCommands.StartCalendarStyleDialogCommand, StartCalendarStyleDialogCommand_CanExecute, StartCalendarStyleDialogCommand_Executed);
            AddCommandBinding(DialogCommands.StartCalendarDateDialogCommand, StartCalendarDateDialogCommand_CanExecute, StartCalendarDateDialogCommand_Executed);
            AddCommandBinding(DialogCommands.StartSpellCheckDialogCommand, StartSpellCheckDialogCommand_CanExecute, StartSpellCheckDialogCommand_Executed);

            // StartInsertTextDialogCommand is bound to the StartEditTextDialog handler pair, so
            // inserting text is enabled and carried out by the same code as editing text; changing
            // those handlers affects both.
            AddCommandBinding(DialogCommands.StartInsertTextDialogCommand, StartEditTextDialogCommand_CanExecute, StartEditTextDialogCommand_Executed);

           
            AddCommandBinding(DialogCommands.StartSelectGraphicFromLibraryDialogCommand, StartSelectGraphicFromLibraryDialogCommand_CanExecute, StartSelectGraphicFromLibraryDialogCommand_Executed);
            AddCommandBinding(DialogCommands.StartSelectShapeDialogCommand, StartSelectShapeDialogCommand_CanExecute, StartSelectShapeDialogCommand_Executed);
            AddCommandBinding(DialogCommands.StartSelectPhotoFrameDialog, StartSelectPhotoFrameDialog_CanExecute, StartSelectPhotoFrameDialog_Executed);
            AddCommandBinding(DialogCommands.StartSelectGraphicFromFileDialogCommand, StartSelectGraphicFromFileDialogCommand_CanExecute, StartSelectGraphicFromFileDialogCommand_Executed);
           
            AddCommandBinding(DialogCommands.StartSearchThemeDialogCommand, StartSearchThemeDialogCommand_CanExecute, StartSearchThemeDialogCommand_Executed);

            // The kid stuff and kid lock dialogs have separate can-execute handlers, so either one
            // can be disabled without the other.
            AddCommandBinding(DialogCommands.StartKidStuffDialogCommand, StartKidStuffDialogCommand_CanExecute, StartKidStuffDialogCommand_Executed);
            AddCommandBinding(DialogCommands.StartKidLockDialogCommand, StartKidLockDialogCommand_CanExecute, StartKidLockDialogCommand_Executed);

           
            AddCommandBinding(DialogCommands.StartCharacterAndFrameDialogCommand, StartCharacterAndFrameDialogCommand_CanExecute, StartCharacterAndFrameDialogCommand_Executed);
            AddCommandBinding(DialogCommands.StartTextStyleDialogCommand, StartTextStyleDialogCommand_CanExecute, StartTextStyleDialogCommand_Executed);
            AddCommandBinding(DialogCommands.StartFontDialogCommand, StartFontDialogCommand_CanExecute, StartFontDialogCommand_Executed);
            AddCommandBinding(DialogCommands.StartAdvancedColorDialogCommand, StartAdvancedColorDialogCommand_CanExecute, StartAdvancedColorDialogCommand_Executed);
            AddCommandBinding(DialogCommands.StartRotateSkewDialogCommand, StartRotateSkewDialogCommand_CanExecute, StartRotateSkewDialogCommand_Executed);

            AddCommandBinding(DialogCommands.StartLayerPropertyDialogCommand, StartLayerPropertyDialogCommand_CanExecute, StartLayerPropertyDialogCommand_Executed);
            // These outline thickness, text vertical alignment and frame shape bindings come from
            // EditCommands even though they sit among the dialog commands.
            AddCommandBinding(EditCommands.SetOutlineThicknessCommand, SetOutlineThicknessCommand_CanExecute, SetOutlineThicknessCommand_Executed);
            AddCommandBinding(EditCommands.SetTextVerticalAlignmentCommand, SetTextVerticalAlignmentCommand_CanExecute, SetTextVerticalAlignmentCommand_Executed);

            AddCommandBinding(EditCommands.SetFrameShapeCommand, SetFrameShapeCommand_CanExecute, SetFrameShapeCommand_Executed);
            AddCommandBinding(DialogCommands.StartCustomSpecialEffectDialogCommand, StartCustomSpecialEffectDialogCommand_CanExecute, StartCustomSpecialEffectDialogCommand_Executed);
            AddCommandBinding(DialogCommands.StartCustomColorDialogCommand, StartCustomColorDialogCommand_CanExecute, StartCustomColorDialogCommand_Executed);
            // The clipboard and scanner add-photo commands each have their own can-execute
            // handler, unlike the photo frame TWAIN and clipboard commands above, which share one.
            AddCommandBinding(EditCommands.AddPhotoFromClipboardCommand, AddPhotoFromClipboardCommand_CanExecute, AddPhotoFromClipboardCommand_Executed);
            AddCommandBinding(EditCommands.AddPhotoFromScannerCommand, AddPhotoFromScannerCommand_CanExecute, AddPhotoFromScannerCommand_Executed);

            // Preference toggles for print quality, saving info, edit toolbar visibility, envelope
            // suggestions and ruler visibility, each with its own pair.
            AddCommandBinding(PreferenceCommands.SetPrintHighQualityCommand, SetPrintHighQualityCommand_CanExecute, SetPrintHighQualityCommand_Executed);
            AddCommandBinding(PreferenceCommands.SetSaveInfoCommand, SetSaveInfoCommand_CanExecute, SetSaveInfoCommand_Executed);
            AddCommandBinding(PreferenceCommands.SetEditToobarVisibleCommand, SetEditToobarVisibleCommand_CanExecute, SetEditToobarVisibleCommand_Executed);
            AddCommandBinding(PreferenceCommands.SetSuggestMatchingEnvelopesCommand, SetSuggestMatchingEnvelopesCommand_CanExecute, SetSuggestMatchingEnvelopesCommand_Executed);
            AddCommandBinding(PreferenceCommands.SetRulersVisibleCommand, SetRulersVisibleCommand_CanExecute, SetRulersVisibleCommand_Executed);


            // The only InsertCommands binding, and the last in the list.
            AddCommandBinding(InsertCommands.InsertSpecialCharCommand, InsertSpecialCharCommand_CanExecute, InsertSpecialCharCommand_Executed);
        }
		#endregion

        #region this code will move to later date.

        /// <summary>
        /// Opens the content browser at the sub-layout for the given category name or path. Nothing
        /// happens when content is not yet ready or when no sub-layout is found; a warning box
        /// appears only when both the category's content state and the kid stuff state are off.
        /// </summary>
        public void NavigateToBrowser(string categoryNameOrPath)
        {
             // Returns silently, with no message, when ContentWaitSync reports content is not
             // ready, so a caller cannot tell this case apart from a successful navigation.
             if (!ContentWaitSync.CheckContentReady())
            {
                return;
            }

            // Either flag is enough: a category whose own content state is on, or any request
            // while the kid stuff state is on, goes on to the lookup.
            bool isContentStateOn1 = KidStuffWindow.IsContentStateOn(categoryNameOrPath);
            bool isContentStateOn2 = KidStuffWindow.IsKidStuffStateOn;
            if(isContentStateOn1||isContentStateOn2)
            {
                 // The same string is used for the state check and for this lookup, so it must be
                 // a name or path that both KidStuffWindow and SubContentRoot accept.
                 var subCat = SubContentRoot.GetSubLayoutRoot(categoryNameOrPath);
                // A null lookup result is dropped without a message, unlike the content-off case
                // below, which warns the user.
                if (subCat != null)
                    App.NavigationService.GotoBrowser(subCat);
            }
            else
            {
                // Both strings are looked up in App.StrDict by key, strContentIsOff for the
                // message and strWarning for the title, and shown through StyleMessageBox.
                string sCannotPerform = App.StrDict["strContentIsOff"];
                StyleMessageBox.Show(sCannotPerform, App.StrDict["strWarning"]);
            }          
        }

        /// <summary>
        /// Shows the email page for the given document, in three steps: end photo frame editing,
        /// navigate, then log the usage event if logging is enabled.
        /// </summary>
        public void NavigateToEmailPage(MonetEngine.MonetDocument doc)
        {
            // Runs before GotoEmail, so any photo frame editing is ended before the page changes;
            // keep it ahead of the navigation when adding steps.
            EndPhotoFrameEditing.DoIt(); 
            App.NavigationService.GotoEmail(doc);

            // Logging is skipped entirely when ZENMEZOUserExperience is off; when on, it records a
            // Command-type EXPORT_ECARD event with null as the third argument.
            if (ZENMEZOUserExperience.IsEnabled)
            {
                ZENMEZOUserExperience.Log(ZenmezoUeEventType.Command, ZenmezoUeEvent.EXPORT_ECARD, null);
            }
        }

        /// <summary>
        /// Follows the same three steps as NavigateToEmailPage, but navigates with GotoShare.
        /// </summary>
        public void NavigateToSharePage(MonetEngine.MonetDocument doc)
        {
            // As on the email path, photo frame editing is ended before the share page is shown.
            EndPhotoFrameEditing.DoIt(); 
            App.NavigationService.GotoShare(doc);

            // Logs the same EXPORT_ECARD event as the email path, so the usage log records email
            // and share navigation identically.
            if (ZENMEZOUserExperience.IsEnabled)
            {
                ZENMEZOUserExperience.Log(ZenmezoUeEventType.Command, ZenmezoUeEvent.EXPORT_ECARD, null);
            }
        }

        #endregion
    }
}
