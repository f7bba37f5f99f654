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
        DocType_Undefined = 19,
        // Names the content preview uses (013): wide folds open sideways, tall folds upwards.
        halfFoldTall = DocType_HalfFoldVerticalCard,
        halfFoldWide = DocType_HalfFoldHorizontalCard,
        quarterFoldTall = DocType_QuarterFoldVerticalCard,
        quarterFoldWide = DocType_QuarterFoldHorizontalCard,
        // Quote layouts of the greeting window (013): folded cards, folders and greeting cards have a front
        // and an inside left and right, tent cards a front and an inside top and bottom, post-its a
        // front and a back.
        PAFold_Card_Quote = 20,
        PAFold_Card_Quote_Landscape = 21,
        PAFolder_Quote = 22,
        PAFolder_Quote_Landscape = 23,
        PAGreeting_Card_Quote = 24,
        PAGreeting_Card_Quote_Landscape = 25,
        PATent_Card_Quote = 26,
        PATent_Card_Quote_Landscape = 27,
        PATent_Folder_Quote = 28,
        PATent_Folder_Quote_Landscape = 29,
        PATent_Greeting_Card_Quote = 30,
        PATent_Greeting_Card_Quote_Landscape = 31,
        PAPostit_Quote = 32,
        PAPostit_Quote_Legal = 33
    }
}
