/*
 * Supplies a fixed palette of 16 named opaque colours and matching brushes. The static constructor
 * fills Values once, and BrushDescs builds its array from Values through BrushDesc.CreateBrushes
 * on its first read, then keeps returning that cached array.
 */
using System.Windows.Media;

namespace MonetFramework.PredefinedColors
{
	public class MiscColors
	{
		static BrushDesc [] _brushDescs = null;
		static protected ColorDesc [] _values;
		static public BrushDesc [] BrushDescs
		{
			get 
			{
				// The cached array is built from Values as it stands at this first read.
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

		static MiscColors()
		{
            // The entries are grouped in four rows of four, each fully opaque with alpha 255.
            _values =
                new ColorDesc[]
		{ 
			// create some colour values
			new ColorDesc(Color.FromArgb(255, 64, 0, 64), "Dark Lavender"), 
			new ColorDesc(Color.FromArgb(255, 64, 0, 0), "Brown"), 
			new ColorDesc(Color.FromArgb(255, 162, 80, 0), "Tan"), 
			new ColorDesc(Color.FromArgb(255, 130, 66, 15), "Rust"), 
			
			new ColorDesc(Color.FromArgb(255, 0, 50, 82), "Serpentine"), 
			new ColorDesc(Color.FromArgb(255, 176, 0, 16), "Cinnabar"), 
			new ColorDesc(Color.FromArgb(255, 96, 64, 96), "Ash"), 
			new ColorDesc(Color.FromArgb(255, 48, 87, 49), "Camouflage"), 
			
			new ColorDesc(Color.FromArgb(255, 0, 80, 64), "Ocean"), 
			new ColorDesc(Color.FromArgb(255, 96, 0, 32), "Maroon"), 
			new ColorDesc(Color.FromArgb(255, 227, 176, 83), "Gold"), 
			new ColorDesc(Color.FromArgb(255, 130, 37, 17), "Bark"), 
			
			new ColorDesc(Color.FromArgb(255, 96, 64, 0), "Olive"), 
			new ColorDesc(Color.FromArgb(255, 128, 0, 0), "Plum"), 
			new ColorDesc(Color.FromArgb(255, 197, 89, 53), "Tangerine"), 
			new ColorDesc(Color.FromArgb(255, 205, 82, 0), "Pumpkin") 
		};
		}
	}
}
