/*
 * Describes one 3D shape effect by ID, name and image index, four integer values, and an optional
 * BitmapSource icon.
 */
using MonetData.Enum;
using System.Security.Cryptography;
using System.Windows.Media.Imaging;

namespace MonetData.Struct
{
    public class ShapeEffectDesc3D
    {
        /// <summary>
        /// Maps v0 through v3 one to one onto Var0 through Var3. ClientIcon starts null because no
        /// argument supplies it.
        /// </summary>
        public ShapeEffectDesc3D(string id, string name, int imageIndex, int v0, int v1, int v2, int v3)
        {
            ClientIcon = null;
            ID = id;
            Name = name;
            ImageIndex = imageIndex;
            Var0 = v0;
            Var1 = v1;
            Var2 = v2;
            Var3 = v3;
        }

        public BitmapSource ClientIcon { get; set; }

        public string ID { get; set; }

        public string Name { get; set; }

        public int ImageIndex { get; set; }

        public int Var0 { get; set; }

        public int Var1 { get; set; }

        public int Var2 { get; set; }

        public int Var3 { get; set; }
    }
}
