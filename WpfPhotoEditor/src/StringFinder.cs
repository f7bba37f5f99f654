/*
 * Holds one shared StrExtractor instance, created by the static field initializer.
 */
using System .Text ;

namespace WpfPhotoEditor 
{
    internal static class StringFinder
    {
        internal static StrExtractor StrDict = new StrExtractor();
    }
}
