/*
 * Canvas whose IsEnable flag maps directly onto IsHitTestVisible, controlling whether it receives
 * input.
 */
using System.Windows.Controls;

namespace Telranix.PhotoEffectUILib.Base
{
    public class AdornerCanvas : Canvas
    {
        public bool IsEnable
        {
            get { return IsHitTestVisible; }
            set { IsHitTestVisible = value;}
        }
    }
}
