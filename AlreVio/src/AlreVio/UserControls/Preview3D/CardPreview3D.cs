using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

namespace AlreVio.UserControls.Preview3D
{
    /// <summary>
    /// Preview of a folded card from its four faces: closed it shows the front (Face1); opened it
    /// shows the inside spread (Face2 and Face3: side by side for a tall half-fold, one above the
    /// other for a wide one). Opening and closing fold the card over a short animation and raise
    /// CardStateChanged when done.
    /// </summary>
    public class CardPreview3D : UserControl
    {
        private static readonly Duration FoldDuration = new Duration(TimeSpan.FromMilliseconds(300));

        private readonly Image _imgFront = new Image { Stretch = Stretch.Uniform };
        private readonly Image _imgInside = new Image { Stretch = Stretch.Uniform };
        private readonly ScaleTransform _fold = new ScaleTransform(1, 1);
        private CardAniState _state = CardAniState.Closed;

        public event EventHandler CardStateChanged;

        public CardPreview3D()
        {
            Grid grid = new Grid();
            grid.Children.Add(_imgFront);
            grid.Children.Add(_imgInside);
            _imgInside.Visibility = Visibility.Collapsed;
            grid.RenderTransformOrigin = new Point(0.5, 0.5);
            grid.RenderTransform = _fold;
            Content = grid;
        }

        public CardType CardType { get; set; }
        public double FaceWidth { get; set; }
        public double FaceHeight { get; set; }

        public ImageSource Face1
        {
            get { return _face1; }
            set { _face1 = value; _imgFront.Source = value; }
        }
        private ImageSource _face1;

        public ImageSource Face2
        {
            get { return _face2; }
            set { _face2 = value; UpdateInside(); }
        }
        private ImageSource _face2;

        public ImageSource Face3
        {
            get { return _face3; }
            set { _face3 = value; UpdateInside(); }
        }
        private ImageSource _face3;

        /// <summary>
        /// The back of the card; kept for callers, not shown.
        /// </summary>
        public ImageSource Face4 { get; set; }

        public bool IsOpened
        {
            get { return _state == CardAniState.Opened || _state == CardAniState.FullOpened; }
        }

        public void OpenCard()
        {
            if (_state == CardAniState.Closed)
            {
                Fold(true);
            }
        }

        public void CloseCard()
        {
            if (IsOpened)
            {
                Fold(false);
            }
        }

        /// <summary>
        /// Joins the two faces into one spread image: side by side for a tall half-fold, one
        /// above the other for a wide one. False when a face is missing.
        /// </summary>
        public bool CombineFace(CardType cardType, ImageSource front, ImageSource inside, out ImageSource combined)
        {
            combined = null;
            if (front == null || inside == null)
            {
                return false;
            }

            bool sideBySide = cardType != CardType.HalffoldWide;
            double width = sideBySide ? front.Width + inside.Width : Math.Max(front.Width, inside.Width);
            double height = sideBySide ? Math.Max(front.Height, inside.Height) : front.Height + inside.Height;
            if (width < 1 || height < 1)
            {
                return false;
            }

            DrawingVisual visual = new DrawingVisual();
            using (DrawingContext dc = visual.RenderOpen())
            {
                dc.DrawImage(front, new Rect(0, 0, front.Width, front.Height));
                if (sideBySide)
                {
                    dc.DrawImage(inside, new Rect(front.Width, 0, inside.Width, inside.Height));
                }
                else
                {
                    dc.DrawImage(inside, new Rect(0, front.Height, inside.Width, inside.Height));
                }
            }
            RenderTargetBitmap bitmap = new RenderTargetBitmap((int)Math.Ceiling(width), (int)Math.Ceiling(height), 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(visual);
            bitmap.Freeze();
            combined = bitmap;
            return true;
        }

        private void UpdateInside()
        {
            ImageSource spread;
            _imgInside.Source = CombineFace(CardType, _face2, _face3, out spread) ? spread : (_face2 ?? _face3);
        }

        /// <summary>
        /// Folds the card flat (scale to 0 along the fold), swaps front and inside, and unfolds.
        /// </summary>
        private void Fold(bool open)
        {
            _state = CardAniState.Animating;
            DependencyProperty axis = CardType == CardType.HalffoldWide ? ScaleTransform.ScaleYProperty : ScaleTransform.ScaleXProperty;

            DoubleAnimation foldDown = new DoubleAnimation(1, 0, FoldDuration);
            foldDown.Completed += delegate
            {
                _imgFront.Visibility = open ? Visibility.Collapsed : Visibility.Visible;
                _imgInside.Visibility = open ? Visibility.Visible : Visibility.Collapsed;

                DoubleAnimation foldUp = new DoubleAnimation(0, 1, FoldDuration);
                foldUp.Completed += delegate
                {
                    _fold.BeginAnimation(axis, null);
                    _state = open ? CardAniState.Opened : CardAniState.Closed;
                    if (CardStateChanged != null)
                    {
                        CardStateChanged(this, EventArgs.Empty);
                    }
                };
                _fold.BeginAnimation(axis, foldUp);
            };
            _fold.BeginAnimation(axis, foldDown);
        }
    }
}
