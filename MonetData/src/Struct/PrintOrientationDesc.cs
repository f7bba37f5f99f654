/*
 * Names a print orientation by ID, short orientation code and display name. The constants are the
 * DEVMODE codes, 1 for portrait and 2 for landscape.
 */
namespace MonetData.Struct
{
    public class PrintOrientationDesc
    {
        public PrintOrientationDesc(int id, short orientation, string name)
        {
            IdentifyID = id;
            Orientation = orientation;
            Name = name;
        }

        public int IdentifyID { get; set; }

        public short Orientation { get; set; }

        public string Name { get; set; }

        public const short DMORIENT_PORTRAIT = 1;

        public const short DMORIENT_LANDSCAPE = 2;
    }
}
