/*
 * A dialog that implements ISpellCheckUI so that a MonetData spell-check engine can drive it. The
 * engine reads and writes the dialog's controls through the wrapper objects returned by the
 * interface properties. It also supplies EventHandler delegates, which the constructor's control
 * event subscriptions forward to. ShowUI blocks in ShowDialog until EndUI or the close button
 * closes the window. Each forward passes a null sender and null args, so the engine's handlers get
 * no event details and must read state through the wrappers.
 */
using MonetData.SpellCheck;
using AlreVio;
using System;
using System.Windows;
using System.Windows.Input;

namespace PrintArtistNetShell.SpellCheck
{
    /// <summary>
    /// Interaction logic for SpellCheckWindow.xaml
    /// </summary>
    public partial class SpellCheckWindow : Window, ISpellCheckUI
    {
        /// <summary>
        /// These fields cache wrappers that are created on first access, one per control, so
        /// repeated property reads return the same wrapper instance.
        /// </summary>
        private SpellCheckRichEdit _RichTextProxy;
        private SpellCheckEdit _TextContent;
        private SpellCheckListBox _AlternativesList;
        private SpellCheckEdit _TextNotFound;
        private SpellCheckEdit _TextReplace;
        private SpellCheckButton _AddToDictionaryButton;
        private SpellCheckCheckBox _IgnoreNumbersCheckBox;

        public SpellCheckWindow()
        {
            InitializeComponent();

            // Subscriptions are made after InitializeComponent because the named controls exist
            // only from that point.
            _buttonAddToDictionary.Click += new RoutedEventHandler(_buttonAddToDictionary_Click);
            _buttonIgnore.Click += new RoutedEventHandler(_buttonIgnore_Click);
            _buttonIgnoreAll.Click += new RoutedEventHandler(_buttonIgnoreAll_Click);
            _buttonReplace.Click += new RoutedEventHandler(_buttonReplace_Click);
            _buttonReplaceAll.Click += new RoutedEventHandler(_buttonReplaceAll_Click);
            _checkBoxIgnoreNumbers.Click += new RoutedEventHandler(_checkBoxIgnoreNumbers_Click);
            _listBoxAlternatives.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(_listBoxAlternatives_SelectionChanged);
            _listBoxAlternatives.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(_listBoxAlternatives_MouseDoubleClick);
            _buttonClose.Click += new RoutedEventHandler(_buttonClose_Click);
        }

        private void _buttonClose_Click(object sender, RoutedEventArgs e)
        {
            // Set before Close so that the caller sees a user cancel once ShowDialog returns, as
            // distinct from an EndUI close.
            IsUserBreak = true;
            this.Close();
        }

        private void _listBoxAlternatives_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Point point = e.GetPosition(this);
            // The engine's double-click handler is forwarded only when the event carries an
            // original source.
            if (e.OriginalSource != null)
            {
                DoubleClickAlternativesListHandler(null, null);
            }
        }

        /// <summary>
        /// WPF raises SelectionChanged for programmatic selection changes too, so the engine's
        /// handler also runs when the list is filled or reselected in code.
        /// </summary>
        private void _listBoxAlternatives_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            SelectAlternativeHandler(null, null);
        }

        private void _checkBoxIgnoreNumbers_Click(object sender, RoutedEventArgs e)
        {
            //	Ignore numbers..
            ClickIgnoreNumbersHandler(null, null);
        }

        private void _buttonReplaceAll_Click(object sender, RoutedEventArgs e)
        {
            // Replace all
            ClickReplaceAllHandler(null, null);
        }

        private void _buttonReplace_Click(object sender, RoutedEventArgs e)
        {
            // Replace
            ClickReplaceHandler(null, null);
        }

        private void _buttonIgnoreAll_Click(object sender, RoutedEventArgs e)
        {
            // Ignore All
            ClickIgnoreAllHandler(null, null);
        }

        private void _buttonAddToDictionary_Click(object sender, RoutedEventArgs e)
        {
            // Add To Dictionary
            ClickAddToDictionaryHandler(null, null);
        }

        private void _buttonIgnore_Click(object sender, RoutedEventArgs e)
        {
            // Ignore
            ClickIgnoreHandler(null, null);
        }

        private void OnHelp(object sender, RoutedEventArgs e)
        {
            // Opens context help for the spell-check dialog through Win32Helpers.
            Win32Helpers.ShowContextHelp(this, Win32Helpers.HELP_CONTEXT.DLG_SPELL);
        }

        #region ISpellCheckUI Members

        public MonetData.SpellCheck.ISpellCheckRichEdit RichTextProxy
        {
            get 
            {
                if (_RichTextProxy == null)
                {
                    // The wrapper is bound to _richTextBoxProxy on first use.
                    _RichTextProxy = new SpellCheckRichEdit(this._richTextBoxProxy);
                }
                return _RichTextProxy; 
            }
        }

        public MonetData.SpellCheck.ISpellCheckEdit TextContent
        {
            get
            {
                if (_TextContent == null)
                {
                    _TextContent = new SpellCheckEdit(this._textBoxContent);
                }
                return _TextContent; 
            }
        }

        public MonetData.SpellCheck.ISpellCheckListBox AlternativesList
        {
            get
            {
                if (_AlternativesList == null)
                {
                    _AlternativesList = new SpellCheckListBox(this._listBoxAlternatives);
                }
                return _AlternativesList; 
            }
        }

        public MonetData.SpellCheck.ISpellCheckEdit TextNotFound
        {
            get
            {
                if (_TextNotFound == null)
                {
                    _TextNotFound = new SpellCheckEdit(this._textBoxNotFound);
                }
                return _TextNotFound; 
            }
        }


        public MonetData.SpellCheck.ISpellCheckEdit TextReplace
        {
            get
            {
                if (_TextReplace == null)
                {
                    _TextReplace = new SpellCheckEdit(this._textBoxReplaceWith);
                }
                return _TextReplace; 
            }
        }

        public MonetData.SpellCheck.ISpellCheckButton AddToDictionaryButton
        {
            get
            {
                if (_AddToDictionaryButton == null)
                {
                    _AddToDictionaryButton = new SpellCheckButton(this._buttonAddToDictionary);
                }
                return _AddToDictionaryButton; 
            }
        }

        public MonetData.SpellCheck.ISpellCheckCheckBox IgnoreNumbersCheckBox
        {
            get
            {
                if (_IgnoreNumbersCheckBox == null)
                {
                    _IgnoreNumbersCheckBox = new SpellCheckCheckBox(this._checkBoxIgnoreNumbers);
                }
                return _IgnoreNumbersCheckBox; 
            }
        }

        /// <summary>
        /// ShowDialog runs a modal loop, so this call returns only after the window closes.
        /// </summary>
        public void ShowUI()
        {
            this.ShowDialog();
        }

        /// <summary>
        /// Closing through EndUI leaves IsUserBreak unchanged, so it stays false unless the close
        /// button ran first.
        /// </summary>
        public void EndUI()
        {
            this.Close();
        }

        /// <summary>
        /// Set to true only by the close button handler.
        /// </summary>
        public bool IsUserBreak { get; set; }

        /// <summary>
        /// The click handlers invoke these delegates directly, so the engine must assign all eight
        /// before ShowUI. An unassigned one is null, and invoking it throws.
        /// </summary>
        public System.EventHandler ClickAddToDictionaryHandler { get; set; }

        public System.EventHandler ClickIgnoreHandler { get; set; }

        public System.EventHandler ClickIgnoreAllHandler { get; set; }

        public System.EventHandler ClickReplaceHandler { get; set; }

        public System.EventHandler ClickReplaceAllHandler { get; set; }

        public System.EventHandler ClickIgnoreNumbersHandler { get; set; }

        public System.EventHandler SelectAlternativeHandler { get; set; }

        public System.EventHandler DoubleClickAlternativesListHandler { get; set; }

        #endregion

    }
}
