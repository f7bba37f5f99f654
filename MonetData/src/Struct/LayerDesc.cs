/*
 * Describes one layer by index and name, with flags for current, visible, printable and locked.
 * Every flag starts false.
 */
using MonetData.Enum;
using MonetData.ObjectProperty.Base;

namespace MonetData.Struct
{
    public class LayerDesc
    {
        public int LayerIndex { get; set; }
        public bool IsCurrentLayer { get; set; }
        public string LayerName { get; set; }
        public bool Visible { get; set; }        
        public bool Printable { get; set; }
        public bool Locked { get; set; }
    }
}
