using System;
using System.Windows.Media.Effects;

namespace Telranix.PhotoEffectLibrary.WPFEffects
{
    /// <summary>
    /// What WPF's BlurEffect draws, computed on the pixels: Radius in pixels, a Gaussian or box
    /// kernel. With RenderingBias.Performance a Gaussian is approximated by three fast box passes.
    /// </summary>
    public class Blur : EffectBase
    {
        public double Radius { get; set; }
        public KernelType KernelType { get; set; }
        public RenderingBias RenderingBias { get; set; }

        public Blur()
        {
            Radius = 5.0;
            KernelType = KernelType.Gaussian;
            RenderingBias = RenderingBias.Performance;
        }

        internal override PixelImage Process(PixelImage source)
        {
            int radius = (int)Math.Round(Radius);
            if (radius < 1)
            {
                return source;
            }
            double[] planes = Convolution.ToPremultiplied(source);
            if (KernelType == KernelType.Box)
            {
                planes = Convolution.FastBox(planes, source.Width, source.Height, radius);
            }
            else if (RenderingBias == RenderingBias.Quality)
            {
                planes = Convolution.Separable(planes, source.Width, source.Height, Convolution.GaussianKernel(radius));
            }
            else
            {
                int boxRadius = Math.Max(1, radius / 3);
                for (int pass = 0; pass < 3; pass++)
                {
                    planes = Convolution.FastBox(planes, source.Width, source.Height, boxRadius);
                }
            }
            return Convolution.FromPremultiplied(source, planes);
        }
    }

    /// <summary>A Gaussian convolution reaching Radius pixels on each side.</summary>
    public class GaussianBlur : EffectBase
    {
        public int Radius { get; set; }

        public GaussianBlur(int radius)
        {
            Radius = radius;
        }

        internal override PixelImage Process(PixelImage source)
        {
            if (Radius < 1)
            {
                return source;
            }
            double[] planes = Convolution.ToPremultiplied(source);
            planes = Convolution.Separable(planes, source.Width, source.Height, Convolution.GaussianKernel(Radius));
            return Convolution.FromPremultiplied(source, planes);
        }
    }
}
