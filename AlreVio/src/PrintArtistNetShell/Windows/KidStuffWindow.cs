using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using AlreVio;

namespace PrintArtistNetShell.Windows
{
    /// <summary>
    /// Kid stuff: switches the kid stuff content on or off and each project category of the
    /// home page on or off (a category that is off cannot be browsed). Guarded by the kid lock
    /// password; the choices are stored only on OK.
    /// </summary>
    public class KidStuffWindow : Window
    {
        private readonly CheckBox _chkKidStuff = new CheckBox { Margin = new Thickness(0, 0, 0, 8) };
        private readonly Dictionary<string, CheckBox> _categoryBoxes = new Dictionary<string, CheckBox>();

        /// <summary>
        /// Whether the category (name or path) may be browsed.
        /// </summary>
        public static bool IsContentStateOn(string categoryNameOrPath)
        {
            return KidLockSettings.Current.IsCategoryOn(categoryNameOrPath);
        }

        public static bool IsKidStuffStateOn
        {
            get { return KidLockSettings.Current.KidStuffOn; }
        }

        public KidStuffWindow()
        {
            Title = App.StrDict["strKidStuff"];
            Width = 360;
            SizeToContent = SizeToContent.Height;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            StackPanel root = new StackPanel { Margin = new Thickness(12) };
            _chkKidStuff.Content = App.StrDict["strKidStuffOn"];
            _chkKidStuff.IsChecked = KidLockSettings.Current.KidStuffOn;
            root.Children.Add(_chkKidStuff);
            root.Children.Add(new Label { Content = App.StrDict["strContentOnOff"] });

            string[] categories = { SubContentRoot.Birthday, SubContentRoot.Holiday, SubContentRoot.SpecialDay, SubContentRoot.DayByDay, SubContentRoot.OtherProject };
            foreach (string category in categories)
            {
                CheckBox box = new CheckBox { Content = category, IsChecked = KidLockSettings.Current.IsCategoryOn(category), Margin = new Thickness(8, 2, 0, 2) };
                _categoryBoxes[category] = box;
                root.Children.Add(box);
            }

            Button btnOk = new Button { Content = App.StrDict["strOK"], IsDefault = true, MinWidth = 75, Margin = new Thickness(0, 8, 8, 0) };
            btnOk.Click += btnOk_Click;
            Button btnCancel = new Button { Content = App.StrDict["strCancel"], IsCancel = true, MinWidth = 75, Margin = new Thickness(0, 8, 0, 0) };
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(btnOk);
            buttons.Children.Add(btnCancel);
            root.Children.Add(buttons);
            Content = root;

            Loaded += KidStuffWindow_Loaded;
        }

        void KidStuffWindow_Loaded(object sender, RoutedEventArgs e)
        {
            if (!KidLockWindow.CheckPassword(this))
            {
                DialogResult = false;
            }
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            KidLockSettings settings = KidLockSettings.Current;
            settings.KidStuffOn = _chkKidStuff.IsChecked == true;
            foreach (KeyValuePair<string, CheckBox> pair in _categoryBoxes)
            {
                settings.SetCategoryOn(pair.Key, pair.Value.IsChecked == true);
            }
            settings.Save();
            DialogResult = true;
        }
    }
}
