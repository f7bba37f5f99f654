/*
 * Describes one 2D shape effect by ID, name and image index, with an optional BitmapSource icon.
 */
using MonetData.Enum;
using System.Security.Cryptography;
using System.Windows.Media.Imaging;

namespace MonetData.Struct
{
    public class ShapeEffectDesc2D
    {
        /// <summary>
        /// ClientIcon starts null, since no argument supplies it, and is set only through its
        /// property.
        /// </summary>
        public ShapeEffectDesc2D(string id, string name, int imageIndex)
        {
            ClientIcon = null;
            ID = id;
            Name = name;
            ImageIndex = imageIndex;
        }
        
        public BitmapSource ClientIcon { get; set; }
        
        public string ID { get; set; }
        
        public string Name { get; set; }
        
        public int ImageIndex { get; set; }
    }
}
