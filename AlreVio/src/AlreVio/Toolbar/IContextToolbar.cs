/*
 * Declares an internal toolbar contract whose only member gets or sets its WPF visibility.
 */
using System.Windows;

namespace AlreVio.Toolbar
{
    interface IContextToolbar
    {
        Visibility VisualStatus
        {
            get;
            set;
        }
    }
}
