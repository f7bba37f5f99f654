/*
 * Looks up display strings by key in a XAML string resource dictionary and turns the literal text
 * \r\n into real line breaks. The dictionary loads on the first lookup and is shared by every
 * instance, and StrDict hands out one instance that it creates on first use.
 */
using System.Windows;

namespace ShareModule
{
    public class ResDict
    {
        private static ResourceDictionary m_stringResourceDictionary;
        private static ResDict m_resDict;

        public ResDict()
        {
        }

        public string this[string key]
        {
            get
            {
                if (m_stringResourceDictionary == null)
                {
                    m_stringResourceDictionary = new ResourceDictionary();
                    m_stringResourceDictionary.Source = new System.Uri("/ShareModule;component/Resources/Strings.xaml", System.UriKind.RelativeOrAbsolute);
                }

                // A missing key or a non-string value gives null, which is returned unchanged.
                string str = m_stringResourceDictionary[key] as string;
                if(!string.IsNullOrEmpty(str))
                {
                    return str.Replace("\\r\\n", "\r\n");
                }
                return str;
            }
        }

        public static ResDict StrDict
        {
            get
            {
                if (m_resDict == null)
                {
                    m_resDict = new ResDict();
                }
                return m_resDict;
            }
        }
    }
}
