/*
 * Holds one bitmap with its file name, whether it is the unmodified original, and its image
 * format, as plain settable properties.
 */
using System.Windows.Media.Imaging;

namespace Telranix.PhotoEffectUILib.Base
{
	/// <summary>
	/// Contains information about an image
	/// </summary>
	public class BmpSourceInfo
	{
		private BitmapSource _bmpSource;

		public BitmapSource BmpSource
		{
			get { return _bmpSource; }
			set { _bmpSource = value; }
		}
		public string FileName { get; set; }
		public bool IsOriginal { get; set; }
		public ImageFormatType ImageType { get; set; }
	}
}
