using System;
using System.Collections.Generic;
using System.Windows.Data;
using ContentManagement.Interface;
using MonetData.Enum;
using MonetData.Struct;

namespace Telranix.PrintArtist.CustomControls
{
    /// <summary>
    /// Places the parts of a quote (front, inside left, inside right, as the quote catalogue
    /// stores them) on the pages of the document type: folded cards, folders and greeting cards
    /// get the three parts on their pages, a two-sided post-it gets front and back, any other
    /// document gets the whole text on its current page.
    /// </summary>
    public class QuoteItemToQuoteConverter : IValueConverter
    {
        public QuoteItemToQuoteConverter(PADocumentResourceBasedType documentType)
        {
            DocumentType = documentType;
        }

        public PADocumentResourceBasedType DocumentType { get; set; }

        /// <summary>
        /// A value that is not an IQuoteSupport gives null.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            IQuoteSupport item = value as IQuoteSupport;
            if (item == null)
                return null;

            IList<string> sections = item.Sections;
            Quote quote = new Quote();
            switch (DocumentType)
            {
                case PADocumentResourceBasedType.PAFold_Card_Quote:
                case PADocumentResourceBasedType.PAFold_Card_Quote_Landscape:
                case PADocumentResourceBasedType.PAFolder_Quote:
                case PADocumentResourceBasedType.PAFolder_Quote_Landscape:
                case PADocumentResourceBasedType.PAGreeting_Card_Quote:
                case PADocumentResourceBasedType.PAGreeting_Card_Quote_Landscape:
                case PADocumentResourceBasedType.PATent_Card_Quote:
                case PADocumentResourceBasedType.PATent_Card_Quote_Landscape:
                case PADocumentResourceBasedType.PATent_Folder_Quote:
                case PADocumentResourceBasedType.PATent_Folder_Quote_Landscape:
                case PADocumentResourceBasedType.PATent_Greeting_Card_Quote:
                case PADocumentResourceBasedType.PATent_Greeting_Card_Quote_Landscape:
                    SetSection(quote, QuotePositionType.pqFront, sections, 0);
                    SetSection(quote, QuotePositionType.pqInsLeft, sections, 1);
                    SetSection(quote, QuotePositionType.pqInsRight, sections, 2);
                    break;

                case PADocumentResourceBasedType.PAPostit_Quote:
                case PADocumentResourceBasedType.PAPostit_Quote_Legal:
                    SetSection(quote, QuotePositionType.pqFront, sections, 0);
                    List<string> back = new List<string>();
                    for (int i = 1; i < sections.Count; i++)
                    {
                        if (!string.IsNullOrEmpty(sections[i]))
                            back.Add(sections[i]);
                    }
                    if (back.Count > 0)
                        quote[QuotePositionType.pqBackPage] = string.Join(Environment.NewLine, back);
                    break;

                default:
                    List<string> all = new List<string>();
                    foreach (string section in sections)
                    {
                        if (!string.IsNullOrEmpty(section))
                            all.Add(section);
                    }
                    quote[QuotePositionType.pqContent] = string.Join(Environment.NewLine, all);
                    quote.CurrentPagePositionOnly = true;
                    break;
            }
            return quote;
        }

        private static void SetSection(Quote quote, QuotePositionType position, IList<string> sections, int index)
        {
            if (index < sections.Count && !string.IsNullOrEmpty(sections[index]))
                quote[position] = sections[index];
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
