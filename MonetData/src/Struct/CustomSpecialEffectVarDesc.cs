/*
 * Names one integer variable of a custom special effect by ID, name and value. The empty
 * constructor leaves zero and null.
 */
using MonetData.Enum;

namespace MonetData.Struct
{
    public class CustomSpecialEffectVarDesc
    {
        public CustomSpecialEffectVarDesc()
        { 
        }

        public CustomSpecialEffectVarDesc(int ID, string name, int var)
        {
            IdentifyID = ID;
            Name = name;
            Value = var;
        }

        public int IdentifyID { get; set; }

        public string Name { get; set; }

        public int Value { get; set; }
    }    
}
