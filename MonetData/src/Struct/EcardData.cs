using System.Collections.Generic;

namespace MonetData.Struct
{
    /// <summary>
    /// Ecard的動畫資訊
    /// </summary>
    public class EcardData
    {
        /// <summary>
        /// Created empty with the object, so callers can add faces without a null check.
        /// </summary>
        public List<EcardFaceData> EcardFaceDataList = new List<EcardFaceData>();

        #region enumeration
        /// <summary>
        /// 播放速度
        /// </summary>
        public enum MovieTimingEnum : int
        {
            /// <summary>
            /// 慢速
            /// </summary>
            Slow = 0,

            /// <summary>
            /// 普通
            /// </summary>
            Normal = 1,

            /// <summary>
            /// 快速
            /// </summary>
            Fast = 2
        }
        #endregion
        /// <summary>
        /// Name of the music played behind the whole e-card, separate from the per-face SoundName
        /// values.
        /// </summary>
        public string EcardBackgoundMusicName { get; set; }

        /// <summary>
        /// 播放速度
        /// </summary>
        public MovieTimingEnum MovieTiming { get; set; }

        /// <summary>
        /// Movie file name kept alongside the face list and timing.
        /// </summary>
        public string AVIFileName { get; set; }

    }
}
