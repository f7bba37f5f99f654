/*
 * Holds one integer zoom factor for callers to read and set.
 */
namespace MonetData.Struct
{
    public class ZoomProperty
    {
        /// <summary>
        /// Zoom倍率
        /// </summary>
        public int ZoomFactor { get; set; }
    }
}
