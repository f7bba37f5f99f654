/*
 * Numbers the custom special effect variants from 0 to 9, then gives every value two more names,
 * so Plain, PAVT_NONE and SEVAR_PLAIN all equal 0.
 */
namespace MonetData.Enum
{
     public enum CustomSpecialEffectVarType
    {
        /// <summary>
        /// PAVT_NONE is pinned to 0, so the unnumbered members that follow take 1 through 9.
        /// </summary>
        PAVT_NONE = 0,
        PAVT_MULTICOLOR,
        PAVT_OUTLINES,
        PAVT_BALLOON,
        PAVT_STRATA,
        PAVT_SHADOW,
        PAVT_BLOCK,
        PAVT_LAYERS,
        PAVT_ZOOM,
        PAVT_LADDER,
        // Names the custom special effect windows use (PAShell and Telranix, 013).
        Plain = PAVT_NONE,
        MultiColor = PAVT_MULTICOLOR,
        Outlines = PAVT_OUTLINES,
        Balloon = PAVT_BALLOON,
        Strata = PAVT_STRATA,
        Shadow = PAVT_SHADOW,
        Block = PAVT_BLOCK,
        Layers = PAVT_LAYERS,
        Zoom = PAVT_ZOOM,
        Ladder = PAVT_LADDER,
        /// <summary>
        /// SEVAR_LAYER, singular, still equals PAVT_LAYERS; because names share values, ToString on
        /// a value may give any one of them.
        /// </summary>
        SEVAR_PLAIN = PAVT_NONE,
        SEVAR_MULTICOLOR = PAVT_MULTICOLOR,
        SEVAR_OUTLINES = PAVT_OUTLINES,
        SEVAR_BALLOON = PAVT_BALLOON,
        SEVAR_STRATA = PAVT_STRATA,
        SEVAR_SHADOW = PAVT_SHADOW,
        SEVAR_BLOCK = PAVT_BLOCK,
        SEVAR_LAYER = PAVT_LAYERS,
        SEVAR_ZOOM = PAVT_ZOOM,
        SEVAR_LADDER = PAVT_LADDER
    }
}
