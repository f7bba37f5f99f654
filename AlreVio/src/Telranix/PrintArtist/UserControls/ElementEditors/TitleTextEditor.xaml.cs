/*
 * Code-behind for a title-text editor panel that follows the active view's selection: once
 * ConnectEvent subscribes it, a selected TitleText becomes the DataContext and any other selection
 * or a cleared selection sets it to null. Each DataContext change is wrapped in
 * CommandLink.PauseAllCommands and ResumeAllCommands, then a command requery, and DisconnectEvent
 * must be called with the same view to stop updates.
 */
using System.Windows.Controls;
using MonetFramework;
using MonetData.ObjectProperty.ElementProperty;
using MonetEngine;
using MonetData.ObjectProperty.Base;
using System.Windows.Input;
using MonetShell.Commands;

namespace Telranix.PrintArtist.UserControls.ElementEditors
{
    public partial class TitleTextEditor : UserControl, IViewEventConsumer
    {
        public TitleTextEditor()
        {
            InitializeComponent();
        }
        void view_OnObjectSelectionCleared()
        {
            // Commands are paused while the binding target changes and resumed only after
            // DataContext is set, so handlers do not act on a half-switched element.
            CommandLink.PauseAllCommands();
            DataContext = null;
            CommandLink.ResumeAllCommands();
            CommandManager.InvalidateRequerySuggested();
        }

        void view_OnObjectSelected(ObjectPropertyBase selectedElement)
        {
            CommandLink.PauseAllCommands();
            // Only TitleText elements bind here; any other element type clears the panel, just as
            // a cleared selection does.
            if (selectedElement is TitleText)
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

        #region IViewEventConsumer Members

        public void ConnectEvent(MonetView view)
        {
            view.ObjectSelected += new MonetView.ObjectSelectEventHandler(view_OnObjectSelected);
            view.ObjectSelectionCleared += new MonetView.ObjectSelectionClearedEventHandler(view_OnObjectSelectionCleared);
        }

        public void DisconnectEvent(MonetView view)
        {
            // Removal works with fresh delegate instances because delegate equality compares the
            // target object and method.
            view.ObjectSelected -= new MonetView.ObjectSelectEventHandler(view_OnObjectSelected);
            view.ObjectSelectionCleared -= new MonetView.ObjectSelectionClearedEventHandler(view_OnObjectSelectionCleared);
        }
        #endregion
    }
}
