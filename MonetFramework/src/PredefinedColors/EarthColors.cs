/*
 * Supplies a fixed palette of 28 named colours, in seven families of four shades each, and brushes
 * built from them. Values is filled once by the static constructor. BrushDescs converts Values
 * through BrushDesc.CreateBrushes on its first read and afterwards keeps returning that cached
 * array.
 */
using System.Windows.Media;

namespace MonetFramework.PredefinedColors
{
	public class EarthColors
	{
		/// <summary>
		/// Stays null until BrushDescs is first read, so no brushes are built for a palette that is
		/// only used as colours.
		/// </summary>
		static BrushDesc [] _brushDescs = null;
		/// <summary>
		/// Protected, so a derived class can replace the array. BrushDescs builds from whatever
		/// Values returns at its first read, and brushes already cached are not rebuilt.
		/// </summary>
		static protected ColorDesc [] _values;
		static public BrushDesc [] BrushDescs
		{
			get 
            {
				if (_brushDescs == null)
				{
					_brushDescs = BrushDesc.CreateBrushes(Values);
				}
				return _brushDescs;
			}
		}
		static public ColorDesc [] Values
		{
			get {return _values;}
		}

		static EarthColors()
		{
            // Every entry has alpha 255, so all shades are fully opaque, and within each family
            // the number after the name runs from 1 to 4.
            _values = 
                new ColorDesc[]
		{ 
			// create some colour values
            new ColorDesc(Color.FromArgb(255, 41, 115, 204), "Bright Blue 1"), 
            new ColorDesc(Color.FromArgb(255, 18, 51, 255), "Bright Blue 2"),
            new ColorDesc(Color.FromArgb(255, 0, 3, 184), "Bright Blue 3"),
            new ColorDesc(Color.FromArgb(255, 0, 1, 118), "Bright Blue 4"),

            new ColorDesc(Color.FromArgb(255, 184, 194, 232), "Orchid 1"),
            new ColorDesc(Color.FromArgb(255, 145, 163, 224), "Orchid 2"),
            new ColorDesc(Color.FromArgb(255, 64, 97, 184), "Orchid 3"),
            new ColorDesc(Color.FromArgb(255, 38, 71, 158), "Orchid 4"),

            new ColorDesc(Color.FromArgb(255, 0, 125, 0), "Khaki Green 1"),
            new ColorDesc(Color.FromArgb(255, 48, 158, 71), "Khaki Green 2"),
            new ColorDesc(Color.FromArgb(255, 105, 184, 122), "Khaki Green 3"),
            new ColorDesc(Color.FromArgb(255, 158, 207, 168), "Khaki Green 4"),

            new ColorDesc(Color.FromArgb(255, 255, 240, 145), "Butter 1"),
            new ColorDesc(Color.FromArgb(255, 255, 217, 102), "Butter 2"),
            new ColorDesc(Color.FromArgb(255, 255, 184, 61), "Butter 3"),
            new ColorDesc(Color.FromArgb(255, 229, 150, 10), "Butter 4"),

            new ColorDesc(Color.FromArgb(255, 178, 156, 148), "Taupe 1"),
            new ColorDesc(Color.FromArgb(255, 158, 143, 127), "Taupe 2"),
            new ColorDesc(Color.FromArgb(255, 135, 97, 87), "Taupe 3"),
            new ColorDesc(Color.FromArgb(255, 112, 74, 41), "Taupe 4"),

            new ColorDesc(Color.FromArgb(255, 255, 223, 219), "Flesh 1"),
            new ColorDesc(Color.FromArgb(255, 255, 208, 199), "Flesh 2"),
            new ColorDesc(Color.FromArgb(255, 242, 194, 166), "Flesh 3"),
            new ColorDesc(Color.FromArgb(255, 227, 166, 143), "Flesh 4"),

            new ColorDesc(Color.FromArgb(255, 184, 105, 97), "Earth 1"),
            new ColorDesc(Color.FromArgb(255, 148, 51, 38), "Earth 2"),
            new ColorDesc(Color.FromArgb(255, 122, 0, 0), "Earth 3"),
            new ColorDesc(Color.FromArgb(255, 70, 0, 0), "Earth 4")

			};
		}
	}
}
