/*
 * Supplies a fixed palette of 18 named pastel colours, all fully opaque, plus brushes built from
 * them. Values is set once by the static constructor. BrushDescs turns Values into brushes through
 * BrushDesc.CreateBrushes on its first read and caches the result.
 */
using System.Windows.Media;

namespace MonetFramework.PredefinedColors
{
	public class PastelColors
	{
		/// <summary>
		/// Null means the brushes are not yet built. Once set, the array is returned as it is, so
		/// edits made to the colour array after that point do not reach the brushes.
		/// </summary>
		static BrushDesc [] _brushDescs = null;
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

		/// <summary>
		/// The entries are listed in rows of four with a final row of two, every entry with alpha
		/// 255.
		/// </summary>
		static PastelColors()
		{
			// create some colour values
            _values =
                new ColorDesc[]
		{
			new ColorDesc(Color.FromArgb(255, 148, 112, 160), "Purple"), 
			new ColorDesc(Color.FromArgb(255, 128, 145, 200), "Blue"), 
			new ColorDesc(Color.FromArgb(255, 176, 145, 208), "Twilight"), 
			new ColorDesc(Color.FromArgb(255, 112, 117, 240), "Cyan"), 
			
			new ColorDesc(Color.FromArgb(255, 112, 177, 176), "Aqua"), 
			new ColorDesc(Color.FromArgb(255, 128, 144, 136), "Mineral"), 
			new ColorDesc(Color.FromArgb(255, 112, 176, 112), "Green"), 
			new ColorDesc(Color.FromArgb(255, 176, 208, 112), "Lime"), 
			
			new ColorDesc(Color.FromArgb(255, 176, 208, 176), "Midday"), 
			new ColorDesc(Color.FromArgb(255, 240, 240, 112), "Yellow"), 
			new ColorDesc(Color.FromArgb(255, 239, 184, 112), "Amber"), 
			new ColorDesc(Color.FromArgb(255, 176, 152, 112), "Citrus"), 
			
			new ColorDesc(Color.FromArgb(255, 240, 128, 112), "Orange"), 
			new ColorDesc(Color.FromArgb(255, 239, 120, 144), "Red"), 
			new ColorDesc(Color.FromArgb(255, 239, 176, 144), "Sunset"), 
			new ColorDesc(Color.FromArgb(255, 240, 112, 176), "Magenta"),
			
			new ColorDesc(Color.FromArgb(255, 192, 112, 168), "Violet"), 
			new ColorDesc(Color.FromArgb(255, 192, 120, 136), "Tropical")

			};
		}
	}
}
