/*
 * Splits search text into terms and keeps double-quoted phrases whole. Phrases, and then single
 * words, are swapped in the text for numbered tokens such as "0", while the original pieces are
 * kept in a dictionary. The tokens are then read back in text order. Quotes come out as single
 * quotes, which the search engine's keyword lookup trims.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace ContentManagement.Client
{
    public class SearchStringParser
    {
        /// <summary>
        /// Tokens are numbered by dictionary size: 0, 1, 2 and so on. The returned token is padded
        /// with two spaces on each side so the later regex passes still see separate words.
        /// </summary>
        private static string PutItemIntoDictionary(Dictionary<string, string> dictionary, string sItem)
        {
            int nIndex = dictionary.Count;
            string sIndex = "  \"" + nIndex.ToString() + "\"  ";
            dictionary.Add(sIndex.Trim(), sItem);

            return sIndex;
        }

        private static string GetItemFromDictionary(Dictionary<string, string> dictionary, string sIndex)
        {
            string sGet = "";
            if (dictionary.Keys.Contains(sIndex)) sGet = dictionary[sIndex];

            return sGet;
        }

        public static System.Collections.Generic.List<string> SplitItemsBySearchText(string sSearchText)
        {
            if (string.IsNullOrEmpty(sSearchText))
                return null;

            Regex regReplace = new Regex(@"[\s]+");
            // Whitespace runs become two spaces and a space is added at each end, so each word has
            // its own space on both sides. The patterns consume the spaces they match, and with
            // shared single spaces they would skip every other word.
            string sSearchTextToSplit = regReplace.Replace(sSearchText, "  ");

            sSearchTextToSplit = " " + sSearchTextToSplit + " ";

            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            string sPattern = null;
            Regex reg = null;
            MatchCollection matches = null;

            // match keyword: "***"
            sPattern = " \"[^\"]+\" ";
            // With input "love song" rock, the phrase becomes token "0", rock becomes token "1",
            // and the result is the two terms 'love song' and rock.
            reg = new Regex(sPattern);
            matches = reg.Matches(sSearchTextToSplit);
            foreach (Match m in matches)
            {
                string sItem = m.Value;
                string sIndex = PutItemIntoDictionary(dictionary, sItem);
                sSearchTextToSplit = sSearchTextToSplit.Replace(sItem, sIndex);
            }

            // seperate by space for english
            sPattern = " [\\S]+ ";
            reg = new Regex(sPattern);
            matches = reg.Matches(sSearchTextToSplit);
            foreach (Match m in matches)
            {
                string sItem = m.Value;
                // A word that is already a token is found in the dictionary and left as is.
                string sIndex = GetItemFromDictionary(dictionary, sItem.Trim());
                if (string.IsNullOrEmpty(sIndex))
                {
                    sIndex = PutItemIntoDictionary(dictionary, sItem);
                    sSearchTextToSplit = sSearchTextToSplit.Replace(sItem, sIndex);
                }
            }

            sPattern = " \"[0-9]+\" ";
            reg = new Regex(sPattern);
            matches = reg.Matches(sSearchTextToSplit);
            System.Collections.Generic.List<string> sKeyWords = new System.Collections.Generic.List<string>();
            foreach (Match m in matches)
            {
                string sIndex = m.Value;
                string kw = GetItemFromDictionary(dictionary, sIndex.Trim());
                // Collapses the doubled spaces inside phrases back to single ones and turns double
                // quotes into single quotes.
                kw = kw.Replace("  ", " ");
                kw = kw.Replace("\"", "'");
                sKeyWords.Add(kw.Trim());
            }

            return sKeyWords;
        }
    }
}
