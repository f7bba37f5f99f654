using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PrintArtistNetShell.Windows
{
    /// <summary>
    /// Special character picker: the characters of the font are shown in a grid; Insert raises
    /// InsertButtonClicked with SelectedChar set, and the window stays open for more inserts
    /// until it is closed.
    /// </summary>
    public class SpecialCharsWindow : Window
    {
        private readonly ListBox _lstChars = new ListBox { Width = 420, Height = 260 };

        public event EventHandler InsertButtonClicked;

        public SpecialCharsWindow()
        {
            Title = AlreVio.App.StrDict["strSpecialCharacter"];
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            // The printable characters of Latin-1 and the common typographic symbols.
            for (int code = 0x21; code <= 0xFF; code++)
            {
                if (code < 0x7F || code > 0xA0)
                {
                    _lstChars.Items.Add(((char)code).ToString());
                }
            }
            foreach (char c in "\u2013\u2014\u2018\u2019\u201C\u201D\u2020\u2021\u2022\u2026\u2030\u20AC\u2122\u2190\u2191\u2192\u2193\u2660\u2663\u2665\u2666\u263A\u266A\u266B")
            {
                _lstChars.Items.Add(c.ToString());
            }

            FrameworkElementFactory panel = new FrameworkElementFactory(typeof(WrapPanel));
            _lstChars.ItemsPanel = new ItemsPanelTemplate(panel);
            ScrollViewer.SetHorizontalScrollBarVisibility(_lstChars, System.Windows.Controls.ScrollBarVisibility.Disabled);
            _lstChars.FontSize = 20;
            _lstChars.MouseDoubleClick += delegate { OnInsert(); };

            Button btnInsert = new Button { Content = AlreVio.App.StrDict["strInsert"], IsDefault = true, MinWidth = 75, Margin = new Thickness(0, 8, 8, 0) };
            btnInsert.Click += delegate { OnInsert(); };
            Button btnClose = new Button { Content = AlreVio.App.StrDict["strClose"], IsCancel = true, MinWidth = 75, Margin = new Thickness(0, 8, 0, 0) };

            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(btnInsert);
            buttons.Children.Add(btnClose);

            StackPanel root = new StackPanel { Margin = new Thickness(12) };
            root.Children.Add(_lstChars);
            root.Children.Add(buttons);
            Content = root;
        }

        /// <summary>
        /// The font the characters are shown in.
        /// </summary>
        public FontFamily CharsFont
        {
            get { return _lstChars.FontFamily; }
            set { _lstChars.FontFamily = value; }
        }

        /// <summary>
        /// The character last inserted (or selected), as a string.
        /// </summary>
        public string SelectedChar
        {
            get { return _lstChars.SelectedItem as string; }
        }

        private void OnInsert()
        {
            if (SelectedChar != null && InsertButtonClicked != null)
            {
                InsertButtonClicked(this, EventArgs.Empty);
            }
        }
    }
}
