/*
 * Draws a button as one stretched Image whose source is switched among four image properties by
 * state: toggled, hovered, disabled or normal. The Image is built in OnInitialized. After that,
 * the IsToggled callback, the IsEnabledChanged handler and the mouse overrides each set its
 * source. A click only turns IsToggled on, so turning it off is left to whatever code sets the
 * property. Mouse enter and leave swap images only while the button is not toggled, so a toggled
 * button keeps its toggled image under the pointer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Telranix.PhotoEffectUILib.Base
{
    public class ToggleImageButton : System.Windows.Controls.Primitives.ButtonBase
    {
        /// <summary>
        /// Created in OnInitialized and set as Content; it is null before that, which
        /// OnToggledChanged checks for.
        /// </summary>
        protected System.Windows.Controls.Image _image;

        #region DependencyProperty
        /// <summary>
        /// The image properties are registered without change callbacks, so assigning a new image
        /// does not by itself refresh _image.
        /// </summary>
        public static readonly DependencyProperty NormalImageProperty =
           DependencyProperty.Register("NormalImage", typeof(ImageSource), typeof(ToggleImageButton),
           new PropertyMetadata(null));

        public static readonly DependencyProperty HoverImageProperty =
         DependencyProperty.Register("HoverImage", typeof(ImageSource), typeof(ToggleImageButton),
         new PropertyMetadata(null));

        public static readonly DependencyProperty ToggledImageProperty =
         DependencyProperty.Register("ToggledImage", typeof(ImageSource), typeof(ToggleImageButton),
         new PropertyMetadata(null));

        public static readonly DependencyProperty DisabledImageProperty =
     DependencyProperty.Register("DisabledImage", typeof(ImageSource), typeof(ToggleImageButton),
     new PropertyMetadata(null));

        /// <summary>
        /// The only property with a callback; any change, whether from code, a binding or the click
        /// below, updates the shown image.
        /// </summary>
        public static readonly DependencyProperty IsToggledProperty =
      DependencyProperty.Register("IsToggled", typeof(bool), typeof(ToggleImageButton),
      new FrameworkPropertyMetadata(false, OnIsToggledChanged));
        #endregion DependencyProperty

        #region Properties
        public ImageSource NormalImage
        {
            get { return (ImageSource)GetValue(NormalImageProperty); }
            set { SetValue(NormalImageProperty, value); }
        }

        public ImageSource HoverImage
        {
            get { return (ImageSource)GetValue(HoverImageProperty); }
            set { SetValue(HoverImageProperty, value); }
        }

        public ImageSource ToggledImage
        {
            get { return (ImageSource)GetValue(ToggledImageProperty); }
            set { SetValue(ToggledImageProperty, value); }
        }

        public ImageSource DisabledImage
        {
            get { return (ImageSource)GetValue(DisabledImageProperty); }
            set { SetValue(DisabledImageProperty, value); }
        }

        public bool IsToggled
        {
            get { return (bool)GetValue(IsToggledProperty); }
            set { SetValue(IsToggledProperty, value); }
        }

        /// <summary>
        /// Static callback required by the metadata; it forwards the new value to the instance
        /// whose property changed.
        /// </summary>
        static void OnIsToggledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ToggleImageButton button = (ToggleImageButton)d;
            bool newVal = (bool)e.NewValue;
            button.OnToggledChanged(newVal);
        }
        #endregion Properties

        #region Public Methods
        public ToggleImageButton()
        {
        }

        /// <summary>
        /// The image is read from NormalImage (ToggledImage when IsToggled) only here, so set it
        /// before initialization (e.g. in XAML); later changes show only on the next state or
        /// mouse change.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            _image = new Image();
            _image.Source = IsToggled ? ToggledImage : NormalImage;
            _image.Stretch = Stretch.Fill;

            this.Content = _image;

            this.IsEnabledChanged += ImageButton_IsEnabledChanged;
        }

        /// <summary>
        /// Untoggling picks the hover image while the pointer is still over the button, so the
        /// image matches what OnMouseEnter would have set.
        /// </summary>
        private void OnToggledChanged(bool isToggled)
        {
            if (_image == null)
            {
                return;
            }
            if (isToggled)
            {
                _image.Source = this.ToggledImage;
            }
            else
            {
                if (this.IsMouseOver)
                {
                    _image.Source = HoverImage;
                }
                else
                {
                    _image.Source = NormalImage;
                }
            }
        }
        #endregion Public Methods
        #region Events
        /// <summary>
        /// Subscribed in OnInitialized after _image is created, so _image is not null here.
        /// Re-enabling sets NormalImage without looking at IsToggled or the pointer.
        /// </summary>
        void ImageButton_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                _image.Source = NormalImage;
            }
            else
            {
                _image.Source = DisabledImage;
            }
        }

        /// <summary>
        /// The base handler runs in both branches; only the image swap depends on IsToggled.
        /// </summary>
        protected override void OnMouseEnter(MouseEventArgs e)
        {
            if (IsToggled == false)
            {
                _image.Source = this.HoverImage;
                base.OnMouseEnter(e);
            }
            else
            {
                base.OnMouseEnter(e);
            }
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            if (IsToggled == false)
            {
                _image.Source = this.NormalImage;
                base.OnMouseLeave(e);
            }
            else
            {
                base.OnMouseLeave(e);
            }
        }

        /// <summary>
        /// base.OnClick raises Click first, so Click handlers still see IsToggled as false on the
        /// first click; clicking a button that is already toggled leaves it toggled.
        /// </summary>
        protected override void OnClick()
        {
            base.OnClick();
            if (this.IsToggled == false)
            {
                this.IsToggled = true;
            }
        }
        #endregion
    }
}
