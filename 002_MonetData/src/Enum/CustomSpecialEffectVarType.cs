namespace MonetData.Enum
{
     /// <summary>
     /// Special effect kinds; only PAVT_NONE has an explicit value, and the rest count up from it.
     /// </summary>
     public enum CustomSpecialEffectVarType
    {
        PAVT_NONE = 0,
        PAVT_MULTICOLOR,
        PAVT_OUTLINES,
        PAVT_BALLOON,
        PAVT_STRATA,
        PAVT_SHADOW,
        PAVT_BLOCK,
        PAVT_LAYERS,
        PAVT_ZOOM,
        PAVT_LADDER
    }
}
