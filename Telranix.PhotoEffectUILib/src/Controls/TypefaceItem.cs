/*
 * Wraps a WPF Typeface for a font list, pairing its face name with a display name that gets a
 * localized suffix when WPF simulates bold or oblique. Comparison puts real faces before simulated
 * ones, then orders by weight, then by style, then by stretch, so a sorted list starts with the
 * plain Normal variants.
 */
using System;
using System.Windows.Media;
using System.Windows;

using Telranix.PhotoEffectUILib.Helper;

namespace Telranix.PhotoEffectUILib.Controls
{
    public class TypefaceItem : IComparable
    {
        bool _isSimulated;

        /// <summary>
        /// Human readable typeface name (may have "(Simulated)" suffix)
        /// </summary>
        public string DisplayName { get; private set; }

        /// <summary>
        /// Actual typeface name
        /// </summary>
        public string TypeFaceName { get; private set; }

        public Typeface TypeFace { get; private set; }

        /// <summary>
        /// These three properties fall back to Normal when TypeFace is null, although the
        /// constructor always sets it from its argument.
        /// </summary>
        public FontWeight Weight
        {
            get { return (TypeFace != null)
                             ? TypeFace.Weight
                             : FontWeights.Normal;
            }
        }

        public FontStretch Stretch
        {
            get { return (TypeFace != null) 
                             ? TypeFace.Stretch 
                             : FontStretches.Normal; 
            }
        }

        public FontStyle Style
        {
            get { return (TypeFace != null) 
                             ? TypeFace.Style 
                             : FontStyles.Normal; 
            }
        }

        public TypefaceItem(Typeface typeface)
        {
            TypeFace = typeface;
            // A face counts as simulated when WPF synthesizes either bold or oblique for it.
            _isSimulated = typeface.IsBoldSimulated || typeface.IsObliqueSimulated;
            this.TypeFaceName = NameDictionaryHelper.GetDisplayName(typeface.FaceNames);

            if (_isSimulated)
                DisplayName = TypeFaceName + StringFinder.StrDict["strPhotoPowerLib_Control__Simulated"];
            else
                DisplayName = TypeFaceName;
        }

        /// <summary>
        /// The list text uses the plain face name, without the simulated suffix.
        /// </summary>
        public override string ToString()
        {
            return TypeFaceName;
        }

        #region IComparable Members

        int IComparable.CompareTo(object obj)
        {
            TypefaceItem otherTypefaceItem = obj as TypefaceItem;

            // Anything that is not a TypefaceItem, including null, returns -1, which places this
            // item first.
            if (otherTypefaceItem == null)
                return -1;
            
            if (_isSimulated != otherTypefaceItem._isSimulated)
            {
                // Simulated faces sort after real ones whatever their weight.
                return _isSimulated ? 1 : -1;
            }

            //Sort by Weight
            int weightDifference =   this.Weight.ToOpenTypeWeight() 
                                   - otherTypefaceItem.Weight.ToOpenTypeWeight();
            if (weightDifference != 0)
                return weightDifference > 0 ? 1 : -1;

            //Sort by Style
            FontStyle styleA = this.Style;
            FontStyle styleB = otherTypefaceItem.Style;

            // Normal comes first, then Italic before Oblique. Two differing non-normal styles are
            // ordered by whether the first one is Italic.
            if (styleA != styleB)
            {
                if (styleA == FontStyles.Normal) 
                    return -1;
                
                else if (styleB == FontStyles.Normal) 
                    return 1;

                return (styleA == FontStyles.Italic) ? -1 : 1;
            }

            //Sort by Stretch
            FontStretch stretchA = this.Stretch;
            FontStretch stretchB = otherTypefaceItem.Stretch;

            // Normal stretch comes first, and other stretches follow in ascending OpenType value,
            // so condensed faces come before expanded ones.
            if (stretchA != stretchB)
            {
                if (stretchA == FontStretches.Normal) 
                    return -1;

                else if (stretchB == FontStretches.Normal) 
                    return 1;

                return (stretchA.ToOpenTypeStretch() < stretchB.ToOpenTypeStretch()) ? -1 : 1;
            }

            return 0;
        }

        #endregion

    }
}
