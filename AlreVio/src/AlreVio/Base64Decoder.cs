using System;

namespace AlreVio
{
    /// <summary>
    /// Decodes Base64 text, such as the PNG thumbnail stored inside a saved project.
    /// </summary>
    public class Base64Decoder
    {
        private readonly char[] _source;

        public Base64Decoder(char[] input)
        {
            _source = input;
        }

        /// <summary>
        /// The decoded bytes. White space in the text is skipped; text that is not Base64 gives
        /// null.
        /// </summary>
        public byte[] GetDecoded()
        {
            if (_source == null)
            {
                return null;
            }

            char[] chars = new char[_source.Length];
            int count = 0;
            foreach (char c in _source)
            {
                if (!char.IsWhiteSpace(c))
                {
                    chars[count++] = c;
                }
            }

            try
            {
                return Convert.FromBase64CharArray(chars, 0, count);
            }
            catch (FormatException)
            {
                return null;
            }
        }
    }
}
