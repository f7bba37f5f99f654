/*
 * Holds print dialog choices. The constructor sets FromPage and ToPage to -1 and PrintToFile to
 * false.
 */
namespace MonetData.Struct
{
    public class PrintDialogSetting
    {
        public PrintDialogSetting()
        {
            PrintToFile = false;
            FromPage = -1;
            ToPage = -1;
        }

        public bool PrintToFile { get; set; }

        public int FromPage { get; set; }

        public int ToPage { get; set; }
    }
}
