/*
 * Pairs an integer thickness value with its display name, both set by the constructor and left
 * writable.
 */
namespace MonetData.Struct
{
	/// <summary>
	/// 定義單位 : mm
	/// 傳給C++  : pt
	/// </summary>
    public class ShapeOutlineThicknessDesc
    {
        public ShapeOutlineThicknessDesc(int var, string name)
		{
			value   = var;
            Name    = name;
		}

		public int value { get; set; }

        public string Name { get; set; }

    }
}
