namespace MonetData.Struct
{
    /// <summary>
    /// Sticker print values shared with native code.
    /// </summary>
    public class StickerPrintSetting
    {
        /// <remarks>
        /// Pls don't change the member name: It has to be consistent between the native code and MS code.
        /// </remarks>
        public int Denominator { get; set; }

        /// <summary>
        /// Nudge offsets for printing; no unit is stated here.
        /// </summary>
        public int NudgeVertical { get; set; }

        public int NudgeHorzontal { get; set; }
    }
}
