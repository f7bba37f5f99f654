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
        Group,
        // A QR code; it is edited and replaced like a raster graphic (013).
        QRCode,
        // Names the main window and the colour picker use (013).
        SELECTION_NONE = None,
        SELECTION_TEXT = TitleText,
        SELECTION_SHAPE = Shape,
        SELECTIONNORMALTEXT = TitleText,
        SELECTIONGRAPHIC = RasterGraphic,
        SELECTIONVECTORGRAPHIC = VectorGraphic,
        SELECTIONQRCODE = QRCode,
        SELECTIONSHAPE = Shape,
        SELECTIONPHOTOFRAME = PhotoFrame,
        SELECTIONPHOTO = Photo,
        SELECTIONPHOTOFRAMEPHOTO = PhotoPlaceholder,
        Title = TitleText
    }
}
