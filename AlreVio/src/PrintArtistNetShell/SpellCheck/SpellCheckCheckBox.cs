using System;
using System.Linq;

namespace PrintArtistNetShell.SpellCheck
{
    /// <summary>
    /// Class that the AEX uses to handle the spellcheck check box in a Mole
    /// </summary>
    /// <example>
    /// Class SpellCheckCheckBox : ISpellCheckCheckBox
    /// {
    ///     void ISpellCheckCheckBox.SetCheck(bool bCheck)
    ///     {
    ///         monetSpellCheckCheckBox.Checked = bCheck;
    ///     }
    ///     bool ISpellCheckCheckBox.GetCheck() { return monetSpellCheckCheckBox.Checked; }
    ///     void ISpellCheckCheckBox.BindClickEvent(System.EventHandler handler)
    ///     {
    ///         monetSpellCheckCheckBox.Click += handler;
    ///     }
    /// }
    /// </example>
    public class SpellCheckCheckBox : MonetData.SpellCheck.ISpellCheckCheckBox
    {
        /// <summary>
        /// The wrapped check box is not null-checked; passing null makes every later call throw.
        /// </summary>
        private System.Windows.Controls.CheckBox _checkBox = null;
        /// <summary>
        /// The stored handler is called from the check box's Click event once it has been bound.
        /// </summary>
        private System.EventHandler _handler = null;

        /// <summary>
        /// Create a new SpellCheckCheckBox object from the check box
        /// </summary>
        /// <param name="checkBox">The check box this class will wrap</param>
        public SpellCheckCheckBox(System.Windows.Controls.CheckBox checkBox)
        {
            _checkBox = checkBox;
        }

        /// <summary>
        /// Sets the check box
        /// </summary>
        /// <param name="bCheck">Set it to true to check it false to uncheck it</param>
        public void SetCheck(bool bCheck)
        {
           _checkBox.IsChecked = bCheck;
        }

        /// <summary>
        /// Gets whether the check box is checked or not
        /// </summary>
        /// <returns>The check state of the checkbox</returns>
        public bool GetCheck()
        {
            // IsChecked is nullable because WPF check boxes can be in an indeterminate state.
            bool? isCheck = _checkBox.IsChecked;
            if (isCheck == null)
            {
                // The indeterminate state counts as unchecked.
                return false;
            }
            else
            {
                return _checkBox.IsChecked.Value;
            }
           
        }

        /// <summary>
        /// Stores the event handler for the check box's click event;
        /// a handler stored earlier is replaced
        /// </summary>
        /// <param name="handler">The event handler to be stored</param>
        public void BindClickEvent(System.EventHandler handler)
        {
            _handler = handler;
            _checkBox.Click -= CheckBox_Click;
            _checkBox.Click += CheckBox_Click;
        }

        private void CheckBox_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (_handler != null)
            {
                _handler(sender, e);
            }
        }
    }
}
