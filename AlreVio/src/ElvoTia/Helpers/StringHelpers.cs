using System.Text.RegularExpressions;

namespace Helpers
{
    public static class StringHelpers
    {
        /// <summary>Any run of white space, for stripping it from entered numbers.</summary>
        public static readonly Regex WhiteSpace = new Regex(@"\s+", RegexOptions.Compiled);
    }
}
