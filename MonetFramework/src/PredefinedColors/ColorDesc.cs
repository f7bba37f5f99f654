/*
 * Pairs a WPF Color with a display name, and turns an array of such pairs into named
 * SolidColorBrush objects that match it position for position.
 */
using System.Windows.Media;

namespace MonetFramework.PredefinedColors
{
    public struct ColorDesc
    {
        public Color                     Color;
        public string                    Name;

        internal ColorDesc(Color color, string name)
        {
            Color = color;
            Name = name;
        }
 
    }

    public class BrushDesc
    {
       public SolidColorBrush           Brush { get; set; }
       public string                    Name { get; set; }

        /// <summary>
        /// Builds a new array of the same length with one fresh brush per entry, so index i of the
        /// result mirrors values[i]. An empty input gives an empty array.
        /// </summary>
        public static BrushDesc[] CreateBrushes(ColorDesc[] values)
        {
            BrushDesc[] brushes = new BrushDesc[values.Length];
            for(int I = 0; I < values.Length; I++)
            {
                brushes[I] = new BrushDesc();
                brushes[I].Brush = new SolidColorBrush(values[I].Color);
                brushes[I].Name = values[I].Name;
            }
            return brushes;
        }
}
}
