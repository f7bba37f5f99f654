/*
 * Turns a ColorModel into a left-to-right two-stop gradient brush, with alpha forced to 1 first.
 * Subclasses choose the two end colors by adjusting the model between the stops. When the binding
 * parameter is a Brush, that brush is drawn under the gradient and a DrawingBrush of both is
 * returned. Conversion is one-way.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

using Telranix.PhotoEffectUILib.Controls;

namespace Telranix.PhotoEffectUILib.ValueConverter
{
    public abstract class BaseGradientConverter: IValueConverter
    {
        protected BaseGradientConverter()
        {
        }

        /// <summary>
        /// Both calls change the same model in turn, Min first, so the Max adjustment starts from
        /// what Min left.
        /// </summary>
        protected abstract void UpdateModelForGradientMin(ColorModel model);
        protected abstract void UpdateModelForGradientMax(ColorModel model);

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Brush res = null;
            if (value is ColorModel)
            {
                // Works on a new ColorModel built from the bound one rather than on the bound
                // object.
                ColorModel cm = new ColorModel((ColorModel)value);
                cm.ScA = 1.0f;

                UpdateModelForGradientMin(cm);
                // The color is read into this stop before UpdateModelForGradientMax changes the
                // model.
                GradientStop stop1 = new GradientStop(cm.Color, 0);
                stop1.Freeze();

                UpdateModelForGradientMax(cm);
                GradientStop stop2 = new GradientStop(cm.Color, 1);
                stop2.Freeze();

                GradientStopCollection stops = new GradientStopCollection(2);
                stops.Add(stop1);
                stops.Add(stop2);
                stops.Freeze();

                LinearGradientBrush brush = new LinearGradientBrush();
                brush.StartPoint = new Point(0, 0);
                brush.EndPoint = new Point(1.0, 0);
                brush.GradientStops = stops;

                brush.Freeze();

                res = brush;

                // Any other parameter, or none, returns the plain gradient.
                Brush opaque = parameter as Brush;
                if (opaque != null)
                {
                    opaque.Freeze();

                    // Both drawings share this 100 by 10 rectangle, the parameter brush first and
                    // the gradient on top.
                    RectangleGeometry geom = new RectangleGeometry(new Rect(0, 0, 100, 10));
                    geom.Freeze();

                    GeometryDrawing opaquedrawing = new GeometryDrawing(opaque, null, geom);
                    opaque.Freeze();

                    GeometryDrawing drawing = new GeometryDrawing(brush, null, geom);
                    drawing.Freeze();

                    DrawingGroup group = new DrawingGroup();
                    group.Children.Add(opaquedrawing);
                    group.Children.Add(drawing);
                    group.Freeze();

                    DrawingBrush db = new DrawingBrush(group);
                    db.Freeze();

                    res = db;
                }
            }
            return res;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only source-to-brush conversion is supported.
            throw new NotSupportedException();
        }
        #endregion

    }
}
