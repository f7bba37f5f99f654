/*
 * Identifies an item by a path string, an integer index and a name.
 */
using MonetData.Enum;
using System;

namespace MonetData.Struct
{
    public class AEXLAXLocation
    {
        public string Path { get; set; }

        public int Index { get; set; }

        public string Name { get; set; }

    }
}
