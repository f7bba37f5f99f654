namespace ESDImageProcessor
{
    /// <summary>
    /// The image processor of the ESD edition that a graphic choice carries
    /// (ChooseGraphicParameter.EsdProcessor). Nothing reads or sets that field yet, so the class
    /// has no members of its own.
    /// </summary>
    public class ESDImgProcessor
    {
    }
}
