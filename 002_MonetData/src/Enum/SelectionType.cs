namespace MonetData.Enum
{
    /// <summary>
    /// Kind of the current selection; None means nothing is selected.
    /// </summary>
    public enum SelectionType
    {
        None,
        Multiple,
        BodyText,
        Calendar,
        VectorGraphic,
        RasterGraphic,
        Photo,
        PhotoGraphic,
        PhotoFrame,
        PhotoPlaceholder,
        Shape,
        TitleText,
        Group
    }
}
