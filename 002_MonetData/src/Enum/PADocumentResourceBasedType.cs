namespace MonetData.Enum
{
    /// <summary>
    /// Every value is explicit, so reordering members does not change stored numbers;
    /// DocType_Undefined is the last one.
    /// </summary>
    public enum PADocumentResourceBasedType
    {
        DocType_Normal = 0,
        DocType_HalfFoldVerticalCard = 1,
        DocType_HalfFoldHorizontalCard = 2,
        DocType_QuarterFoldVerticalCard = 3,
        DocType_QuarterFoldHorizontalCard = 4,
        DocType_MultiHalfFoldVerticalCard = 5,
        DocType_MultiHalfFoldHorizontalCard = 6,
        DocType_MultiQuarterFoldVerticalCard = 7,
        DocType_MultiQuarterFoldHorizontalCard = 8,
        DocType_ZFoldVertical = 9,
        DocType_ZFoldHorizontal = 10,
        DocType_BrochureVertical = 11,
        DocType_BrochureHorizontal = 12,
        DocType_PostCard = 13,
        DocType_BusinessCard = 14,
        DocType_SpecialMarks = 15,
        DocType_Item = 16,
        DocType_Face = 17,
        DocType_Spine = 18,
        DocType_Undefined = 19
    }
}
