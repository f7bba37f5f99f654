/*
 * Identifies a selected object by its selection type and string ID.
 */
using MonetData.Enum;

namespace MonetData.Struct
{
    public class SelectedObject
    {
        public SelectionType Type { get; set; }

        public string ID { get; set; }
    }
}
