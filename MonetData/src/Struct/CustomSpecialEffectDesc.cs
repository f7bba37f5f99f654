/*
 * Names one custom special effect by integer ID, GUID string, name and variant type.
 */
using MonetData.Enum;

namespace MonetData.Struct
{
    public class CustomSpecialEffectDesc
    {
        public CustomSpecialEffectDesc()
        { 
        }

        /// <summary>
        /// Copies the four arguments into the properties. The parameterless constructor leaves
        /// zero, nulls and the enum default.
        /// </summary>
        public CustomSpecialEffectDesc(int ID, string guid, string name, CustomSpecialEffectVarType varType)
        {
            IdentifyID = ID;
            GUID = guid;
            Name = name;
            VariantType = varType;
        }
        
        public int IdentifyID { get; set; }

        public string GUID { get; set; }

        public string Name { get; set; }

        public CustomSpecialEffectVarType VariantType { get; set; }
    }
}
