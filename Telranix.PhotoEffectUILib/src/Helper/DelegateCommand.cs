using System;
using System.Windows.Input;


namespace Telranix.PhotoEffectUILib.Helper
{
    /// <summary>
    /// Wraps a parameterless handler as an ICommand. The command parameter is ignored by both
    /// CanExecute and Execute.
    /// </summary>
    public sealed class DelegateCommand : ICommand
    {
        // Event Handling Method
        public delegate void SimpleEventHandler();

        // Containing Event
        public event EventHandler CanExecuteChanged;
        // Reference To Our Handler
        private SimpleEventHandler handler;

        // Constructor
        public DelegateCommand(SimpleEventHandler handler)
        {
            // A null handler is accepted here and only fails when the command executes.
            this.handler = handler;
        }

        // Something Has Occured Which May Have Changed The Views State
        // So We Should Raise The Event
        private void OnCanExecuteChanged()
        {
            // The null check covers the case where nothing has subscribed yet.
            if (CanExecuteChanged != null)
                CanExecuteChanged(this, EventArgs.Empty);
        }

        // Interface Methods
        bool ICommand.CanExecute(object arg)
        { return this.IsEnabled; }

        void ICommand.Execute(object arg)
        { this.handler(); }

        // Our Specific Properties
        private bool isEnabled = true;

        public bool IsEnabled
        {
            get { return this.isEnabled; }
            // Raises CanExecuteChanged on every set, even if the value is unchanged.
            set { this.isEnabled = value; this.OnCanExecuteChanged(); }
        }
    }
}
