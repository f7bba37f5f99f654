/*
 * Defines one shared set of WPF routed commands for the editor. They cover text formatting, object
 * placement and stacking order, clipboard and undo, pages, effects, colors, layers, keyboard
 * nudges, photo frames and stickers. A static constructor creates each command once, and static
 * properties hand out those same instances for the life of the process. The commands contain no
 * behavior. Invoking one raises routed events that travel from a target element up the element
 * tree until a CommandBinding supplies Executed and CanExecute handlers. Code that raises a
 * command and code that handles it must both use the property defined here, because routing
 * matches the command object itself.
 */
using System.Windows.Input;


namespace MonetShell.Commands
{
    /// <summary>
    /// Static because the commands are process-wide singletons, with no per-window or per-document
    /// copy. Every binding in the application that refers to a property here shares one object.
    /// </summary>
    public static class EditCommands
    {
        /// <summary>
        /// Runs once, before the first access to any property of this class, and is the only place
        /// the properties are given values, so none of them is null afterwards. The assignments do
        /// not depend on each other, so their order carries no meaning and groups can be rearranged
        /// or extended without effect. A null or empty name, or a null owner type, makes the
        /// RoutedCommand constructor throw. That would surface as a TypeInitializationException on
        /// first use and leave every command in this class unusable for the rest of the run.
        /// </summary>
        static EditCommands()
        {
            // The two-argument RoutedCommand constructor registers no input gestures, so none of
            // these commands has a keyboard shortcut of its own. Shortcuts have to come from
            // KeyBinding or other InputBinding entries, or from adding to InputGestures
            // afterwards. The name string and owner type identify the command but play no part in
            // choosing which handler runs.
            SetFontNameCommand = new RoutedCommand("SetFontNameCommand", typeof(EditCommands));
            // A RoutedCommand carries no value of its own. A handler for SetFontNameCommand or
            // SetFontSizeCommand therefore gets the chosen font or size only through the parameter
            // passed to Execute, read back as ExecutedRoutedEventArgs.Parameter.
            SetFontSizeCommand = new RoutedCommand("SetFontSizeCommand", typeof(EditCommands));
            // RoutedCommand is not RoutedUICommand, so these objects have no Text property; menu
            // captions and tooltips for bold, italic and the like must be supplied by the controls
            // that bind to them.
            SetBoldCommand = new RoutedCommand("SetBoldCommand", typeof(EditCommands));
            SetItalicCommand = new RoutedCommand("SetItalicCommand", typeof(EditCommands));
            SetUnderlinedCommand = new RoutedCommand("SetUnderlinedCommand", typeof(EditCommands));
            SetWordWrapCommand = new RoutedCommand("SetWordWrapCommand", typeof(EditCommands));
            SetTiledCommand = new RoutedCommand("SetTiledCommand", typeof(EditCommands));
            SetWackyCommand = new RoutedCommand("SetWackyCommand", typeof(EditCommands));
            SetStaggeredCommand = new RoutedCommand("SetStaggeredCommand", typeof(EditCommands));
            SetVerticalCommand = new RoutedCommand("SetVerticalCommand", typeof(EditCommands));
            SetStretchToFrameCommand = new RoutedCommand("SetStretchToFrameCommand", typeof(EditCommands));
            SetFontWidthPercentCommand = new RoutedCommand("SetFontWidthPercentCommand", typeof(EditCommands));
            SetCharacterSpacingCommand = new RoutedCommand("SetCharacterSpacingCommand", typeof(EditCommands));
            SetLineSpacingCommand = new RoutedCommand("SetLineSpacingCommand", typeof(EditCommands));
            SetTextVerticalAlignmentCommand = new RoutedCommand("SetTextVerticalAlignmentCommand", typeof(EditCommands));
            SetTextHorizontalAlignmentCommand = new RoutedCommand("SetTextHorizontalAlignmentCommand", typeof(EditCommands));
            SetTextCurveEffectUpCommand = new RoutedCommand("SetTextCurveEffectUpCommand", typeof(EditCommands));
            SetTextCurveEffectDownCommand = new RoutedCommand("SetTextCurveEffectDownCommand", typeof(EditCommands));
            SetTextCurveEffectUpFixToPointSizeCommand = new RoutedCommand("SetTextCurveEffectUpFixToPointSizeCommand", typeof(EditCommands));
            SetTextCurveEffectDownFixToPointSizeCommand = new RoutedCommand("SetTextCurveEffectDownFixToPointSizeCommand", typeof(EditCommands));

            // Like the rest, selecting the next object is only a trigger; which object counts as
            // next is decided entirely by the handler that catches the command.
            SelectNextObjectCommand = new RoutedCommand("SelectNextObjectCommand", typeof(EditCommands));

            // The centering and alignment commands do not know whether one object or a
            // multi-object selection is active; any such distinction lives in their handlers.
            SetObjectHorizontalCenterCommand = new RoutedCommand("SetObjectHorizontalCenterCommand", typeof(EditCommands));
            SetObjectVerticalCenterCommand = new RoutedCommand("SetObjectVerticalCenterCommand", typeof(EditCommands));
            SetObjectBothCenterCommand = new RoutedCommand("SetObjectBothCenterCommand", typeof(EditCommands));
            SetObjectsAlignHorizontallyCommand = new RoutedCommand("SetObjectsAlignHorizontallyCommand", typeof(EditCommands));
            SetObjectsAlignVerticallyCommand = new RoutedCommand("SetObjectsAlignVerticallyCommand", typeof(EditCommands));

            BringObjectToFrontCommand = new RoutedCommand("BringObjectToFrontCommand ", typeof(EditCommands));
            // Each of the four stacking-order commands is a distinct object, so a handler must be
            // bound for each one that should work. Binding only BringObjectForwardCommand, for
            // example, leaves the other three reporting CanExecute false.
            BringObjectForwardCommand = new RoutedCommand("BringObjectForwardCommand", typeof(EditCommands));
            SendObjectBackwardCommand = new RoutedCommand("SendObjectBackwardCommand", typeof(EditCommands));
            SendObjectToBackCommand = new RoutedCommand("SendObjectToBackCommand", typeof(EditCommands));

            // The four margin commands are separate objects, so one handler serving all sides must
            // be attached once per command, or tell them apart by comparing
            // ExecutedRoutedEventArgs.Command with these properties.
            SetLeftMarginCommand = new RoutedCommand("SetLeftMarginCommand", typeof(EditCommands));
            SetTopMarginCommand = new RoutedCommand("SetTopMarginCommand", typeof(EditCommands));
            SetRightMarginCommand = new RoutedCommand("SetRightMarginCommand", typeof(EditCommands));
            SetBottomMarginCommand = new RoutedCommand("SetBottomMarginCommand", typeof(EditCommands));         

            MaximizeCommand = new RoutedCommand("MaximizeCommand", typeof(EditCommands));

            GroupObjectsCommand = new RoutedCommand("GroupObjectsCommand", typeof(EditCommands));
            UngroupObjectsCommand = new RoutedCommand("UngroupObjectsCommand", typeof(EditCommands));

            // These are distinct from WPF's built-in ApplicationCommands.Undo, Redo, Cut, Copy and
            // Paste. A TextBox's own handlers for those built-ins do not respond to these objects,
            // and raising these does not reach those handlers.
            RedoCommand = new RoutedCommand("RedoCommand", typeof(EditCommands));
            UndoCommand = new RoutedCommand("UndoCommand", typeof(EditCommands));
            CutCommand = new RoutedCommand("CutCommand", typeof(EditCommands));
            CopyCommand = new RoutedCommand("CopyCommand", typeof(EditCommands));
            PasteCommand = new RoutedCommand("PasteCommand", typeof(EditCommands));
            PasteIntoCommand = new RoutedCommand("PasteIntoCommand", typeof(EditCommands));
            DuplicateSelectionCommand = new RoutedCommand("DuplicateSelectionCommand", typeof(EditCommands));
            DeleteSelectionCommand = new RoutedCommand("DeleteSelectionCommand", typeof(EditCommands));

            // Page and stock commands route like the rest, so whether they apply to the current
            // page depends on which element the routing starts from and which binding it meets
            // first.
            EditPhotoCommand = new RoutedCommand("EditPhotoCommand", typeof(EditCommands));
            EditTextOrReplaceGraphicCommand = new RoutedCommand("EditTextOrReplaceGraphicCommand", typeof(EditCommands));
            DuplicatePageCommand = new RoutedCommand("DuplicatePageCommand", typeof(EditCommands));
            DeletePageCommand = new RoutedCommand("DeletePageCommand", typeof(EditCommands));
            ChangeStockCommand = new RoutedCommand("ChangeStockCommand", typeof(EditCommands));

            SetShapeEffectCommand = new RoutedCommand("SetShapeEffect", typeof(EditCommands));
            SetTextEffectCommand = new RoutedCommand("SetTextEffect", typeof(EditCommands));

            // The frame-shape, cut-out and keep-in-frame commands are separate triggers; any link
            // between them, such as one requiring another, exists only in handler code.
            SetFrameShapeCommand = new RoutedCommand("SetFrameShapeCommand", typeof(EditCommands));
            SetCutOutCommand = new RoutedCommand("SetCutOutCommand", typeof(EditCommands));
            SetKeepInFrameCommand = new RoutedCommand("SetKeepInFrameCommand", typeof(EditCommands));

            // Outline, flip, rotation and skew each reach their handler as a bare command. Any
            // angle or thickness has to travel as the Execute parameter.
            SetOutlineThicknessCommand = new RoutedCommand("SetOutlineThicknessCommand", typeof(EditCommands));
            SetFlipVerticalCommand = new RoutedCommand("SetFlipVerticalCommand", typeof(EditCommands));
            SetFlipHorizontalCommand = new RoutedCommand("SetFlipHorizontalCommand", typeof(EditCommands));
            SetRotationCommand = new RoutedCommand("SetRotationCommand", typeof(EditCommands));
            SetSkewCommand = new RoutedCommand("SetSkewCommand", typeof(EditCommands));
            
            ColorChangingCommand = new RoutedCommand("ColorChangedCommand", typeof(EditCommands));
            ColorChangedCommand = new RoutedCommand("ColorChangedCommand", typeof(EditCommands));

            // The color effect, fill, reverse and lightness commands are also separate instances,
            // so each needs its own CommandBinding to be enabled.
            SetColorEffectCommand = new RoutedCommand("SetColorEffectCommand", typeof(EditCommands));
            SetFillBackgroundCommand = new RoutedCommand("SetFillBackgroundCommand", typeof(EditCommands));
            SetReverseColorsCommand = new RoutedCommand("SetReverseColorsCommand", typeof(EditCommands));
            SetColorLightnessCommand = new RoutedCommand("SetColorLightnessCommand", typeof(EditCommands));

            // RoutedCommand keeps no on/off state. For SetLayerVisibleCommand,
            // SetLayerPrintableCommand and SetLayerLockedCommand, any toggle state lives in the
            // bound control or the handler, not in the command.
            SetLayerVisibleCommand = new RoutedCommand("SetLayerVisibleCommand", typeof(EditCommands));
            SetLayerPrintableCommand = new RoutedCommand("SetLayerPrintableCommand", typeof(EditCommands));
            SetLayerLockedCommand = new RoutedCommand("SetLayerLockedCommand", typeof(EditCommands));
            AddLayerCommand = new RoutedCommand("AddLayerCommand", typeof(EditCommands));
            RemoveLayerCommand = new RoutedCommand("RemoveLayerCommand", typeof(EditCommands));
            RenameLayerCommand = new RoutedCommand("RenameLayerCommand", typeof(EditCommands));
            MoveLayerUpCommand = new RoutedCommand("MoveLayerUpCommand", typeof(EditCommands));
            MoveLayerDownCommand = new RoutedCommand("MoveLayerDownCommand", typeof(EditCommands));
            MoveAllToLayerCommand = new RoutedCommand("MoveAllToLayerCommand", typeof(EditCommands));
            SetEditAllLayersCommand = new RoutedCommand("SetEditAllLayersCommand", typeof(EditCommands));
            SetCurrentLayerCommand = new RoutedCommand("SetCurrentLayerCommand", typeof(EditCommands));

            // Adding a photo from the clipboard or a scanner is just a routed request here;
            // reading the clipboard or talking to a device happens entirely in whichever handler
            // receives it.
            AddPhotoFromClipboardCommand = new RoutedCommand("AddPhotoFromClipboardCommand", typeof(EditCommands));
            AddPhotoFromScannerCommand = new RoutedCommand("AddPhotoFromScannerCommand", typeof(EditCommands));

            // Each nudge direction and each width, height or rotation step is its own command. The
            // size of a step is not stored here and is set by the handler or by the parameter it
            // receives.
            MoveObjectUpCommand = new RoutedCommand("MoveObjectUpCommand", typeof(EditCommands));
            MoveObjectLeftCommand = new RoutedCommand("MoveObjectLeftCommand", typeof(EditCommands));
            MoveObjectRightCommand = new RoutedCommand("MoveObjectRightCommand", typeof(EditCommands));
            MoveObjectDownCommand = new RoutedCommand("MoveObjectDownCommand", typeof(EditCommands));
            SetWidthLargerCommand = new RoutedCommand("SetWidthLargerCommand", typeof(EditCommands));
            SetWidthSmallerCommand = new RoutedCommand("SetWidthSmallerCommand", typeof(EditCommands));
            SetHeightLargerCommand = new RoutedCommand("SetHeightLargerCommand", typeof(EditCommands));
            SetHeightSmallerCommand = new RoutedCommand("SetHeightSmallerCommand", typeof(EditCommands));
            RotateObjectLeftCommand = new RoutedCommand("RotateObjectLeftCommand", typeof(EditCommands));
            RotateObjectRightCommand = new RoutedCommand("RotateObjectRightCommand", typeof(EditCommands));

            // Photo Frame Commands
            PhotoFrameReplaceFrameCommand = new RoutedCommand("PhotoFrameReplaceFrameCommand", typeof(EditCommands));
            // Photo frame commands form their own group, separate from the general object commands
            // above. A PhotoFrameRotateCWCommand binding, for instance, does not handle
            // RotateObjectRightCommand.
            PhotoFrameAddPhotoCommand = new RoutedCommand("PhotoFrameAddPhotoCommand", typeof(EditCommands));
            PhotoFrameAddFromTwainCommand = new RoutedCommand("PhotoFrameAddFromTwainCommand", typeof(EditCommands));
            PhotoFrameAddFromClipboardCommand = new RoutedCommand("PhotoFrameAddFromClipboardCommand", typeof(EditCommands));
            PhotoFrameRotateCWCommand = new RoutedCommand("PhotoFrameRotateCWCommand", typeof(EditCommands));
            PhotoFrameRotateCCWCommand = new RoutedCommand("PhotoFrameRotateCCWCommand", typeof(EditCommands));
            PhotoFrameIncreaseSizeCommand = new RoutedCommand("PhotoFrameIncreaseSizeCommand", typeof(EditCommands));
            PhotoFrameDecreaseSizeCommand = new RoutedCommand("PhotoFrameDecreaseSizeCommand", typeof(EditCommands));
            PhotoFrameEditImageCommand = new RoutedCommand("PhotoFrameEditImageCommand", typeof(EditCommands));
            PhotoFrameNudgeLeftCommand = new RoutedCommand("PhotoFrameNudgeLeftCommand", typeof(EditCommands));
            PhotoFrameNudgeRightCommand = new RoutedCommand("PhotoFrameNudgeRightCommand", typeof(EditCommands));

            //Sticker stuff
            StickerRemoveCommand = new RoutedCommand("StickerRemoveCommand", typeof(EditCommands));
            // Removing one sticker and removing all stickers are different objects, so a binding
            // for StickerRemoveCommand leaves StickerRemoveAllCommand disabled unless it is bound
            // too.
            StickerRemoveAllCommand = new RoutedCommand("StickerRemoveAllCommand", typeof(EditCommands));
            StickerCopyAllCommand = new RoutedCommand("StickerCopyAllCommand", typeof(EditCommands));
        }

        /// <summary>
        /// The getter is public and the setter private, and only the static constructor assigns.
        /// Callers can bind to the command but cannot replace it, so the instance a binding holds
        /// stays the one that code raises.
        /// </summary>
        public static RoutedCommand SetFontNameCommand { get; private set; }
        public static RoutedCommand SetFontSizeCommand { get; private set; }
        public static RoutedCommand SetBoldCommand { get; private set; }
        public static RoutedCommand SetItalicCommand { get; private set; }
        public static RoutedCommand SetUnderlinedCommand { get; private set; }
        public static RoutedCommand SetWordWrapCommand { get; private set; }
        public static RoutedCommand SetTiledCommand { get; private set; }
        public static RoutedCommand SetWackyCommand { get; private set; }
        public static RoutedCommand SetStaggeredCommand { get; private set; }
        public static RoutedCommand SetVerticalCommand { get; private set; }
        public static RoutedCommand SetStretchToFrameCommand { get; private set; }
        public static RoutedCommand SetFontWidthPercentCommand { get; private set; }
        public static RoutedCommand SetCharacterSpacingCommand { get; private set; }
        public static RoutedCommand SetLineSpacingCommand { get; private set; }
        public static RoutedCommand SetTextVerticalAlignmentCommand { get; private set; }
        public static RoutedCommand SetTextHorizontalAlignmentCommand { get; private set; }
        public static RoutedCommand SetTextCurveEffectUpCommand { get; private set; }
        public static RoutedCommand SetTextCurveEffectDownCommand { get; private set; }
        public static RoutedCommand SetTextCurveEffectUpFixToPointSizeCommand { get; private set; }
        public static RoutedCommand SetTextCurveEffectDownFixToPointSizeCommand { get; private set; }

        /// <summary>
        /// When no CommandBinding on the route handles CanExecute, RoutedCommand.CanExecute returns
        /// false. A button or menu item bound to one of these properties is therefore disabled
        /// until a matching binding lies on the route from the command target.
        /// </summary>
        public static RoutedCommand SelectNextObjectCommand { get; private set; }

        public static RoutedCommand SetObjectHorizontalCenterCommand { get; private set; }
        public static RoutedCommand SetObjectVerticalCenterCommand { get; private set; }
        public static RoutedCommand SetObjectBothCenterCommand { get; private set; }
        public static RoutedCommand SetObjectsAlignHorizontallyCommand { get; private set; }
        public static RoutedCommand SetObjectsAlignVerticallyCommand { get; private set; }

        /// <summary>
        /// Calling Execute with a null target routes from the element that has keyboard focus, so
        /// the same call can reach different handlers depending on focus at that moment.
        /// </summary>
        public static RoutedCommand BringObjectToFrontCommand { get; private set; }
        public static RoutedCommand BringObjectForwardCommand { get; private set; }
        public static RoutedCommand SendObjectBackwardCommand { get; private set; }
        public static RoutedCommand SendObjectToBackCommand { get; private set; }
        public static RoutedCommand SetLeftMarginCommand { get; private set; }
        public static RoutedCommand SetTopMarginCommand { get; private set; }
        public static RoutedCommand SetRightMarginCommand { get; private set; }
        public static RoutedCommand SetBottomMarginCommand { get; private set; }

        public static RoutedCommand MaximizeCommand { get; private set; }

        public static RoutedCommand GroupObjectsCommand { get; private set; }
        public static RoutedCommand UngroupObjectsCommand { get; private set; }

        /// <summary>
        /// Passing a target that is not a UIElement, ContentElement or UIElement3D makes Execute
        /// and CanExecute throw InvalidOperationException, so code that raises these commands
        /// directly must pass such an element or null.
        /// </summary>
        public static RoutedCommand RedoCommand { get; private set; }
        public static RoutedCommand UndoCommand { get; private set; }
        public static RoutedCommand CutCommand { get; private set; }
        public static RoutedCommand CopyCommand { get; private set; }
        public static RoutedCommand PasteCommand { get; private set; }
        public static RoutedCommand PasteIntoCommand { get; private set; }
        public static RoutedCommand DuplicateSelectionCommand { get; private set; }
        public static RoutedCommand DeleteSelectionCommand { get; private set; }

        public static RoutedCommand EditPhotoCommand { get; private set; }
        public static RoutedCommand EditTextOrReplaceGraphicCommand { get; private set; }
        public static RoutedCommand DuplicatePageCommand { get; private set; }
        public static RoutedCommand DeletePageCommand { get; private set; }
        public static RoutedCommand ChangeStockCommand { get; private set; }

        /// <summary>
        /// Handlers bound to these commands receive the command in ExecutedRoutedEventArgs.Command,
        /// so one method can serve several properties by comparing that value against them by
        /// reference.
        /// </summary>
        public static RoutedCommand SetShapeEffectCommand { get; private set; }
        public static RoutedCommand SetTextEffectCommand { get; private set; }
        public static RoutedCommand SetFrameShapeCommand { get; private set; }
        public static RoutedCommand SetCutOutCommand { get; private set; }
        public static RoutedCommand SetKeepInFrameCommand { get; private set; }

        public static RoutedCommand SetOutlineThicknessCommand { get; private set; }
        public static RoutedCommand SetFlipVerticalCommand { get; private set; }
        public static RoutedCommand SetFlipHorizontalCommand { get; private set; }
        public static RoutedCommand SetRotationCommand { get; private set; }
        public static RoutedCommand SetSkewCommand { get; private set; }
        
        public static RoutedCommand SetColorEffectCommand { get; private set; }
        public static RoutedCommand SetFillBackgroundCommand { get; private set; }
        public static RoutedCommand SetReverseColorsCommand { get; private set; }
        public static RoutedCommand SetColorLightnessCommand { get; private set; }

        /// <summary>
        /// ColorChangingCommand and ColorChangedCommand are separate instances. A CommandBinding
        /// for one never handles the other, because routing compares command objects and not their
        /// Name strings.
        /// </summary>
        public static RoutedCommand ColorChangingCommand { get; private set; }
        public static RoutedCommand ColorChangedCommand { get; private set; }

        /// <summary>
        /// The layer properties are read like every other property here, and each read returns the
        /// same object every time, so a binding can be set up before or after any use of the
        /// command.
        /// </summary>
        public static RoutedCommand SetLayerVisibleCommand { get; private set; }
        public static RoutedCommand SetLayerPrintableCommand { get; private set; }
        public static RoutedCommand SetLayerLockedCommand { get; private set; }
        public static RoutedCommand AddLayerCommand { get; private set; }
        public static RoutedCommand RemoveLayerCommand { get; private set; }
        public static RoutedCommand RenameLayerCommand { get; private set; }
        public static RoutedCommand MoveLayerUpCommand { get; private set; }
        public static RoutedCommand MoveLayerDownCommand { get; private set; }
        public static RoutedCommand MoveAllToLayerCommand { get; private set; }
        public static RoutedCommand SetEditAllLayersCommand { get; private set; }
        public static RoutedCommand SetCurrentLayerCommand { get; private set; }

        /// <summary>
        /// An Executed handler that leaves Handled false lets the event keep routing upward, so a
        /// parent binding for these commands may also run.
        /// </summary>
        public static RoutedCommand AddPhotoFromClipboardCommand { get; private set; }
        public static RoutedCommand AddPhotoFromScannerCommand { get; private set; }

        //KBNudge commands
        public static RoutedCommand MoveObjectUpCommand { get; private set; }
        /// <summary>
        /// These nudge commands are where keyboard shortcuts are most likely attached, and since no
        /// gestures were registered at construction, each key must be mapped through an
        /// InputBinding that names the exact property.
        /// </summary>
        public static RoutedCommand MoveObjectLeftCommand { get; private set; }
        public static RoutedCommand MoveObjectRightCommand { get; private set; }
        public static RoutedCommand MoveObjectDownCommand { get; private set; }
        public static RoutedCommand SetWidthLargerCommand { get; private set; }
        public static RoutedCommand SetWidthSmallerCommand { get; private set; }
        public static RoutedCommand SetHeightLargerCommand { get; private set; }
        public static RoutedCommand SetHeightSmallerCommand { get; private set; }
        public static RoutedCommand RotateObjectLeftCommand { get; private set; }
        public static RoutedCommand RotateObjectRightCommand { get; private set; }
        
        /// <summary>
        /// PreviewExecuted runs from the root down before Executed runs from the target up, so a
        /// parent can intercept a photo frame command by marking the preview handled.
        /// </summary>
        public static RoutedCommand PhotoFrameReplaceFrameCommand { get; private set; }
        public static RoutedCommand PhotoFrameAddPhotoCommand { get; private set; }
        public static RoutedCommand PhotoFrameAddFromTwainCommand { get; private set; }
        public static RoutedCommand PhotoFrameAddFromClipboardCommand { get; private set; }
        public static RoutedCommand PhotoFrameRotateCWCommand { get; private set; }
        public static RoutedCommand PhotoFrameRotateCCWCommand { get; private set; }
        public static RoutedCommand PhotoFrameIncreaseSizeCommand { get; private set; }
        public static RoutedCommand PhotoFrameDecreaseSizeCommand { get; private set; }
        public static RoutedCommand PhotoFrameEditImageCommand { get; private set; }
        public static RoutedCommand PhotoFrameNudgeLeftCommand { get; private set; }
        public static RoutedCommand PhotoFrameNudgeRightCommand { get; private set; }

        // Sticker stuff
        public static RoutedCommand StickerRemoveCommand { get; private set; }
        /// <summary>
        /// Both sticker removal commands are created in the same static constructor, so they exist
        /// together as soon as either property is first read.
        /// </summary>
        public static RoutedCommand StickerRemoveAllCommand { get; private set; }
        public static RoutedCommand StickerCopyAllCommand { get; private set; }
    }
}
