/*
 * A button whose only content is an Image, which swaps among four pictures to show the button's
 * state: normal, hover, pressed or disabled. OnInitialized creates that Image and subscribes to
 * IsEnabledChanged, and every state handler then writes to the shared _image field, so those
 * handlers rely on initialization having run first. Each handler reads the matching image property
 * at the moment the state changes. A picture assigned later shows up only at the next change of
 * state, and an image property left unset shows no picture for that state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Telranix.PhotoEffectUILib.Base
{
    public class ImageButton : System.Windows.Controls.Primitives.ButtonBase
    {
        public ImageButton()
        {
        }

        /// <summary>
        /// All four image properties default to null, and a null source displays nothing.
        /// </summary>
        public static readonly DependencyProperty NormalImageProperty = DependencyProperty.Register("NormalImage", typeof(ImageSource), typeof(ImageButton), new PropertyMetadata(null));

        public static readonly DependencyProperty HoverImageProperty = DependencyProperty.Register("HoverImage", typeof(ImageSource), typeof(ImageButton), new PropertyMetadata(null));

        public static readonly DependencyProperty PressedImageProperty = DependencyProperty.Register("PressedImage", typeof(ImageSource), typeof(ImageButton), new PropertyMetadata(null));

        public static readonly DependencyProperty DisabledImageProperty = DependencyProperty.Register("DisabledImage", typeof(ImageSource), typeof(ImageButton), new PropertyMetadata(null));

        public ImageSource NormalImage
        {
            get
            {
                return (ImageSource)GetValue(NormalImageProperty);
            }
            set
            {
                SetValue(NormalImageProperty, value);
            }
        }

        public ImageSource HoverImage
        {
            get
            {
                return (ImageSource)GetValue(HoverImageProperty);
            }
            set
            {
                SetValue(HoverImageProperty, value);
            }
        }

        public ImageSource PressedImage
        {
            get
            {
                return (ImageSource)GetValue(PressedImageProperty);
            }
            set
            {
                SetValue(PressedImageProperty, value);
            }
        }

        public ImageSource DisabledImage
        {
            get
            {
                return (ImageSource)GetValue(DisabledImageProperty);
            }
            set
            {
                SetValue(DisabledImageProperty, value);
            }
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // Building the Image in OnInitialized rather than in the constructor lets it pick up a
            // NormalImage value that was set in markup.
            _image = new Image();
            _image.Source = NormalImage;
            // Fill stretches the picture to the button's full size without keeping its aspect
            // ratio.
            _image.Stretch = Stretch.Fill;
            Content = _image;

            // From this point, enabling or disabling the button swaps in the normal or disabled
            // picture.
            IsEnabledChanged += new DependencyPropertyChangedEventHandler(ImageButton_IsEnabledChanged);
        }

        void ImageButton_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue == true)
            {
                // Re-enabling always shows NormalImage, even when the pointer is already over the
                // button.
                _image.Source = NormalImage;
            }
            else
            {
                _image.Source = DisabledImage;
            }
        }

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            _image.Source = HoverImage;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            // Leaving shows NormalImage whatever the enabled or pressed state is at that moment.
            _image.Source = NormalImage;
            base.OnMouseLeave(e);
        }

        protected override void OnIsPressedChanged(DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue == true)
            {
                _image.Source = PressedImage;
            }
            else
            {
                // On release, the hover picture comes back if the pointer is still over the
                // button, as after an ordinary click; otherwise the normal picture is shown.
                if (IsMouseOver)
                {
                    _image.Source = HoverImage;
                }
                else
                {
                    _image.Source = NormalImage;
                }
            }
            base.OnIsPressedChanged(e);
        }

        #region Protected Objects

        /// <summary>
        /// Null until OnInitialized runs, so a state handler that fires before then would have no
        /// Image to update.
        /// </summary>
        protected Image _image;

        #endregion
    }
}
