// Stand-in for MaterialSkin.2's controls (MaterialSkin.Controls), which no package registry serves: the members
// ElvoTia uses, each over the matching WinForms control, coloured from the MaterialSkinManager's scheme.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MaterialSkin.Controls
{
    public class MaterialForm : Form
    {
        [Browsable(false)]
        public MaterialSkinManager SkinManager => MaterialSkinManager.Instance;
    }

    public class MaterialButton : Button
    {
        public enum MaterialButtonType { Text, Outlined, Contained }
        public enum MaterialButtonDensity { Default, Dense }

        public MaterialButton()
        {
            AutoSize = true;
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
        }

        public int Depth { get; set; }
        public MaterialSkinManager SkinManager => MaterialSkinManager.Instance;
        public MouseState MouseState { get; set; }
        public MaterialButtonDensity Density { get; set; }
        public MaterialButtonType Type { get; set; } = MaterialButtonType.Contained;
        public bool HighEmphasis { get; set; } = true;
        public bool UseAccentColor { get; set; }
        public Color NoAccentTextColor { get; set; }
        public Image Icon { get => Image; set => Image = value; }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Contained buttons take the scheme's colour unless the form painted them itself.
            if (Type == MaterialButtonType.Contained && BackColor == SystemColors.Control)
            {
                BackColor = UseAccentColor ? SkinManager.ColorScheme.AccentColor : SkinManager.ColorScheme.PrimaryColor;
                ForeColor = SkinManager.ColorScheme.TextColor;
            }
            Font = SkinManager.getFontByType(MaterialSkinManager.fontType.Button);
        }
    }

    public class MaterialCard : Panel
    {
        public int Depth { get; set; }
        public MaterialSkinManager SkinManager => MaterialSkinManager.Instance;
        public MouseState MouseState { get; set; }
    }

    public class MaterialLabel : Label
    {
        private MaterialSkinManager.fontType _fontType = MaterialSkinManager.fontType.Body1;

        public int Depth { get; set; }
        public MaterialSkinManager SkinManager => MaterialSkinManager.Instance;
        public MouseState MouseState { get; set; }

        public MaterialSkinManager.fontType FontType
        {
            get => _fontType;
            set { _fontType = value; Font = SkinManager.getFontByType(value); }
        }

        /// <summary>
        /// Measures the text on the label's own graphics, as the library does; like there (on
        /// Windows a window's parents get their windows first), laying out an auto-sized label
        /// creates its window handle and those of the controls it sits in. Mono leaves the parents
        /// without one, so they are created here from the top down.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            if (!AutoSize) return base.GetPreferredSize(proposedSize);
            var chain = new List<Control>();
            for (Control control = this; control != null; control = control.Parent) chain.Add(control);
            for (int i = chain.Count - 1; i > 0; i--) _ = chain[i].Handle;
            using (var graphics = CreateGraphics())
            {
                var size = graphics.MeasureString(Text, Font);
                return new Size((int)Math.Ceiling(size.Width) + Padding.Horizontal, (int)Math.Ceiling(size.Height) + Padding.Vertical);
            }
        }
    }

    public class MaterialCheckbox : CheckBox
    {
        public int Depth { get; set; }
        public MaterialSkinManager SkinManager => MaterialSkinManager.Instance;
        public MouseState MouseState { get; set; }
        public Point MouseLocation { get; set; }
        public bool Ripple { get; set; }

        public bool ReadOnly
        {
            get => AutoCheck == false;
            set => AutoCheck = !value;
        }
    }

    public class MaterialCheckedListBox : Panel
    {
        public MaterialCheckedListBox()
        {
            Items = new ItemsList(this);
        }

        public int Depth { get; set; }
        public MaterialSkinManager SkinManager => MaterialSkinManager.Instance;
        public MouseState MouseState { get; set; }
        public ItemsList Items { get; set; }
        public bool Striped { get; set; }
        public Color StripeDarkColor { get; set; }

        /// <summary>The check boxes of the list; adding or removing one adds or removes its control.</summary>
        public class ItemsList : List<MaterialCheckbox>
        {
            private readonly Panel _parent;

            public ItemsList(Panel parent) { _parent = parent; }

            public void Add(string text) => Add(text, false);

            public void Add(string text, bool defaultValue)
            {
                var checkbox = new MaterialCheckbox { Text = text, Checked = defaultValue, AutoSize = true };
                Add(checkbox);
            }

            public new void Add(MaterialCheckbox value)
            {
                base.Add(value);
                value.Dock = DockStyle.Top;
                _parent.Controls.Add(value);
                value.BringToFront();
            }

            public new bool Remove(MaterialCheckbox value)
            {
                _parent.Controls.Remove(value);
                return base.Remove(value);
            }
        }
    }

    public class MaterialComboBox : ComboBox
    {
        public MaterialComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public int Depth { get; set; }
        public MaterialSkinManager SkinManager => MaterialSkinManager.Instance;
        public MouseState MouseState { get; set; }
        public string Hint { get; set; } = "";
        public bool AutoResize { get; set; }
        public int StartIndex { get; set; }

        /// <summary>The library draws its combo boxes itself (the forms set an owner-draw mode): each item as its text.</summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), Font, e.Bounds, (e.State & DrawItemState.Selected) != 0 ? SystemColors.HighlightText : ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    /// <summary>The text box inside MaterialTextBox2 and MaterialMultiLineTextBox2; handlers receive it as sender.</summary>
    [ToolboxItem(false)]
    public class BaseTextBox : TextBox
    {
    }

    /// <summary>A text box with a hint line above it; the input is a BaseTextBox whose events it forwards.</summary>
    public class MaterialTextBox2 : Control
    {
        protected readonly BaseTextBox baseTextBox = new BaseTextBox();
        private readonly Label hintLabel = new Label();
        private string _hint = "";
        private string _prefixSuffixText;

        public MaterialTextBox2()
        {
            hintLabel.Dock = DockStyle.Top;
            hintLabel.Height = 16;
            hintLabel.Font = new Font(SystemFonts.DefaultFont.FontFamily, 9f, FontStyle.Regular, GraphicsUnit.Pixel);
            hintLabel.ForeColor = Color.FromArgb(138, 0, 0, 0);
            baseTextBox.Dock = DockStyle.Fill;
            baseTextBox.BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(baseTextBox);
            Controls.Add(hintLabel);
            baseTextBox.TextChanged += (s, e) => OnTextChanged(e);
            Size = new Size(250, 48);
        }

        public int Depth { get; set; }
        public MaterialSkinManager SkinManager => MaterialSkinManager.Instance;
        public MouseState MouseState { get; set; }
        public bool AnimateReadOnly { get; set; }
        public Image LeadingIcon { get; set; }
        public Image TrailingIcon { get; set; }

        public string Hint
        {
            get => _hint;
            set { _hint = value ?? ""; hintLabel.Text = _hint; }
        }

        public string PrefixSuffixText
        {
            get => _prefixSuffixText;
            set => _prefixSuffixText = value;
        }

        public override string Text
        {
            get => baseTextBox.Text;
            set => baseTextBox.Text = value;
        }

        public bool ReadOnly { get => baseTextBox.ReadOnly; set => baseTextBox.ReadOnly = value; }
        public int MaxLength { get => baseTextBox.MaxLength; set => baseTextBox.MaxLength = value; }
        public char PasswordChar { get => baseTextBox.PasswordChar; set => baseTextBox.PasswordChar = value; }
        public bool UseSystemPasswordChar { get => baseTextBox.UseSystemPasswordChar; set => baseTextBox.UseSystemPasswordChar = value; }
        public bool HideSelection { get => baseTextBox.HideSelection; set => baseTextBox.HideSelection = value; }
        public CharacterCasing CharacterCasing { get => baseTextBox.CharacterCasing; set => baseTextBox.CharacterCasing = value; }
        public string SelectedText { get => baseTextBox.SelectedText; set => baseTextBox.SelectedText = value; }
        public int SelectionLength { get => baseTextBox.SelectionLength; set => baseTextBox.SelectionLength = value; }
        public int SelectionStart { get => baseTextBox.SelectionStart; set => baseTextBox.SelectionStart = value; }
        public bool ShortcutsEnabled { get => baseTextBox.ShortcutsEnabled; set => baseTextBox.ShortcutsEnabled = value; }
        public HorizontalAlignment TextAlign { get => baseTextBox.TextAlign; set => baseTextBox.TextAlign = value; }
        public ScrollBars ScrollBars { get => baseTextBox.ScrollBars; set => baseTextBox.ScrollBars = value; }

        public new bool Focus() => baseTextBox.Focus();

        public new event EventHandler Leave { add => baseTextBox.Leave += value; remove => baseTextBox.Leave -= value; }
        public new event CancelEventHandler Validating { add => baseTextBox.Validating += value; remove => baseTextBox.Validating -= value; }
        public new event EventHandler Validated { add => baseTextBox.Validated += value; remove => baseTextBox.Validated -= value; }
    }

    public class MaterialMultiLineTextBox2 : MaterialTextBox2
    {
        public MaterialMultiLineTextBox2()
        {
            baseTextBox.Multiline = true;
            baseTextBox.ScrollBars = ScrollBars.Vertical;
        }
    }

    /// <summary>The older single-box text field.</summary>
    public class MaterialTextBox : TextBox
    {
        public int Depth { get; set; }
        public MaterialSkinManager SkinManager => MaterialSkinManager.Instance;
        public MouseState MouseState { get; set; }
        public bool AnimateReadOnly { get; set; }
        public string Hint { get; set; } = "";
        public Image LeadingIcon { get; set; }
        public Image TrailingIcon { get; set; }
    }

    public class MaterialSlider : TrackBar
    {
        public MaterialSlider()
        {
            Minimum = 0;
            Maximum = 100;
            Value = 50;
            TickStyle = TickStyle.None;
        }

        public int Depth { get; set; }
        public MaterialSkinManager SkinManager => MaterialSkinManager.Instance;
        public MouseState MouseState { get; set; }
        public bool ShowText { get; set; }
    }

    public class MaterialTabControl : TabControl
    {
        public int Depth { get; set; }
        public MaterialSkinManager SkinManager => MaterialSkinManager.Instance;
        public MouseState MouseState { get; set; }
    }

    /// <summary>A strip of tab names for a MaterialTabControl; clicking a name selects its page.</summary>
    public class MaterialTabSelector : Control
    {
        public enum CustomCharacterCasing { Normal, AllCaps, LowerCase, ProperCase }

        private MaterialTabControl _baseTabControl;

        public MaterialTabSelector()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            Height = 48;
        }

        public int Depth { get; set; }
        public MaterialSkinManager SkinManager => MaterialSkinManager.Instance;
        public MouseState MouseState { get; set; }
        public CustomCharacterCasing CharacterCasing { get; set; } = CustomCharacterCasing.AllCaps;

        public MaterialTabControl BaseTabControl
        {
            get => _baseTabControl;
            set
            {
                _baseTabControl = value;
                if (_baseTabControl == null) return;
                _baseTabControl.Selected += (s, e) => Invalidate();
                _baseTabControl.ControlAdded += (s, e) => Invalidate();
                _baseTabControl.ControlRemoved += (s, e) => Invalidate();
            }
        }

        private string Caption(string text)
        {
            switch (CharacterCasing)
            {
                case CustomCharacterCasing.AllCaps: return text.ToUpper();
                case CustomCharacterCasing.LowerCase: return text.ToLower();
                default: return text;
            }
        }

        private Rectangle TabRect(int index, int count) => new Rectangle(index * Width / count, 0, Width / count, Height);

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            g.Clear(SkinManager.ColorScheme.PrimaryColor);
            if (_baseTabControl == null || _baseTabControl.TabCount == 0) return;
            int count = _baseTabControl.TabCount;
            using (var brush = new SolidBrush(SkinManager.ColorScheme.TextColor))
            using (var accent = new SolidBrush(SkinManager.ColorScheme.AccentColor))
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                for (int i = 0; i < count; i++)
                {
                    var rect = TabRect(i, count);
                    g.DrawString(Caption(_baseTabControl.TabPages[i].Text), Font, brush, rect, format);
                    if (i == _baseTabControl.SelectedIndex) g.FillRectangle(accent, rect.X, rect.Bottom - 2, rect.Width, 2);
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (_baseTabControl == null) return;
            for (int i = 0; i < _baseTabControl.TabCount; i++)
            {
                if (TabRect(i, _baseTabControl.TabCount).Contains(e.Location)) _baseTabControl.SelectedIndex = i;
            }
            Invalidate();
        }
    }
}
