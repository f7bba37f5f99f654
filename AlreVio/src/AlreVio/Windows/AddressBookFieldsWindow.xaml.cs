/*
 * Lets the user build an address layout as free text with embedded field markers of the form
 * <value>, where each value comes from the address-book field table returned by
 * MailMergeController. The caller sets AddressFormat before showing the window. Window_Loaded
 * lists the table's keys and copies the format into the add_TextBox, and OK writes the edited text
 * back to AddressFormat. Add inserts the selected key's mapped value at most once, and Remove
 * deletes the current selection. add_TextBox keeps markers whole: it refuses typed '<' and '>',
 * moves the caret over markers with the arrow keys, selects whole markers for Backspace and
 * Delete, and snaps mouse selections to marker edges.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AlreVio.Windows;
using MonetEngine.Controller;

namespace AlreVio.Windows
{
    /// <summary>
    /// Interaction logic for AddressBookFieldsWindow.xaml
    /// </summary>
    public partial class AddressBookFieldsWindow : Window
    {
        /// <summary>
        /// Holds the layout copied into the editor when the window loads; only tbnOk_Click writes
        /// the edited text back here.
        /// </summary>
        private string _addressFormat;
        public string AddressFormat
        {
            get
            {
                return _addressFormat;
            }

            set
            {
                _addressFormat = value;
            }
        }

        /// <summary>
        /// Maps each display name shown in the list to the field text placed between prefix and
        /// suffix; it is filled in Window_Loaded and is null before then.
        /// </summary>
        private Dictionary<string, string> _dictAddressBookFields;
        public AddressBookFieldsWindow()
        {
            InitializeComponent();

            // Add Commands
            AddCommandBinding(AddCommand, AddCommand_CanExecute, AddCommand_Executed);
            AddCommandBinding(RemoveCommand, RemoveCommand_CanExecute, RemoveCommand_Executed);
        }

        private void AddCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // CanExecute is reached whenever WPF requeries commands, so it also serves to show the
            // Add button only while a list entry is selected; the command itself stays enabled.
            _btnAdd.Visibility = (_lbxWholeAddBFields.SelectedItem != null ? Visibility.Visible : Visibility.Hidden);

            e.CanExecute = true;
            e.Handled = true;
        }

        private void AddCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The command path reuses the click handler, which ignores its sender and arguments.
            btnAdd_Click(null, null);
        }

        private void RemoveCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // A selection must be longer than prefix plus suffix, that is at least three
            // characters, before Remove is shown; '<A>' qualifies, while a bare '<>' does not.
            bool sbFieldSelected = (_tbxYourAddBText.SelectedText.Length > add_TextBox.add_Prefix.Length + add_TextBox.add_Suffix.Length);
            _btnRemove.Visibility = (sbFieldSelected ? Visibility.Visible : Visibility.Hidden);

            e.CanExecute = true;
            e.Handled = true;
        }

        private void RemoveCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            btnRemove_Click(null, null);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Stops in the designer so no address-book data is loaded there.
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            // Only the keys are listed; the values are what gets inserted. List order follows the
            // dictionary's enumeration order.
            _dictAddressBookFields = MailMergeController.GetHcsAddressBookFieldInfo();

            foreach( KeyValuePair<string,string> kpItem in _dictAddressBookFields )
            {
                _lbxWholeAddBFields.Items.Add(kpItem.Key);
            }

            // Preselects the first entry so Add is usable at once.
            _lbxWholeAddBFields.SelectedIndex = 0;

            // AddressFormat must already be set at this point, because it is copied into the
            // editor only here.
            _tbxYourAddBText.Text = _addressFormat;
            _tbxYourAddBText.Focus();
        }

        public static RoutedUICommand AddCommand = new RoutedUICommand("AddCommand", "AddCommand", typeof(AddressBookFieldsWindow));

        public static RoutedUICommand RemoveCommand = new RoutedUICommand("RemoveCommand", "RemoveCommand", typeof(AddressBookFieldsWindow));

        /// <summary>
        /// Takes canExecute before executed and swaps them into the order the CommandBinding
        /// constructor expects.
        /// </summary>
        private void AddCommandBinding(ICommand command, CanExecuteRoutedEventHandler canExecute, ExecutedRoutedEventHandler executed)
        {
            this.CommandBindings.Add(new CommandBinding(command, executed, canExecute));
        }

        /// <summary>
        /// A double-click inserts the entry exactly as Add does.
        /// </summary>
        private void lbxWholeAddBFields_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            btnAdd_Click(null, null);
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            // The 'as' cast gives null when nothing is selected, which the check below rejects.
            string sSelField = _lbxWholeAddBFields.SelectedItem as string;

            if (!String.IsNullOrEmpty(sSelField) && _dictAddressBookFields.ContainsKey(sSelField))
            {
                // For a key Name mapped to NAME, sbAddField becomes <NAME>.
                string sbField = _dictAddressBookFields[sSelField];
                string sbAddField = add_TextBox.add_Prefix + sbField + add_TextBox.add_Suffix;
                // Find returns -1 for empty text, so an empty editor accepts the first marker.
                string sbText = _tbxYourAddBText.Text;

                // each field is inserted only once
                if (_tbxYourAddBText.Find(sbText, sbAddField, 0) == -1)
                {
                    // Assigning SelectedText replaces the current selection, or inserts at the
                    // caret, with the marker; the selection is then cleared so the new marker is
                    // not left selected.
                    _tbxYourAddBText.SelectedText = sbAddField;
                    _tbxYourAddBText.SelectionLength = 0;
                }
            }
        }

        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            // Removes exactly the selected text; the editor's selection snapping normally widens a
            // marker selection to the whole <...>.
            _tbxYourAddBText.SelectedText = "";
        }

        private void tbnOk_Click(object sender, RoutedEventArgs e)
        {
            // The text is taken as it stands, including any line breaks inserted with Return.
            _addressFormat = _tbxYourAddBText.Text;
            this.DialogResult = true;
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            Win32Helpers.ShowContextHelp(this, 61);
        }
    }

    /// <summary>
    /// Markers are found purely by text. GetFieldAt looks for the nearest prefix before a position
    /// and the next suffix after it, and GetFieldStart and GetFieldStop use a marker's first
    /// occurrence, so identical markers are always resolved to the earliest one.
    /// </summary>
    public class add_TextBox : TextBox
    {
        public const string add_Prefix = "<";
        public const string add_Suffix = ">";

        /// <summary>
        /// True while either Shift key is down, from PreviewKeyDown until PreviewKeyUp.
        /// </summary>
        private bool m_bShiftMode;
        /// <summary>
        /// Caret position recorded when comma or period is pressed with Shift held.
        /// </summary>
        private int m_nCharPos;

        public add_TextBox()
        {
            this.Loaded += new RoutedEventHandler(add_TextBox_Loaded);
            // Multi-line text is allowed, but Return itself is inserted by hand in PreviewKeyDown.
            this.AcceptsReturn = true; 
        }

        void add_TextBox_Loaded(object sender, RoutedEventArgs e)
        {
            // The preview handlers are attached when the control loads rather than in the
            // constructor.
            this.PreviewTextInput += new TextCompositionEventHandler(add_TextBox_PreviewTextInput);
            this.PreviewKeyDown += new KeyEventHandler(add_TextBox_PreviewKeyDown);
            this.PreviewKeyUp += new KeyEventHandler(add_TextBox_PreviewKeyUp);
            this.PreviewMouseLeftButtonUp += new MouseButtonEventHandler(add_TextBox_PreviewMouseLeftButtonUp);
        }

        void add_TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Blocks typing the marker characters, so markers enter the text only through Add or
            // the initial AddressFormat.
            if (e.Text == add_TextBox.add_Prefix || e.Text == add_TextBox.add_Suffix)
            {
                e.Handled = true;
            }
        }


        /// <summary>
        /// Computes a new selection from nSelSt to nSelEd out of the markers around the caret and
        /// writes it back. For most keys it leaves e.Handled false, so the TextBox then applies the
        /// key to that adjusted selection. Several branches therefore stop the caret one position
        /// short of the target and let the default arrow movement finish the jump.
        /// </summary>
        void add_TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            int nSelSt, nSelEd;
            string sFieldStart, sFiledEnd, sFieldAfterLast, sFieldBeforeFirst, sFieldInSelected;
            bool bJustSelectOneFormatedField = false;
            bool bDeleteFormatedField = false;

            nSelSt = this.SelectionStart;
            nSelEd = this.SelectionStart + this.SelectionLength;

            // With Shift held, comma and period skip all adjustment; any '<' or '>' they produce
            // is dropped by PreviewTextInput.
            if (e.Key == Key.OemComma || e.Key == Key.OemPeriod)
            {
                if (m_bShiftMode)
                {
                    m_nCharPos = nSelSt;
                    return;
                }
            }
            
            // Shift on its own leaves the selection untouched.
            if (e.Key == Key.LeftShift || e.Key == Key.RightShift)
            {
                m_bShiftMode = true;
                e.Handled = false;
                return;
            }

            // With a collapsed caret and Back, Left or Right, the markers at caret-1, caret+1 and
            // the caret itself decide where the caret goes.
            if (nSelSt == nSelEd)
            {
                if (e.Key == Key.Back || e.Key == Key.Right || e.Key == Key.Left)
                {
                    sFieldBeforeFirst = this.GetFieldAt(nSelSt - 1);
                    sFieldAfterLast = this.GetFieldAt(nSelSt + 1);
                    sFieldInSelected = this.GetFieldAt(nSelSt);

                    // Example in ab<Name>c with the caret at 8, just after '>': GetFieldAt(7)
                    // gives <Name> while positions 8 and 9 give empty, so the start moves to 2.
                    // The steps below nudge it to 3, and the default Left then lands it at 2,
                    // before the marker.
                    if (e.Key == Key.Left && sFieldBeforeFirst != sFieldAfterLast && String.IsNullOrEmpty(sFieldInSelected) && !String.IsNullOrEmpty(sFieldBeforeFirst))
                    {
                        nSelSt = this.GetFieldStart(sFieldBeforeFirst);
                        nSelEd = nSelSt;
                    }
                    else if (sFieldBeforeFirst != sFieldAfterLast && !String.IsNullOrEmpty(sFieldBeforeFirst) && !String.IsNullOrEmpty(sFieldAfterLast))
                    {
                        if (sFieldAfterLast == sFieldInSelected)
                        {
                            nSelSt++;
                            nSelEd = nSelSt;
                        }
                        else
                        {
                            if (e.Key == Key.Right)
                                nSelSt++;
                            else if (e.Key == Key.Left)
                                nSelSt = this.GetFieldStart(sFieldBeforeFirst);
                            else
                                nSelSt--;
                            if (e.Key == Key.Back)
                                bDeleteFormatedField = true;
                        }
                        nSelEd = nSelSt;
                    }
                    else
                    {
                        if (e.Key == Key.Left && !String.IsNullOrEmpty(sFieldInSelected))
                        {
                            nSelSt = this.GetFieldStart(sFieldAfterLast);
                            nSelSt--;
                            nSelEd = nSelSt;
                        }
                        else if (e.Key == Key.Left)
                        {
                            nSelSt--;
                            nSelEd = nSelSt;
                        }

                        // Example: Backspace with the caret at 8 in ab<Name>c sets the start to 2
                        // and keeps the end at 8, so the key deletes the whole <Name>. The flag
                        // keeps the span from being collapsed later.
                        if (e.Key == Key.Back && !String.IsNullOrEmpty(sFieldBeforeFirst))
                        {
                            nSelSt = this.GetFieldStart(sFieldBeforeFirst);
                            bDeleteFormatedField = true;
                        }
                    }
                }
            }

            // Wherever the start or the end lies inside a marker, it is pushed out to that
            // marker's edge.
            sFieldStart = this.GetFieldAt(nSelSt);
            sFiledEnd = this.GetFieldAt(nSelEd);

            if (!String.IsNullOrEmpty(sFieldStart))
            {
                nSelSt = this.GetFieldStart(sFieldStart);

                //continue select

                if (e.Key == Key.Left)
                {
                    int nOldSelEdLeft = nSelEd;
                    nSelEd = this.GetFieldStop(sFiledEnd);
                    if (nSelEd == nOldSelEdLeft)
                        nSelSt++;

                    nSelEd = nSelSt;
                    sFiledEnd = "";
                }
            }

            if (!String.IsNullOrEmpty(sFiledEnd))
            {
                int nOldSelEd = nSelEd;
                nSelEd = this.GetFieldStop(sFiledEnd);

                // The end was already at the marker's stop, so the caret sits on its right edge;
                // the flag keeps this span from the general collapse below.
                if (nSelEd == nOldSelEd)
                {
                    if (e.Key == Key.Back || e.Key == Key.Right)
                        nSelEd += 1;
                    else if (e.Key != Key.Delete)
                    {
                        nSelSt = nSelEd;
                    }

                    bJustSelectOneFormatedField = true;                        
                }

                //continue select
                if (e.Key == Key.Right)
                {
                    nSelEd--;
                    nSelSt = nSelEd;
                }

            }
            else if (e.Key == Key.Left)
            {
                nSelSt++;
                nSelEd = nSelSt;
            }

            // Typing keys collapse to the start, so text typed inside a marker goes in front of
            // it; with the caret at 4 in ab<Name>c, typing inserts at 2.
            if (e.Key != Key.Left && e.Key != Key.Right && e.Key != Key.Delete && e.Key != Key.Return && !bJustSelectOneFormatedField && !bDeleteFormatedField)
            {
                nSelEd = nSelSt;
            }

            if (e.Key == Key.Return)
            {
                nSelSt = nSelEd;
            }

            // Up jumps to the very start of the text and Down to its end.
            if (e.Key == Key.Up)
            {
                nSelSt = 0;
                nSelEd = nSelSt;
                this.SelectionStart = nSelSt;
                this.SelectionLength = nSelEd - nSelSt;
            }
            
            if (e.Key == Key.Down)
            { 
                sFieldStart = this.Text;
                nSelEd = sFieldStart.Length;
                nSelSt = nSelEd;
                this.SelectionStart = nSelSt;
                this.SelectionLength = nSelEd - nSelSt;
            }
            
            // Up and Down have already set the caret, and Return is written by hand below, so they
            // are excluded here.
            if (e.Key != Key.Up && e.Key != Key.Down && e.Key != Key.Return)
            {
                this.SelectionStart = nSelSt;
                this.SelectionLength = nSelEd - nSelSt;
                e.Handled = false;
            }


            if (e.Key == Key.Return)
            {
                // Replaces the selection with CRLF and puts the caret after it; marking the key
                // handled stops the TextBox from adding a second line break.
                this.SelectedText = "\r\n";
                this.Select(this.SelectionStart + this.SelectionLength, 0);
                e.Handled = true;
            }
        }
        void add_TextBox_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.LeftShift || e.Key == Key.RightShift)
            {
                // Releasing either Shift key ends shift mode.
                m_bShiftMode = false;
                e.Handled = false;
            }
        }

        /// <summary>
        /// After a click or drag, snaps the selection so that it never splits a marker.
        /// </summary>
        void add_TextBox_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            int nSelSt, nSelEd;
            string sFieldInSelected, sFieldAfterLast, sFieldBeforeFirst;

            nSelSt = this.SelectionStart;
            nSelEd = this.SelectionStart + this.SelectionLength;

            string sBuf = this.Text;

            sFieldInSelected = this.GetFieldAt(nSelSt);
            sFieldAfterLast = this.GetFieldAt(nSelEd);

            sFieldBeforeFirst = this.GetFieldAt(nSelEd + 1);
            string sFieldLeftMost = this.GetFieldAt(nSelSt - 1);

            // Example in ab<Name>c: a click at 7, just before '>', finds <Name> at 7 but not at 8,
            // so the whole marker from 2 to 8 is selected.
            if (sFieldBeforeFirst != sFieldAfterLast && !String.IsNullOrEmpty(sFieldAfterLast) && sFieldInSelected == sFieldAfterLast)
            {
                nSelSt = this.GetFieldStart(sFieldInSelected);
                nSelEd = this.GetFieldStop(sFieldInSelected);
            }
            else if (sFieldLeftMost != sFieldInSelected && !String.IsNullOrEmpty(sFieldInSelected) && sFieldInSelected == sFieldAfterLast) 
            {
                nSelEd = nSelSt;
            }
            else
            {
                // Otherwise each end that lies inside a marker is widened to that marker's edge; a
                // click at 4 selects 2 to 8.
                if (!String.IsNullOrEmpty(sFieldInSelected))
                {
                    nSelSt = this.GetFieldStart(sFieldInSelected);
                }

                if (!String.IsNullOrEmpty(sFieldAfterLast))
                {
                    nSelEd = this.GetFieldStop(sFieldAfterLast);
                }
            }

            
            this.SelectionStart = nSelSt;
            this.SelectionLength = nSelEd - nSelSt;
            e.Handled = false;
        }

        /// <summary>
        /// Returns the index of the first occurrence of strTag at or after nPos. It returns -1 when
        /// the buffer is empty, when nPos is outside 0 to Length-1, or when there is no match.
        /// Find("ab&lt;N&gt;", "&lt;", 0) is 2.
        /// </summary>
        public int Find(string strBuffer, string strTag, int nPos)
        {
            int nResult = -1;
            if ( String.IsNullOrEmpty(strBuffer) )
                return -1;

            int nLength = strBuffer.Length;

            if (nPos < 0 || nPos >= nLength)
                return -1;

            for (int i = nPos; i < nLength; i++)
            {
                if (strBuffer.Substring(i).StartsWith(strTag))
                {
                    nResult = i;
                    break;
                }
            }

            return nResult;
        }

        /// <summary>
        /// Returns the whole marker, prefix to suffix, that covers nPos, or an empty string. It
        /// takes the last prefix at or before nPos and the first suffix from nPos-1 onward. It
        /// rejects the span if it holds a second prefix, if its first suffix is not its last
        /// character, or if nPos lies beyond the suffix. In ab&lt;Name&gt;c, positions 2 to 7 give
        /// &lt;Name&gt;, and 8 gives empty.
        /// </summary>
        private string GetFieldAt(int nPos)
        {
            string sBuffer = this.Text;

            string rbResult = "";

            if (nPos < 0 || nPos > sBuffer.Length)
                return rbResult;

            // Position 0 counts only when the text begins with the prefix.
            if (nPos == 0 && Find(sBuffer, add_TextBox.add_Prefix, nPos) != 0)
                return rbResult;

            // find closest field
            int nPosPrefix, nPosSuffix;             
            nPosPrefix = 0;
            int nPosStart = -1;
            // Walks forward through the prefixes, keeping the last one at or before nPos.
            while (nPosPrefix != -1)
            {
                nPosPrefix = Find(sBuffer, add_TextBox.add_Prefix, nPosPrefix);
                if ( nPosPrefix <= nPos && nPosPrefix != -1 )
                {
                    nPosStart = nPosPrefix;
                    nPosPrefix++;
                }
                else
                    nPosPrefix = -1;
            }

            if (nPosStart == -1)
                return rbResult;

            if( nPos >= add_TextBox.add_Prefix.Length )
            {
                nPosSuffix = Find(sBuffer, add_TextBox.add_Suffix, nPos - add_TextBox.add_Prefix.Length);
                if (nPosSuffix == -1 || nPosSuffix <= nPosStart) 
                    return rbResult;
            }
            else if(nPos < add_TextBox.add_Prefix.Length)
            {
                nPosSuffix = Find(sBuffer, add_TextBox.add_Suffix, nPos);
                if (nPosSuffix == -1 || nPosSuffix <= nPosStart) 
                    return rbResult;
            }
            else return rbResult;

            rbResult = sBuffer.Substring(nPosStart, nPosSuffix - nPosStart + add_TextBox.add_Suffix.Length);

            // Rejects spans that run across another marker; in '<a <b>' at position 1 the span '<a
            // <b>' holds a second prefix and is dropped.
            if(Find(rbResult, add_TextBox.add_Prefix, 1) != -1 || Find(rbResult, add_TextBox.add_Suffix, 0) != (rbResult.Length - add_TextBox.add_Suffix.Length) )
                rbResult = "";

            if (nPos > nPosSuffix)
                rbResult = "";

            return rbResult;
        }

        /// <summary>
        /// Gives the index of the first occurrence of strField, or -1.
        /// </summary>
        private int GetFieldStart(string strField)
        {
            string sBuffer = this.Text;
            return Find(sBuffer, strField, 0);
        }

        /// <summary>
        /// Gives the index just past the first occurrence of strField; for &lt;Name&gt; at 2 this
        /// is 8.
        /// </summary>
        private int GetFieldStop(string strField)
        {
            string sBuffer = this.Text;
            return Find(sBuffer, strField, 0) + strField.Length;
        }
    }
}
