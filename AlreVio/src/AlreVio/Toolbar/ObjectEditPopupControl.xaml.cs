/*
 * Code-behind for an edit toolbar popup that passes WPF edit commands (delete, undo, redo, copy,
 * paste, move, resize, rotate) on to the active view's controllers. The constructor registers one
 * CommandBinding per command on this control; each CanExecute handler sets the enabled state from
 * the active view, and each Executed handler calls the matching controller method. After
 * ConnectEvent, the view's selection events set the DataContext to the selected object and show or
 * hide the object buttons. Commands are paused around that change and then requeried. Every
 * handler reads the active view from the application singleton when it runs, so the view passed to
 * ConnectEvent is used only for subscribing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using MonetEngine;
using MonetData.ObjectProperty.Base;
using MonetData.Enum;
using MonetFramework;
using MonetShell.Commands;
using static MonetShell.Commands.EditCommands;

namespace AlreVio.Toolbar
{
    public partial class ObjectEditPopupControl : EditToolbar, IViewEventConsumer
    {
        /// <summary>
        /// Each edit command is bound here, on the toolbar, so it is enabled and run through the
        /// active view's controllers.
        /// </summary>
        public ObjectEditPopupControl()
        {
            // InitializeComponent creates the named buttons and grids that
            // SetObjectUIControlVisible later changes, so it must run before any selection event
            // reaches this control.
            InitializeComponent();
            // Adding a command takes three pieces: a registration line here plus its CanExecute
            // and Executed handlers below; a command routed from a child element bubbles up to
            // these bindings.
            this.AddCommandBinding(MonetShell.Commands.EditCommands.DeleteSelectionCommand, DeleteSelectionCommand_CanExecute, DeleteSelectionCommand_Executed);
            this.AddCommandBinding(MonetShell.Commands.EditCommands.UndoCommand, UndoCommand_CanExecute, UndoCommand_Executed);
            this.AddCommandBinding(MonetShell.Commands.EditCommands.RedoCommand, RedoCommand_CanExecute, RedoCommand_Executed);
            this.AddCommandBinding(MonetShell.Commands.EditCommands.CopyCommand, CopyCommand_CanExecute, CopyCommand_Executed);
            this.AddCommandBinding(MonetShell.Commands.EditCommands.PasteCommand, PasteCommand_CanExecute, PasteCommand_Executed);
            this.AddCommandBinding(MonetShell.Commands.EditCommands.MoveObjectUpCommand, MoveObjectUpCommand_CanExecute, MoveObjectUpCommand_Executed);
            this.AddCommandBinding(MonetShell.Commands.EditCommands.MoveObjectLeftCommand, MoveObjectLeftCommand_CanExecute, MoveObjectLeftCommand_Executed);
            this.AddCommandBinding(MonetShell.Commands.EditCommands.MoveObjectRightCommand, MoveObjectRightCommand_CanExecute, MoveObjectRightCommand_Executed);
            this.AddCommandBinding(MonetShell.Commands.EditCommands.MoveObjectDownCommand, MoveObjectDownCommand_CanExecute, MoveObjectDownCommand_Executed);
            this.AddCommandBinding(MonetShell.Commands.EditCommands.SetWidthLargerCommand, SetWidthLargerCommand_CanExecute, SetWidthLargerCommand_Executed);
            this.AddCommandBinding(MonetShell.Commands.EditCommands.SetWidthSmallerCommand, SetWidthSmallerCommand_CanExecute, SetWidthSmallerCommand_Executed);
            this.AddCommandBinding(MonetShell.Commands.EditCommands.SetHeightLargerCommand, SetHeightLargerCommand_CanExecute, SetHeightLargerCommand_Executed);
            this.AddCommandBinding(MonetShell.Commands.EditCommands.SetHeightSmallerCommand, SetHeightSmallerCommand_CanExecute, SetHeightSmallerCommand_Executed);
            this.AddCommandBinding(MonetShell.Commands.EditCommands.RotateObjectLeftCommand, RotateObjectLeftCommand_CanExecute, RotateObjectLeftCommand_Executed);
            this.AddCommandBinding(MonetShell.Commands.EditCommands.RotateObjectRightCommand, RotateObjectRightCommand_CanExecute, RotateObjectRightCommand_Executed);
        }

        /// <summary>
        /// The bindings go into this control's own CommandBindings, so they answer only for
        /// commands routed through this element tree or targeted at it.
        /// </summary>
        private void AddCommandBinding(System.Windows.Input.ICommand command, CanExecuteRoutedEventHandler canExecute, ExecutedRoutedEventHandler executed)
        {
            // CommandBinding takes the executed handler before canExecute, the reverse of this
            // method's parameters.
            this.CommandBindings.Add(new CommandBinding(command, executed, canExecute));
        }

        #region IViewEventConsumer Members

        /// <summary>
        /// Calling this twice for one view without DisconnectEvent subscribes twice, and each
        /// selection event would then run the handler twice.
        /// </summary>
        public void ConnectEvent(MonetView view)
        {
            // The handlers are instance methods, so the view holds a reference to this toolbar
            // until DisconnectEvent removes them.
            view.ObjectSelected += new MonetView.ObjectSelectEventHandler(view_OnObjectSelected);
            view.ObjectSelectionCleared += new MonetView.ObjectSelectionClearedEventHandler(view_OnObjectSelectionCleared); 
        }

        public void DisconnectEvent(MonetView view)
        {
            // Removing a newly built delegate works because delegate equality compares target and
            // method, so it matches the instance added in ConnectEvent.
            view.ObjectSelected -= new MonetView.ObjectSelectEventHandler(view_OnObjectSelected);
            view.ObjectSelectionCleared -= new MonetView.ObjectSelectionClearedEventHandler(view_OnObjectSelectionCleared); 
        }
        #endregion

        /// <summary>
        /// Commands are paused while the data context and visibility change, then resumed; the
        /// requery makes WPF re-evaluate every CanExecute so buttons reflect the empty selection.
        /// </summary>
        void view_OnObjectSelectionCleared()
        {
            MonetShell.Commands.CommandLink.PauseAllCommands();
            // Setting the DataContext to null detaches every data binding inside the popup from
            // the previously selected object.
            this.DataContext = null;
            // Collapsed also frees the layout space, so the popup shrinks to the undo, redo and
            // paste controls.
            SetObjectUIControlVisible(Visibility.Collapsed);
            MonetShell.Commands.CommandLink.ResumeAllCommands();
            // This only asks WPF to raise RequerySuggested; the CanExecute handlers below run
            // later on the dispatcher, not inside this call.
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Undo, redo and paste stay visible because they do not depend on a selected object.
        /// </summary>
        private void SetObjectUIControlVisible(Visibility visiblity)
        {
            // The only values passed in are Visible or Collapsed, and both apply to all six
            // elements, so they always switch together.
            _btnErase.Visibility = visiblity;
            _btnCopy.Visibility = visiblity;
            _gridMove.Visibility = visiblity;
            _gridWidth.Visibility = visiblity;
            _gridHeight.Visibility = visiblity;
            _gridRotate.Visibility = visiblity;
        }

        /// <summary>
        /// The data context is cleared first, so if there is no active view or no selection the
        /// toolbar stays empty and the object buttons keep their previous visibility.
        /// </summary>
        void view_OnObjectSelected(ObjectPropertyBase selectedElement)
        {
            MonetShell.Commands.CommandLink.PauseAllCommands();
            // Unlike the cleared handler, nothing here collapses the buttons when no object ends
            // up selected.
            this.DataContext = null;
            if (MonetApplication.Me.ActiveView != null)
            {
                // The selection type is read from the application's active view, not from
                // whichever view raised the event.
                SelectionType selectionType = MonetApplication.Me.ActiveView.SelectionType;
                if (selectionType != SelectionType.None)
                {
                    // XAML bindings inside the popup resolve against the selected element's
                    // properties once it is the DataContext.
                    this.DataContext = selectedElement;
                    SetObjectUIControlVisible(Visibility.Visible);
                }
            }
            // ResumeAllCommands runs on both paths, whether or not an object was selected.
            MonetShell.Commands.CommandLink.ResumeAllCommands();
            CommandManager.InvalidateRequerySuggested();
        }

        #region Command Handlers
        private void DeleteSelectionCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MonetApplication.Me.ActiveView.ObjectController.DoDeleteSelection();
            // Marking the event handled stops routing, so an outer binding for the same command
            // does not run a second time.
            e.Handled = true;
        }
        /// <summary>
        /// Each CanExecute checks for an active view first; the matching Executed handler assumes
        /// one exists and dereferences it directly.
        /// </summary>
        private void DeleteSelectionCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The && short-circuits, so the controller is never touched when there is no active
            // view, and CanExecute is false.
            e.CanExecute = (MonetApplication.Me.ActiveView != null) && MonetApplication.Me.ActiveView.ObjectController.CanDeleteSelection();
            // A handled CanExecute stops the query from bubbling further, so this toolbar's answer
            // decides the button state.
            e.Handled = true;
        }
        private void UndoCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Undo and redo go through the view's undo controller, so they work whether or not an
            // object is selected, matching their constant visibility.
            MonetApplication.Me.ActiveView.RedoUndoController.DoUndoLastCommand();
            e.Handled = true;
        }
        private void UndoCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Example: with an active view whose undo controller reports nothing to undo,
            // CanExecute is false and the undo button is disabled.
            e.CanExecute = (MonetApplication.Me.ActiveView != null) && MonetApplication.Me.ActiveView.RedoUndoController.CanUndo();
            e.Handled = true;
        }
        private void RedoCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MonetApplication.Me.ActiveView.RedoUndoController.DoRedoLastCommand();
            e.Handled = true;
        }
        private void RedoCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The same check as undo, using CanRedo on the same controller.
            e.CanExecute = MonetApplication.Me.ActiveView != null && 
				           MonetApplication.Me.ActiveView.RedoUndoController.CanRedo();
            e.Handled = true;
        }
        private void CopyCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The copy itself is done by the view's clipboard controller; this handler adds no
            // data of its own.
            MonetApplication.Me.ActiveView.ClipboardController.DoCopy();
            e.Handled = true;
        }
        /// <summary>
        /// Copy and paste are disabled in the trial build regardless of clipboard state.
        /// </summary>
        private void CopyCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // App.IsTrial is tested first, so in the trial build the active view and clipboard
            // controller are not queried at all.
            e.CanExecute = !App.IsTrial && (MonetApplication.Me.ActiveView != null &&
                           MonetApplication.Me.ActiveView.ClipboardController.CanCopy());
            e.Handled = true;
        }
        private void PasteCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Paste depends only on the clipboard controller, not on the DataContext, so it can
            // run with no object selected.
            MonetApplication.Me.ActiveView.ClipboardController.DoPaste();
            e.Handled = true;
        }
        private void PasteCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The pattern matches copy: the trial flag short-circuits, then the view must exist
            // and CanPaste must agree.
            e.CanExecute = !App.IsTrial && (MonetApplication.Me.ActiveView != null &&
			               MonetApplication.Me.ActiveView.ClipboardController.CanPaste());
            e.Handled = true;
        }
        private void MoveObjectUpCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Each of the four move commands maps to its own controller call; how far an object
            // moves is decided inside the controller.
            MonetApplication.Me.ActiveView.ObjectController.DoMoveUp();
            e.Handled = true;
        }
        /// <summary>
        /// Move, resize and rotate all use CanDeleteSelection as their enable test, so they turn on
        /// and off together with delete.
        /// </summary>
        private void MoveObjectUpCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (MonetApplication.Me.ActiveView != null) && MonetApplication.Me.ActiveView.ObjectController.CanDeleteSelection();
            e.Handled = true;
        }
        private void MoveObjectLeftCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Same enable test as up; only the controller method differs.
            MonetApplication.Me.ActiveView.ObjectController.DoMoveLeft();
            e.Handled = true;
        }
        private void MoveObjectLeftCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (MonetApplication.Me.ActiveView != null) && MonetApplication.Me.ActiveView.ObjectController.CanDeleteSelection();
            e.Handled = true;
        }
        private void MoveObjectRightCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MonetApplication.Me.ActiveView.ObjectController.DoMoveRight();
            e.Handled = true;
        }
        private void MoveObjectRightCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (MonetApplication.Me.ActiveView != null) && MonetApplication.Me.ActiveView.ObjectController.CanDeleteSelection();
            e.Handled = true;
        }
        private void MoveObjectDownCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MonetApplication.Me.ActiveView.ObjectController.DoMoveDown();
            e.Handled = true;
        }
        private void MoveObjectDownCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (MonetApplication.Me.ActiveView != null) && MonetApplication.Me.ActiveView.ObjectController.CanDeleteSelection();
            e.Handled = true;
        }

        private void SetWidthLargerCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The width and height commands each call one controller method, and the controller
            // decides the size step.
            MonetApplication.Me.ActiveView.ObjectController.DoWidthLarger();
            e.Handled = true;
        }
        private void SetWidthLargerCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (MonetApplication.Me.ActiveView != null) && MonetApplication.Me.ActiveView.ObjectController.CanDeleteSelection();
            e.Handled = true;
        }
        private void SetWidthSmallerCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Shrinking goes through the controller like growing; this handler sets no lower
            // limit.
            MonetApplication.Me.ActiveView.ObjectController.DoWidthSmaller();
            e.Handled = true;
        }
        private void SetWidthSmallerCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (MonetApplication.Me.ActiveView != null) && MonetApplication.Me.ActiveView.ObjectController.CanDeleteSelection();
            e.Handled = true;
        }
        private void SetHeightLargerCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Height changes mirror the width pair above, using the height methods.
            MonetApplication.Me.ActiveView.ObjectController.DoHeightLarger();
            e.Handled = true;
        }
        private void SetHeightLargerCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (MonetApplication.Me.ActiveView != null) && MonetApplication.Me.ActiveView.ObjectController.CanDeleteSelection();
            e.Handled = true;
        }
        private void SetHeightSmallerCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The decrease counterpart of DoHeightLarger, with the same enable test.
            MonetApplication.Me.ActiveView.ObjectController.DoHeightSmaller();
            e.Handled = true;
        }
        private void SetHeightSmallerCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (MonetApplication.Me.ActiveView != null) && MonetApplication.Me.ActiveView.ObjectController.CanDeleteSelection();
            e.Handled = true;
        }

        private void RotateObjectLeftCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The rotation amount per call is decided by the controller; left and right use
            // separate methods.
            MonetApplication.Me.ActiveView.ObjectController.DoRotateLeft();
            e.Handled = true;
        }
        private void RotateObjectLeftCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (MonetApplication.Me.ActiveView != null) && MonetApplication.Me.ActiveView.ObjectController.CanDeleteSelection();
            e.Handled = true;
        }
        private void RotateObjectRightCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Same pattern as rotate left, calling DoRotateRight.
            MonetApplication.Me.ActiveView.ObjectController.DoRotateRight();
            e.Handled = true;
        }
        private void RotateObjectRightCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Like every object command, rotate right stays enabled exactly while
            // CanDeleteSelection returns true.
            e.CanExecute = (MonetApplication.Me.ActiveView != null) && MonetApplication.Me.ActiveView.ObjectController.CanDeleteSelection();
            e.Handled = true;
        }

        /// <summary>
        /// Runs the preference command that toggles the edit toolbar, then clears the checkbox so
        /// it is unchecked the next time the toolbar appears.
        /// </summary>
        private void DoNotShow_Click(object sender, RoutedEventArgs e)
        {
            // The command runs with a null parameter and the active view as its target, so the
            // preference handler acts for that view.
            MonetShell.Commands.PreferenceCommands.SetEditToobarVisibleCommand.Execute(null, MonetApplication.Me.ActiveView);
            // The pattern test already rejects null; only a CheckBox sender is reset, and any
            // other sender is left unchanged.
            if (sender != null && sender is CheckBox)
            {
                (sender as CheckBox).IsChecked = false;
            }
        }
        #endregion
    }
}
