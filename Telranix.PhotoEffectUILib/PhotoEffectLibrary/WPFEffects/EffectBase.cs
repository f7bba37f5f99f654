using System.Windows.Media.Imaging;
using Telranix.PhotoEffectLibrary.Base;

namespace Telranix.PhotoEffectLibrary.WPFEffects
{
    /// <summary>
    /// Common base of the effects: converts the source to straight-alpha BGRA pixels, lets the
    /// effect compute new pixels and returns them as a new frozen bitmap.
    /// </summary>
    public abstract class EffectBase : IEffect
    {
        public virtual string DisplayName
        {
            get { return GetType().Name; }
        }

        public virtual BitmapSource Apply(BitmapSource source)
        {
            if (source == null)
            {
                return null;
            }
            return Process(PixelImage.FromBitmap(source)).ToBitmap();
        }

        internal abstract PixelImage Process(PixelImage source);
    }

    /// <summary>
    /// An effect computed pixel by pixel from the same pixel's colour.
    /// </summary>
    public abstract class PixelEffectBase : EffectBase
    {
        internal override PixelImage Process(PixelImage source)
        {
            PixelImage result = source.Copy();
            byte[] d = result.Data;
            double[] bgra = new double[4];
            for (int y = 0; y < result.Height; y++)
            {
                for (int x = 0; x < result.Width; x++)
                {
                    int i = result.Index(x, y);
                    bgra[0] = d[i];
                    bgra[1] = d[i + 1];
                    bgra[2] = d[i + 2];
                    bgra[3] = d[i + 3];
                    ProcessPixel(x, y, bgra);
                    result.Set(x, y, bgra);
                }
            }
            return result;
        }

        /// <summary>Changes one pixel's b, g, r, a (0..255) in place.</summary>
        protected abstract void ProcessPixel(int x, int y, double[] bgra);
    }

    /// <summary>
    /// A distortion computed as a pixel shader would: each output pixel takes the colour at
    /// another place of the source, given in texture coordinates 0..1.
    /// </summary>
    public abstract class SamplingEffectBase : EffectBase
    {
        internal override PixelImage Process(PixelImage source)
        {
            PixelImage result = source.Blank(source.Width, source.Height);
            double[] bgra = new double[4];
            for (int y = 0; y < result.Height; y++)
            {
                for (int x = 0; x < result.Width; x++)
                {
                    ShadePixel(source, (x + 0.5) / source.Width, (y + 0.5) / source.Height, bgra);
                    result.Set(x, y, bgra);
                }
            }
            return result;
        }

        /// <summary>Writes the output colour for texture coordinates (u, v).</summary>
        internal abstract void ShadePixel(PixelImage source, double u, double v, double[] bgra);
    }
}
