using System;
using System.Collections.Generic;
using ContentManagement.DataModel;
using ContentManagement.Interface;

namespace AlreVio
{
    /// <summary>
    /// A quote of the quote catalogue. The whole text is its Name: the parts (front, inside left,
    /// inside right) are separated by the literal text \011 and line breaks are written \010.
    /// </summary>
    public class QuoteContent : Content, IQuoteSupport
    {
        public const string SectionSeparator = @"\011";
        public const string LineBreak = @"\010";

        public IList<string> Sections
        {
            get
            {
                List<string> sections = new List<string>();
                if (!string.IsNullOrEmpty(Name))
                {
                    foreach (string part in Name.Split(new string[] { SectionSeparator }, StringSplitOptions.None))
                    {
                        sections.Add(part.Replace(LineBreak, Environment.NewLine));
                    }
                }
                return sections;
            }
        }

        public override string ToString()
        {
            return string.Join(Environment.NewLine, Sections);
        }
    }
}
