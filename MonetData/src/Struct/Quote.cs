/*
 * Maps each QuotePositionType to a text string through an indexer backed by a private dictionary,
 * with a CurrentPagePositionOnly flag.
 */
using MonetData.Enum;
using System.Collections.Generic;

namespace MonetData.Struct
{
    public class Quote
    {
        /// <summary>
        /// Reading a position never set returns null instead of throwing. Setting one overwrites
        /// earlier text. Setting null keeps the key, so Positions still lists it.
        /// </summary>
        public string this[QuotePositionType type]
        {
            get
            {
                if (!m_sectionDic.ContainsKey(type))
                {
                    return null;
                }
                return m_sectionDic[type];
            }
            set
            {
                m_sectionDic[type] = value;
            }
        }

        /// <summary>
        /// Returns a new array of the current keys, so later changes to the Quote do not alter an
        /// array already returned.
        /// </summary>
        public QuotePositionType[] Positions
        {
            get
            {
                return System.Linq.Enumerable.ToArray(m_sectionDic.Keys);
            }
        }

        public bool CurrentPagePositionOnly { get; set; }

        private Dictionary<QuotePositionType, string> m_sectionDic =
            new Dictionary<QuotePositionType, string>();
    }
}
