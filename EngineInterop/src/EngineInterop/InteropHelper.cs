/*
 * Empty public class with no fields or methods.
 */
using System.Windows;

namespace EngineInterop
{
    public class InteropHelper
    {
    }
}
