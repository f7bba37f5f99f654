using System.Windows;
using System.Windows.Controls;
using Telranix.PrintArtist.UserControls.ElementEditors.Pages;

namespace AlreVio.Toolbar
{
    /// <summary>
    /// Character and frame dialog of a title text: font and size, fit to frame / font width,
    /// spacing and alignment. The pages are bound to the DataContext (the selected TitleText)
    /// and send each change to the active view through their edit commands.
    /// </summary>
    public class CharacterAndFrameControl : Window
    {
        private readonly TabControl _tabs = new TabControl();

        public CharacterAndFrameControl()
        {
            Title = App.StrDict["strCharacterAndFrame"];
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            Button btnClose = new Button { Content = App.StrDict["strClose"], IsCancel = true, IsDefault = true, MinWidth = 75, Margin = new Thickness(0, 8, 0, 0), HorizontalAlignment = HorizontalAlignment.Right };
            StackPanel root = new StackPanel { Margin = new Thickness(12) };
            root.Children.Add(_tabs);
            root.Children.Add(btnClose);
            Content = root;
        }

        /// <summary>
        /// True for a title text: the character pages (font, size and frame, spacing and
        /// alignment) are shown.
        /// </summary>
        public bool IsForTitleText
        {
            get { return _isForTitleText; }
            set
            {
                _isForTitleText = value;
                _tabs.Items.Clear();
                if (value)
                {
                    _tabs.Items.Add(new TabItem { Header = App.StrDict["strCharacter"], Content = new FontFormattingPage() });
                    _tabs.Items.Add(new TabItem { Header = App.StrDict["strFrame"], Content = new SizePage() });
                    _tabs.Items.Add(new TabItem { Header = App.StrDict["strSpacingAlignment"], Content = new SpacingAlignmentPage() });
                    _tabs.SelectedIndex = 0;
                }
            }
        }
        private bool _isForTitleText;
    }
}
