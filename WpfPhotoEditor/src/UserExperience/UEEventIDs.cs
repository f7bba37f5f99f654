/*
 * Numeric event IDs that the editor casts to int and passes to UELog along with a text
 * description. Many names share one value, so an ID alone cannot tell, for example, crop from
 * auto-fix or blur from sepia.
 */
using CommonUtilLibrary;

namespace WpfPhotoEditor.UserExperience
{
    /// <summary>
    /// With no access modifier, the enum is internal to this assembly.
    /// </summary>
    enum UEEventIDs
    {
        #region UI Element
        IGNORABLE                   = 0,

        #endregion
        #region Tool id
        /// <summary>
        /// Tool_AutoFix and Tool_Crop both equal 17, so converting 17 back gives a single name.
        /// </summary>
        Tool_AutoFix                = 17,
        Tool_RemoveRedEye           = 15,
        Tool_Crop                   = 17,
        Tool_RotateC                = 17,
        Tool_RotateCC               = 17,
        Tool_FlipH                  = 17,
        Tool_FlipV                  = 17,
        Tool_Draw                   = 17,
        Tool_Clone                  = 15,
        Tool_Resize                 = 15,
        Tool_Transparency           = 15,
        #endregion

        #region Effect id
        Effect_ColorBalance         = 16,
        Effect_Contrast             = 16,

        Effect_Blur                 = 19,
        Effect_Sharpen              = 19,
        Effect_Ripple               = 19,
        Effect_OilPainting          = 19,
        Effect_Greyscale            = 19,
        Effect_Invert               = 19,
        Effect_ZoomBlur             = 19,
        Effect_BandedSwirl          = 19,
        Effect_Pinch                = 19,
        Effect_Pixelate             = 19,
        Effect_Emboss               = 19,
        Effect_Sepia                = 19,
        Effect_SoftEdge             = 19,
        #endregion
    }
}
