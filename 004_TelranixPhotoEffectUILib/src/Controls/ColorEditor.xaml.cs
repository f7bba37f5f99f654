using System.Windows;
using System.Windows.Controls;
using Telranix.PhotoEffectUILib.Helper;

namespace Telranix.PhotoEffectUILib.Controls
{
    /// <remarks>Formatted color types.</remarks>
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential)]
    public struct CmykColor
    {
        /// <summary>
        /// Sequential layout keeps fields in declaration order. Reordering them changes the memory
        /// layout seen by code that reads these structs as raw floats. The constructors store
        /// values without range checks.
        /// </summary>
        public float Cyan;
        public float Magenta;
        public float Yellow;
        public float Black;

        public CmykColor(float cyan, float magenta, float yellow, float black)
        {
            this.Cyan = cyan;
            this.Magenta = magenta;
            this.Yellow = yellow;
            this.Black = black;
        }
    }

    /// <remarks>Formatted color types.</remarks>
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential)]
    public struct RgbColor
    {
        public float Red;
        public float Green;
        public float Blue;

        public RgbColor(float red, float green, float blue)
        {
            this.Red = red;
            this.Green = green;
            this.Blue = blue;
        }
    }

    /// <remarks>Formatted color types.</remarks>
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential)]
    public struct HlsColor
    {
        /// <summary>
        /// Here Lightness comes before Saturation, whereas HsbColor puts Saturation before
        /// Brightness.
        /// </summary>
        public float Hue;
        public float Lightness;
        public float Saturation;

        public HlsColor(float hue, float lightness, float saturation)
        {
            this.Hue = hue;
            this.Lightness = lightness;
            this.Saturation = saturation;
        }
    }

    /// <remarks>Formatted color types.</remarks>
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential)]
    public struct HsbColor
    {
        public float Hue;
        public float Saturation;
        public float Brightness;

        public HsbColor(float hue, float saturation, float brightness)
        {
            this.Hue = hue;
            this.Saturation = saturation;
            this.Brightness = brightness;
        }
    }
}
