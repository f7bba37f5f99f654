/*
 * Holds data for one animation face: a face name, a sound name, a seconds value kept as text, and
 * a numeric frame start time.
 */
namespace MonetData.Struct
{
    /// <summary>
    /// animation的資訊
    /// </summary>
    public class EcardFaceData
    {
        public string FaceName { get; set; }

        public string SoundName { get; set; }

        public string Seconds { get; set; }

        public long FrameStartTime { get; set; }
    }
}
