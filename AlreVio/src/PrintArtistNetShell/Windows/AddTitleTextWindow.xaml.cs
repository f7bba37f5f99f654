/*
 * Modal dialog for entering title text in a given font. It binds to itself when loaded, and OK or
 * Cancel set DialogResult to close it. It can also hand an address-book field format straight to
 * the active view's insert controller, or splice special characters into the text at the caret.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace PrintArtistNetShell.Windows
{
	/// <summary>
	/// Interaction logic for TitleTextWindow.xaml
	/// </summary>
	public partial class TitleTextWindow : Window
	{
		public TitleTextWindow(string titleText, string font)
		{
			InitializeComponent();
			TitleText = titleText;
			TextFont = new FontFamily(font);
			this.Loaded += new RoutedEventHandler(TitleTextWindow_Loaded);
		}

		void TitleTextWindow_Loaded(object sender, RoutedEventArgs e)
		{
			// Bindings resolve against this window's own TitleText and TextFont properties.
			this.DataContext = this;
			_btnABFields.Visibility = (this.ABFieldsVisible) ? Visibility.Visible : Visibility.Collapsed;
			_btnSpecialCharacter.Visibility = Visibility.Visible;
			textBox1.Focus();
		}

		public string TitleText { get; set; }
		public FontFamily TextFont { get; set; }
		public bool ABFieldsVisible { get; set; }

		void OnOK(object sender, RoutedEventArgs e)
		{
			this.DialogResult = true;
		}

		void OnCancel(object sender, RoutedEventArgs e)
		{
			this.DialogResult = false;
		}

		private void OnABFields(object sender, RoutedEventArgs e)
		{
			// Owned by the application's main window rather than this dialog.
			AlreVio.Windows.AddressBookFieldsWindow wnd = new AlreVio.Windows.AddressBookFieldsWindow();
			wnd.Owner = MonetFramework.MonetApplication.Me.MainWindow;

			wnd.AddressFormat = "";
			bool? result = wnd.ShowDialog();
			if (result.HasValue && result.Value)
			{
				MonetFramework.MonetApplication.Me.ActiveView.InsertController.DoInsertTitleText(wnd.AddressFormat, this.TextFont.Source, false, 26, false);
			}

			// This dialog closes with false even after an insert, since the insert has already
			// happened directly on the view.
			this.DialogResult = false;
		}

		private void OnInsertSpecialCharacter(object sender, RoutedEventArgs e)
		{
			SpecialCharsWindow wnd = new SpecialCharsWindow();
			wnd.Owner = this;
			wnd.CharsFont = this.TextFont;
			// The handler is attached only for the duration of the modal call and is detached
			// afterwards.
			wnd.InsertButtonClicked += new EventHandler(OnInsertSpecialChars);
			wnd.ShowDialog();
			wnd.InsertButtonClicked -= OnInsertSpecialChars;

			this.textBox1.Focus();
		}

		private void OnInsertSpecialChars(object sender, EventArgs e)
		{
			string sChar = ((SpecialCharsWindow)sender).SelectedChar;
			// With TitleText "Hello", caret 2 and "é", the text becomes "Heéllo" and the caret
			// moves to 3.
			int newOffset = this.textBox1.SelectionStart + sChar.Length;
			sChar = this.TitleText.Insert(this.textBox1.SelectionStart, sChar);
			// DataContext is cleared and reset so the bindings re-read TitleText, which is a plain
			// auto-property.
			this.DataContext = null;
			this.TitleText = sChar;
			this.DataContext = this;
			this.textBox1.SelectionStart = newOffset;
		}

		private void Window_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
		}

		private void Window_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
		}		
	}

}
