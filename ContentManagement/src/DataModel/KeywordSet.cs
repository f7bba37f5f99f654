/*
 * Holds a keyword set in two forms at once, the encoded text and the decoded sorted id list, and
 * answers membership queries on it. Each constructor derives the other form through
 * KeywordIdListEncoding, and neither field is reassigned afterwards.
 */
using System;
using System.Collections.Generic;
using ContentManagement.BuildDatabase;
using ContentManagement.Interface;

namespace ContentManagement.DataModel
{
    public class KeywordSet : IKeywordSet
    {
        private string _value;
        private List<int> _idSet;

        public List<int> IdSet
        {
            get { return _idSet; }
        }

        public string Value
        {
            get { return _value; }
        }

        /// <summary>
        /// Value keeps the text exactly as given, while IdSet is null when the text holds no
        /// readable number.
        /// </summary>
        public KeywordSet(string value)
        {
            _value = value;
            _idSet = KeywordIdListEncoding.Decode(value);
        }

        /// <summary>
        /// The ids are copied and sorted before encoding, so the caller's list stays untouched.
        /// </summary>
        public KeywordSet(List<int> idSet)
        {
            _idSet = idSet == null ? null : new List<int>(idSet);
            if (_idSet != null) _idSet.Sort();
            _value = KeywordIdListEncoding.Encode(_idSet);
        }

        /// <summary>
        /// With bContainsAll the result is true unless some id is missing, so an empty query gives
        /// true. Otherwise the result is false until one id is found, so an empty query gives
        /// false.
        /// </summary>
        public bool Contains(IList<int> keywordIDs, bool bContainsAll)
        {
            bool bRingingTrue = bContainsAll;
            foreach (int keywordID in keywordIDs)
            {
                if (bContainsAll)
                {
                    if (Contains(keywordID))
                    {
                        continue;
                    }
                    bRingingTrue = false;
                    break;
                }
                else
                {
                    if (Contains(keywordID))
                    {
                        bRingingTrue = true;
                        break;
                    }
                }
            }

            return bRingingTrue;
        }

        public bool Contains(int keywordID)
        {
            bool bContained = false;
            // BinarySearch relies on the id list being sorted, which both constructors
            // guarantee.
            if (_idSet != null &&
                _idSet.BinarySearch(keywordID) >= 0)
            {
                bContained = true;
            }

            return bContained;
        }
    }
}
