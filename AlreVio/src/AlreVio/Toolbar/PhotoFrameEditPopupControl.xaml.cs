/*
 * Popup toolbar for editing a selected photo frame. The constructor binds routed commands and
 * button clicks to operations on the active view's photo frame controller. The can-execute
 * handlers enable those commands only while the active view's selection is a photo frame whose
 * composition can be set. The owner calls ConnectEvent with a view so that selection changes reach
 * the toolbar. These changes set the DataContext to the selected photo frame or to null and make
 * WPF requery the commands. Image editing saves the frame's photo to a temp file, opens a modal
 * photo editor on it, and loads the result back.
 */
using Telranix.PrintArtist.InterOp;
using MonetData.Enum;
using MonetData.ObjectProperty.Base;
using MonetData.ObjectProperty.ElementProperty;
using MonetEngine;
using MonetFramework;
using MonetShell.Commands;
using System.Windows;
using System.Windows.Input;
using WpfPhotoEditor;
namespace AlreVio.Toolbar
{
	/// <summary>
	/// PhotoFrame Edit popup toolbar
	/// </summary>
	public partial class PhotoFrameEditPopupControl : EditToolbar, IViewEventConsumer
	{
		/// <summary>
		/// Constuctor
		/// </summary>
		public PhotoFrameEditPopupControl()
		{
			InitializeComponent();
			// The button is Hidden rather than Collapsed, so it keeps its space in the layout when
			// configuration turns the photo editor off.
			if (!ConfigReader.IsPhotoPowerEnabled)
			{
				Btn_EditImage.Visibility = Visibility.Hidden;
			}
			RegisterEventHandlers();
		}

		#region CommandBindings
		/// <summary>
		/// Bindings go into this control's CommandBindings, so they handle a command only when its
		/// target is this control or an element inside it.
		/// </summary>
		private void AddCommandBinding(ICommand command, CanExecuteRoutedEventHandler canExecute, ExecutedRoutedEventHandler executed)
		{
			CommandBinding commandBinding = new CommandBinding(command, executed, canExecute);
			CommandBindings.Add(commandBinding);
		}
		#endregion

		#region Events
		/// <summary>
		/// Connect or disconnect from event from the Engine view object
		/// </summary>
		/// <param name="view"></param>
		public void ConnectEvent(MonetView view)
		{
			// Pair each call with DisconnectEvent on the same view, because each call adds one
			// more subscription of each handler.
			view.ObjectSelected += view_OnObjectSelected;
			view.ObjectSelectionCleared += view_OnObjectSelectionCleared;
		}

		public void DisconnectEvent(MonetView view)
		{
			view.ObjectSelected -= view_OnObjectSelected;
			view.ObjectSelectionCleared -= view_OnObjectSelectionCleared;
		}
		#endregion

		#region Help Method
		private void RegisterEventHandlers()
		{
			// The rotate, resize and nudge commands share one can-execute check. Image editing has
			// its own check, which also excludes trial mode.
			AddCommandBinding(EditCommands.PhotoFrameRotateCWCommand, PhotoFrameEditPhotoPropCommand_CanExecute, PhotoFrameRotateCWCommand_Executed);
			AddCommandBinding(EditCommands.PhotoFrameRotateCCWCommand, PhotoFrameEditPhotoPropCommand_CanExecute, PhotoFrameRotateCCWCommand_Executed);
			AddCommandBinding(EditCommands.PhotoFrameIncreaseSizeCommand, PhotoFrameEditPhotoPropCommand_CanExecute, PhotoFrameIncreaseSizeCommand_Executed);
			AddCommandBinding(EditCommands.PhotoFrameDecreaseSizeCommand, PhotoFrameEditPhotoPropCommand_CanExecute, PhotoFrameDecreaseSizeCommand_Executed);
			AddCommandBinding(EditCommands.PhotoFrameEditImageCommand, PhotoFrameEditImageCommand_CanExecute, PhotoFrameEditImageCommand_Executed);
			AddCommandBinding(EditCommands.PhotoFrameNudgeLeftCommand, PhotoFrameEditPhotoPropCommand_CanExecute, PhotoFrameNudgeLeftCommand_Executed);
			AddCommandBinding(EditCommands.PhotoFrameNudgeRightCommand, PhotoFrameEditPhotoPropCommand_CanExecute, PhotoFrameNudgeRightCommand_Executed);

			Btn_ReplaceFrame.Click += Btn_ReplaceFrame_Click;
			Btn_AddPhoto.Click += Btn_AddPhoto_Click;
			Btn_Maximize.Click += Btn_Maximize_Click;
		}

		private void Btn_ReplaceFrame_Click(object sender, RoutedEventArgs e)
		{
			// Replace-frame and add-photo are not bound here. Their buttons execute the commands
			// with the active view as the target, so the commands route from the view rather than
			// from this toolbar.
			EditCommands.PhotoFrameReplaceFrameCommand.Execute(null, MonetApplication.Me.ActiveView);
		}

		private void Btn_AddPhoto_Click(object sender, RoutedEventArgs e)
		{
			EditCommands.PhotoFrameAddPhotoCommand.Execute(null, MonetApplication.Me.ActiveView);
		}

		private void PhotoFrameEditPhotoPropCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			// The result defaults to disabled, so a missing view or a selection that is not a
			// photo frame disables the commands. Setting Handled stops the query from routing
			// further in every case.
			e.CanExecute = false;
			if ((MonetApplication.Me.ActiveView != null) && (MonetApplication.Me.ActiveView.SelectionType == SelectionType.PhotoFrame))
			{
				e.CanExecute = MonetApplication.Me.ActiveView.PhotoFrameController.CanSetComposition();
			}

			e.Handled = true;
		}

		private void PhotoFrameRotateCWCommand_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			// Each edit calls StartPhotoFrameEditing on the controller first, then applies the
			// single operation.
			MonetApplication.Me.ActiveView.PhotoFrameController.StartPhotoFrameEditing();
			MonetApplication.Me.ActiveView.PhotoFrameController.DoEditPhotoFrameRotateCW();

			e.Handled = true;
		}

		private void PhotoFrameRotateCCWCommand_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			MonetApplication.Me.ActiveView.PhotoFrameController.StartPhotoFrameEditing();
			MonetApplication.Me.ActiveView.PhotoFrameController.DoEditPhotoFrameRotateCCW();

			e.Handled = true;
		}

		private void PhotoFrameIncreaseSizeCommand_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			MonetApplication.Me.ActiveView.PhotoFrameController.StartPhotoFrameEditing();
			MonetApplication.Me.ActiveView.PhotoFrameController.DoEditPhotoFrameIncreaseSize();

			e.Handled = true;
		}

		private void PhotoFrameDecreaseSizeCommand_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			MonetApplication.Me.ActiveView.PhotoFrameController.StartPhotoFrameEditing();
			MonetApplication.Me.ActiveView.PhotoFrameController.DoEditPhotoFrameDecreaseSize();

			e.Handled = true;
		}

		private void PhotoFrameEditImageCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = false;
			if ((MonetApplication.Me.ActiveView != null) && (MonetApplication.Me.ActiveView.SelectionType == SelectionType.PhotoFrame))
			{
				e.CanExecute = MonetApplication.Me.ActiveView.PhotoFrameController.CanSetComposition();
			}
			// Trial mode disables image editing even when the composition check passes: a photo
			// frame selected with App.IsTrial true gives false.
			e.CanExecute = e.CanExecute && (!App.IsTrial);
			e.Handled = true;
		}

		private void PhotoFrameEditImageCommand_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			// GetTempFileName creates an empty file with a unique name. The controller writes the
			// current photo into it, and the editor edits that same path in place.
			string fileName = System.IO.Path.GetTempFileName();

			// The editor opens only if saving succeeds and configuration enables the photo editor.
			if (MonetApplication.Me.ActiveView.PhotoFrameController.SavePhoto(fileName) && ConfigReader.IsPhotoPowerEnabled)
			{
				PhotoEditWindow photoEditWindow = new PhotoEditWindow(
										PhotoEditorMode.FromFile,
										"ZENMEZO2012",
										ConfigReader.LocaleString);

				photoEditWindow.Owner = MonetApplication.Me.MainWindow;
				photoEditWindow.UELogNotify += PhotoEditor_UELogNotify;
				photoEditWindow.ImageFilename = fileName;
				// ShowDialog blocks until the editor closes. A true result applies the edited
				// image from the same file to the frame, and the temp file is then deleted.
				if ((bool)photoEditWindow.ShowDialog())
				{
					string newFilename;
					newFilename = fileName;

					MonetApplication.Me.ActiveView.PhotoFrameController.DoEditPhotoToPhotoFrameFromFile(newFilename);
					System.IO.File.Delete(newFilename);
				}
				// The log handler is detached after the dialog closes, so the window keeps no
				// reference to this toolbar.
				photoEditWindow.UELogNotify -= PhotoEditor_UELogNotify;
			}	

			e.Handled = true;
		}

		private void PhotoFrameNudgeLeftCommand_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			MonetApplication.Me.ActiveView.PhotoFrameController.StartPhotoFrameEditing();
			MonetApplication.Me.ActiveView.PhotoFrameController.DoEditPhotoFrameNudgeLeft();

			e.Handled = true;
		}

		private void PhotoFrameNudgeRightCommand_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			MonetApplication.Me.ActiveView.PhotoFrameController.StartPhotoFrameEditing();
			MonetApplication.Me.ActiveView.PhotoFrameController.DoEditPhotoFrameNudgeRight();

			e.Handled = true;
		}
		#endregion

		#region Event Handlers
		private void PhotoEditor_UELogNotify(object sender, RoutedEventArgs e)
		{
		}

		private void Btn_Maximize_Click(object sender, RoutedEventArgs e)
		{
			MonetApplication.Me.ActiveView.ObjectController.DoObjectMaximize();
		}

		private void view_OnObjectSelectionCleared()
		{
			// Commands are paused while the DataContext changes. InvalidateRequerySuggested then
			// makes WPF rerun the can-execute handlers against the new selection.
			CommandLink.PauseAllCommands();
			DataContext = null;
			CommandLink.ResumeAllCommands();
			CommandManager.InvalidateRequerySuggested();
		}

		private void view_OnObjectSelected(ObjectPropertyBase selectedElement)
		{
			CommandLink.PauseAllCommands();
			// Only a PhotoFrame becomes the DataContext; any other selected element clears it,
			// just as clearing the selection does.
			if (selectedElement is PhotoFrame)
			{
				DataContext = selectedElement;
			}
			else
			{
				DataContext = null;
			}
			CommandLink.ResumeAllCommands();
			CommandManager.InvalidateRequerySuggested();
		}

		#endregion
	}
}
