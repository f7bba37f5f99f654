using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Telranix.PhotoEffectLibrary
{
    /// <summary>
    /// Geometry, bitmap and screen helpers shared by the effects and the editor UI.
    /// </summary>
    public static class MathUtility
    {
        /// <summary>
        /// Applies the matrix to every point of the geometry in place, so an element already
        /// bound to this geometry shows the change.
        /// </summary>
        public static void TranslateGeometry(ref PathGeometry geometry, Matrix matrix)
        {
            if (geometry == null)
            {
                return;
            }
            for (int f = 0; f < geometry.Figures.Count; f++)
            {
                PathFigure figure = geometry.Figures[f];
                if (figure.IsFrozen)
                {
                    // A frozen figure can't change; its copy takes its place in the same geometry.
                    figure = figure.Clone();
                    geometry.Figures[f] = figure;
                }
                figure.StartPoint = matrix.Transform(figure.StartPoint);
                foreach (PathSegment segment in figure.Segments)
                {
                    if (segment is LineSegment line)
                    {
                        line.Point = matrix.Transform(line.Point);
                    }
                    else if (segment is PolyLineSegment polyLine)
                    {
                        TransformPoints(polyLine.Points, matrix);
                    }
                    else if (segment is BezierSegment bezier)
                    {
                        bezier.Point1 = matrix.Transform(bezier.Point1);
                        bezier.Point2 = matrix.Transform(bezier.Point2);
                        bezier.Point3 = matrix.Transform(bezier.Point3);
                    }
                    else if (segment is PolyBezierSegment polyBezier)
                    {
                        TransformPoints(polyBezier.Points, matrix);
                    }
                    else if (segment is QuadraticBezierSegment quadratic)
                    {
                        quadratic.Point1 = matrix.Transform(quadratic.Point1);
                        quadratic.Point2 = matrix.Transform(quadratic.Point2);
                    }
                    else if (segment is PolyQuadraticBezierSegment polyQuadratic)
                    {
                        TransformPoints(polyQuadratic.Points, matrix);
                    }
                    else if (segment is ArcSegment arc)
                    {
                        arc.Point = matrix.Transform(arc.Point);
                        Vector radii = matrix.Transform(new Vector(arc.Size.Width, arc.Size.Height));
                        arc.Size = new Size(System.Math.Abs(radii.X), System.Math.Abs(radii.Y));
                    }
                }
            }
        }

        private static void TransformPoints(PointCollection points, Matrix matrix)
        {
            for (int i = 0; i < points.Count; i++)
            {
                points[i] = matrix.Transform(points[i]);
            }
        }

        /// <summary>
        /// Copies the pixels into a new bitmap, so the source (and the file behind it) can be
        /// released.
        /// </summary>
        public static BitmapSource CopyBitmapSource(BitmapSource source)
        {
            if (source == null)
            {
                return null;
            }
            int stride = (source.PixelWidth * source.Format.BitsPerPixel + 7) / 8;
            byte[] pixels = new byte[stride * source.PixelHeight];
            source.CopyPixels(pixels, stride, 0);
            BitmapSource copy = BitmapSource.Create(source.PixelWidth, source.PixelHeight,
                source.DpiX, source.DpiY, source.Format, source.Palette, pixels, stride);
            copy.Freeze();
            return copy;
        }

        /// <summary>
        /// Byte offsets of the red, green, blue and alpha channels inside one pixel; -1 for a
        /// channel the format lacks (or for formats that are not 8 bits per channel).
        /// </summary>
        public static void GetChannelIndex(PixelFormat format, out int r, out int g, out int b, out int a)
        {
            r = g = b = a = -1;
            if (format == PixelFormats.Bgra32 || format == PixelFormats.Pbgra32)
            {
                b = 0; g = 1; r = 2; a = 3;
            }
            else if (format == PixelFormats.Bgr32 || format == PixelFormats.Bgr24)
            {
                b = 0; g = 1; r = 2;
            }
            else if (format == PixelFormats.Rgb24)
            {
                r = 0; g = 1; b = 2;
            }
        }

        /// <summary>
        /// The screen's DPI (96 at 100 %), read from the main window; 96 when there is none.
        /// </summary>
        public static Vector GetCurrentDPI()
        {
            Vector dpi = new Vector(96.0, 96.0);
            Window window = Application.Current != null ? Application.Current.MainWindow : null;
            PresentationSource source = window != null ? PresentationSource.FromVisual(window) : null;
            if (source != null && source.CompositionTarget != null)
            {
                Matrix toDevice = source.CompositionTarget.TransformToDevice;
                dpi = new Vector(96.0 * toDevice.M11, 96.0 * toDevice.M22);
            }
            return dpi;
        }
    }
}
