/*
 * Picks a display name for the current UI culture from a dictionary of names keyed by language or
 * by culture. An exact match is returned at once. Otherwise each entry is ranked 0 to 2 by
 * GetRelatedness, and the first entry with the highest rank wins. An empty dictionary gives an
 * empty string. Both overloads share the ranking, and the CultureInfo overload converts its keys
 * to XmlLanguage tags first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Markup;
using System.Windows.Media;
using System.Globalization;

namespace Telranix.PhotoEffectUILib.Controls
{
    public static class NameDictionaryHelper
    {
        #region Public methods

        public static string GetDisplayName(LanguageSpecificStringDictionary nameDictionary)
        {
            XmlLanguage neutralUserLang = XmlLanguage.GetLanguage(CultureInfo.CurrentUICulture.IetfLanguageTag);

            string cmpName;
            if (nameDictionary.TryGetValue(neutralUserLang, out cmpName))
                return cmpName;

            int bestRel = -1;
            string bestName = string.Empty;
            foreach (KeyValuePair<XmlLanguage, string> kp in nameDictionary)
            {
                int rel = GetRelatedness(kp.Key, neutralUserLang);
                // Because bestRel starts at -1, the first entry is always taken even at rank 0.
                // Strict "greater than" keeps the earliest entry among equal ranks.
                if (rel > bestRel)
                {
                    bestRel = rel;
                    bestName = kp.Value;
                }
            }
            return bestName;
        }

        public static string GetDisplayName(IDictionary<CultureInfo, string> nameDictionary)
        {
            string cmpName;
            // Tries an exact culture lookup before ranking the entries.
            if (nameDictionary.TryGetValue(CultureInfo.CurrentUICulture, out cmpName))
                return cmpName;

            int bestRel = -1;
            string bestName = string.Empty;
            XmlLanguage userLang = XmlLanguage.GetLanguage(CultureInfo.CurrentUICulture.IetfLanguageTag);
            foreach (KeyValuePair<CultureInfo, string> kp in nameDictionary)
            {
                int rel = GetRelatedness(XmlLanguage.GetLanguage(kp.Key.IetfLanguageTag), userLang);
                if (rel > bestRel)
                {
                    bestRel = rel;
                    bestName = kp.Value;
                }
            }
            return bestName;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Returns 2 when the key tag is a prefix of the user's tag ("en" for "en-US") or equals
        /// the user's neutral culture. Returns 1 when the user's tag, minus its last subtag,
        /// prefixes the key ("en" for key "en-GB") or the key's parent is the user's neutral
        /// culture. Tags that CultureInfo rejects throw ArgumentException and rank 0.
        /// </summary>
        private static int GetRelatedness(XmlLanguage keyLang, XmlLanguage userLang)
        {
            try
            {
                CultureInfo keyCulture = CultureInfo.GetCultureInfoByIetfLanguageTag(keyLang.IetfLanguageTag);

                CultureInfo userCulture = CultureInfo.GetCultureInfoByIetfLanguageTag(userLang.IetfLanguageTag);
                // A specific culture such as en-US is replaced by its neutral parent en.
                if (!userCulture.IsNeutralCulture)
                    userCulture = userCulture.Parent;

                if (IsPrefixOf(keyLang.IetfLanguageTag, userLang.IetfLanguageTag) || userCulture.Equals(keyCulture))
                    return 2;

                if (IsPrefixOf(TrimSuffix(userLang.IetfLanguageTag), keyLang.IetfLanguageTag) || userCulture.Equals(keyCulture.Parent))
                    return 1;
            }
            catch (ArgumentException)
            {
            }

            return 0;
        }

        private static string TrimSuffix(string tag)
        {
            int index = tag.LastIndexOf('-');
            // Requiring index > 0 leaves a tag that has no hyphen, or starts with one, unchanged.
            // For example, "zh-Hant-TW" becomes "zh-Hant".
            if (index > 0)
                return tag.Substring(0, index);
            else
                return tag;
        }

        private static bool IsPrefixOf(string prefix, string tag)
        {
            // The prefix must be shorter than the tag and be followed by '-', so "en" matches
            // "en-US" but not "eng" or "en" itself. The comparison is ordinal and case-sensitive.
            return prefix.Length < tag.Length &&
                    tag[prefix.Length] == '-' &&
                    string.CompareOrdinal(prefix, 0, tag, 0, prefix.Length) == 0;
        }

        #endregion
    }
}
