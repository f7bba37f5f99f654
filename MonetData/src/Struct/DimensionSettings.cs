/*
 * Describes one paper choice by number, name and sort order, with the sheet width and height as
 * floats.
 */
namespace MonetData.Struct
{
    public class DimensionSettings
    {
        public int PaperNumber { get; set; }

        public string PaperName { get; set; }

        public int PaperSortOrder { get; set; }

        public float PaperSheetWidth { get; set; }

        public float PaperSheetHeight { get; set; }
    }
}
