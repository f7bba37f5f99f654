/*
 * Holds one StrExtractor instance shared within this assembly.
 */
namespace Telranix.PhotoEffectUILib.Helper
{
    using System.Windows;

    internal static class StringFinder
    {
        internal static StrExtractor StrDict = new StrExtractor();
    }
}
