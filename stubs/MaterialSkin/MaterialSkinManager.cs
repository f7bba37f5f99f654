// Stand-in for MaterialSkin.2 (MaterialSkin.MaterialSkinManager, ColorScheme and the colour enums): the theme
// manager of the Material Design control library, which no package registry serves. It keeps one colour scheme and
// the Material type scale (Roboto, falling back to the system font) for the forms it manages.
using System.Collections.Generic;
using System.Drawing;
using MaterialSkin.Controls;

namespace MaterialSkin
{
    public enum MouseState { HOVER, DOWN, OUT }

    public enum TextShade { WHITE = 0xFFFFFF, BLACK = 0x212121 }

    public enum Primary
    {
        Red900 = 0xB71C1C,
        LightGreen500 = 0x8BC34A,
        LightGreen800 = 0x558B2F,
        LightGreen900 = 0x33691E,
    }

    public enum Accent { LightGreenA700 = 0x64DD17 }

    public class ColorScheme
    {
        public readonly Color PrimaryColor, DarkPrimaryColor, LightPrimaryColor, AccentColor, TextColor;

        public ColorScheme(Primary primary, Primary darkPrimary, Primary lightPrimary, Accent accent, TextShade textShade)
        {
            PrimaryColor = FromRgb((int)primary);
            DarkPrimaryColor = FromRgb((int)darkPrimary);
            LightPrimaryColor = FromRgb((int)lightPrimary);
            AccentColor = FromRgb((int)accent);
            TextColor = FromRgb((int)textShade);
        }

        private static Color FromRgb(int rgb) => Color.FromArgb(255, (rgb >> 16) & 0xFF, (rgb >> 8) & 0xFF, rgb & 0xFF);
    }

    public class MaterialSkinManager
    {
        public enum Themes : byte { LIGHT, DARK }

        public enum fontType { H1, H2, H3, H4, H5, H6, Subtitle1, Subtitle2, Body1, Body2, Button, Caption, Overline }

        private static MaterialSkinManager _instance;
        public static MaterialSkinManager Instance => _instance ??= new MaterialSkinManager();

        private readonly List<MaterialForm> _forms = new List<MaterialForm>();
        private Themes _theme = Themes.LIGHT;
        private ColorScheme _colorScheme = new ColorScheme(Primary.LightGreen800, Primary.LightGreen900, Primary.LightGreen500, Accent.LightGreenA700, TextShade.WHITE);

        public Themes Theme
        {
            get => _theme;
            set { _theme = value; UpdateBackgrounds(); }
        }

        public ColorScheme ColorScheme
        {
            get => _colorScheme;
            set { _colorScheme = value; UpdateBackgrounds(); }
        }

        private Color BackgroundColor => _theme == Themes.LIGHT ? Color.FromArgb(255, 255, 255) : Color.FromArgb(50, 50, 50);

        public void AddFormToManage(MaterialForm materialForm)
        {
            _forms.Add(materialForm);
            UpdateBackgrounds();
        }

        public Font getFontByType(fontType type)
        {
            switch (type)
            {
                case fontType.H1: return Roboto(96f, FontStyle.Regular);
                case fontType.H2: return Roboto(60f, FontStyle.Regular);
                case fontType.H3: return Roboto(48f, FontStyle.Regular);
                case fontType.H4: return Roboto(34f, FontStyle.Regular);
                case fontType.H5: return Roboto(24f, FontStyle.Bold);
                case fontType.H6: return Roboto(20f, FontStyle.Bold);
                case fontType.Subtitle1: return Roboto(16f, FontStyle.Regular);
                case fontType.Subtitle2: return Roboto(14f, FontStyle.Bold);
                case fontType.Button: return Roboto(14f, FontStyle.Bold);
                case fontType.Caption: return Roboto(12f, FontStyle.Regular);
                case fontType.Overline: return Roboto(10f, FontStyle.Regular);
                default: return Roboto(14f, FontStyle.Regular);
            }
        }

        private static Font Roboto(float pixels, FontStyle style) => new Font("Roboto", pixels, style, GraphicsUnit.Pixel);

        private void UpdateBackgrounds()
        {
            foreach (var form in _forms)
            {
                form.BackColor = BackgroundColor;
                form.Invalidate(true);
            }
        }
    }
}
