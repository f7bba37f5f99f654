/*
 * Holds label print options: a merge flag, a denominator, vertical and horizontal nudges, a repeat
 * count and list, and the starting row and column. It also holds limits on rows, columns and
 * repeats. The constructor sets nothing, so every integer starts at 0.
 */
using MonetData.Enum;

namespace MonetData.Struct
{
    public class LabelPrintSetting
    {
        public LabelPrintSetting()
        { }

        public bool IsMerged { get; set; }

        public int Denominator { get; set; }

        public int NudgeVertical { get; set; }

        public int NudgeHorzontal { get; set; }

        public int RepeatCount { get; set; }

        public int RepeatList { get; set; }

        public int StartingRow { get; set; }

        public int StartingColumn { get; set; }

        public int MaxRows { get; set; }

        public int MaxColummns { get; set; }

        public int MaxRepeatCount { get; set; }
    }
}
