/*
 * Turns an IKeywordAnalyst into a list of KeywordState objects for its keywords that start with
 * "@", leaving out three keywords named in ConfigReader. Each entry carries the keyword without
 * its "@" and state None, the value KeywordsStateStore.Synchronize treats as a request to read the
 * stored state. Any other value, including null, gives an empty list, and converting back throws.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using PrintArtistNetShell.Keyword;
using ContentBroswer.Core;

namespace Telranix.PrintArtist.CustomControls
{
    /// <summary>
    /// 从内容分类转换到系统关键字的状态
    /// </summary>
    public class CategoryToSystemKeywordsStateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            List<KeywordState> retValue = new List<KeywordState>();
            IKeywordAnalyst keywordAnalyst = value as IKeywordAnalyst;
            if (keywordAnalyst != null)
            {
                foreach (string keyword in keywordAnalyst.GetSupportedKeywords())
                {
                    if (keyword.StartsWith("@"))
                    {
                        // The configured values are stripped of single quotes and lowercased. They
                        // are then compared with the whole lowercased keyword, "@" included, so
                        // they match only if they also begin with "@".
                        string kidLockKeyword = Telranix.PrintArtist.InterOp.ConfigReader.KidLockKeyword.Trim('\'').ToLower();
                        string kidStuffKeyword = Telranix.PrintArtist.InterOp.ConfigReader.KidStuffKeyWord.Trim('\'').ToLower();
                        string newFor2011Keyword = Telranix.PrintArtist.InterOp.ConfigReader.NewFor2011Keyword.Trim('\'').ToLower();

                        string lowerCasedKeyword = keyword.ToLower();
                        if (lowerCasedKeyword == kidLockKeyword
                            || lowerCasedKeyword == kidStuffKeyword
                            || lowerCasedKeyword == newFor2011Keyword)
                            continue ;

                        KeywordState kwState = new KeywordState();
                        kwState.Keyword = keyword.Substring(1);
                        kwState.State = KeywordState.UsageState.None;
                        retValue.Add(kwState);
                    }
                }
            }
            return retValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
