// Stand-in for the SoftActivate licensing SDK's KeyTemplate (not served): the layout of a licence key
// (groups of Base32 characters carrying dataSize bits of data followed by signatureSize bits of signature) and
// the public key its signature is checked against. No public key ships, so a template may hold none.
namespace SoftActivate.Licensing
{
    using System;

    public class KeyTemplate
    {
        /// <param name="numberOfGroups">groups of characters in a key</param>
        /// <param name="charactersPerGroup">Base32 characters a group</param>
        /// <param name="base64PublicKey">the raw public key in Base64; null or empty for none</param>
        /// <param name="xmlTemplate">a template in XML; not read here (callers pass null)</param>
        /// <param name="signatureSize">bits of signature in a key</param>
        /// <param name="dataSize">bits of data in a key</param>
        /// <param name="dataFieldName">the name the data is queried by</param>
        public KeyTemplate(int numberOfGroups, int charactersPerGroup, string base64PublicKey, string xmlTemplate,
            int signatureSize, int dataSize, string dataFieldName)
        {
            NumberOfGroups = numberOfGroups;
            CharactersPerGroup = charactersPerGroup;
            SignatureSize = signatureSize;
            DataSize = dataSize;
            DataFieldName = dataFieldName;
            if (!string.IsNullOrEmpty(base64PublicKey))
            {
                SetPublicKeyRawInternal(Convert.FromBase64String(base64PublicKey));
            }
        }

        public int NumberOfGroups { get; private set; }
        public int CharactersPerGroup { get; private set; }
        public int SignatureSize { get; private set; }
        public int DataSize { get; private set; }
        public string DataFieldName { get; private set; }

        /// <summary>The raw public key; null when the template has none.</summary>
        internal byte[] PublicKeyRaw { get; private set; }

        public void SetPublicKeyRawInternal(byte[] rawKey)
        {
            PublicKeyRaw = rawKey;
        }
    }
}
