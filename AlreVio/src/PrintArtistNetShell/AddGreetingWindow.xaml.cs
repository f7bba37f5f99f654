/*
 * A dialog that lets the user pick a quote from a category tree filled from the quote root, with
 * tone checkboxes and a result list. Selecting a category rebinds the tone checkboxes and reruns
 * the search. Checking or unchecking a tone reruns the search for the current tree selection.
 * Selecting a result shows the OK button, and OK sets DialogResult so the caller can read
 * SelectedItem. QuoteItemToStringConverter gets the document type from the constructor and turns
 * each quote into labelled text whose sections depend on that type.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using ContentManagement.Interface;
using System.Collections.Generic;
using System.Windows.Data;
using MonetData.Struct;
using Telranix.PrintArtist.CustomControls;
using System.Globalization;
using MonetData.Enum;
using System.Diagnostics;
using Telranix.PrintArtist.InterOp;

namespace PrintArtistNetShell
{
    public partial class GreetingWindow : Window
    {

        /// <summary>
        /// docType is pushed into the converter resource so list entries are rendered for this
        /// document's layout; if the resource has another type, the as cast yields null and no type
        /// is set.
        /// </summary>
        public GreetingWindow(PADocumentResourceBasedType docType)
        {
            InitializeComponent();
            QuoteItemToStringConverter converter = this.FindResource("quoteItemToStringCnvt") as QuoteItemToStringConverter;
            if (converter != null)
            {
                converter.DocumentType = docType;
            }
            itemList.SelectionChanged += new SelectionChangedEventHandler(itemList_SelectionChanged);    
        }

        private void itemList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The OK button is visible only while an item is selected; replacing ItemsSource
            // clears the selection and hides it again.
            if (itemList.SelectedItem!=null)
            {
                Ok_Btn.Visibility = Visibility.Visible;
            }
            else
            {
                Ok_Btn.Visibility = Visibility.Collapsed;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Only the children of the quote root fill the tree; the root itself is not shown.
            CategoryTree.ItemsSource = AlreVio.ContentRoot.GenerateUICategory(AlreVio.ContentRoot.QuoteRoot).CategoryChildren;
            MoveToFirst();

            if (AlreVio.App.IsTrial)
            {
                Ok_Btn.Visibility = Visibility.Hidden;
                bdrTrialBanner.Visibility = Visibility.Visible;
            }
            // Whatever the trial branch set, the button starts collapsed, and only the selection
            // handler shows it again.
            Ok_Btn.Visibility = Visibility.Collapsed;
        }
        /// <summary>
        /// Expands the tree path named by the first top-level category's UIName. The call is queued
        /// at Background priority, so it runs after pending layout and rendering work, when the
        /// tree's item containers exist.
        /// </summary>
        protected void MoveToFirst()
        {
            if (CategoryTree.Items.Count > 0)
            {
                IUICategory item = CategoryTree.Items[0] as IUICategory;
                string pathToExpand = item.UIName;
                if (!string.IsNullOrEmpty(pathToExpand))
                {
                    this.Dispatcher.BeginInvoke(new System.Threading.ThreadStart(delegate
                    {
                        AlreVio.TreeViewHelper.ExpandPathTree(CategoryTree, pathToExpand);
                    }), System.Windows.Threading.DispatcherPriority.Background);
                }
            }
        }

        /// <summary>
        /// Null when nothing is selected or the item is not an IQuoteSupport; meant to be read
        /// after the dialog returns true.
        /// </summary>
        public IQuoteSupport SelectedItem
        {
            get
            {
                return itemList.SelectedItem as IQuoteSupport;
            }
        }

        private void tree_SelectedItemChanged(object sender,
                                             RoutedPropertyChangedEventArgs<Object> e)
        {
            // NewValue is null when the selection is cleared. In that case, and for any node that
            // is not a category, the previous tones and results stay as they are.
            IUICategory selectedCategory = e.NewValue as IUICategory;
            if (selectedCategory == null)
            {
                return;
            }
            // Limits the tones offered to those available in the chosen category and rebinds the
            // checkboxes to that set.
            KeywordsContainer.ItemsSource = AlreVio.ContentRoot.GetAvailableTonesInCategory(AlreVio.ContentRoot.AvailableQuoteTones, selectedCategory);
            // refresh quotes by using the selected tones
            IList<IContent> quoteList = GetSearchResult(selectedCategory);
            itemList.ItemsSource = quoteList;
        }

        /// <summary>
        /// Tone state is read from the shared ContentRoot.AvailableQuoteTones list at call time,
        /// not from any event arguments. The KeywordID of each tone with IsSelected set is
        /// collected, and an empty list is passed when no tone is selected.
        /// </summary>
        private IList<IContent> GetSearchResult(IUICategory cat)
        {
            List<int> targetTagIDs = new List<int>();
            foreach (AlreVio.ZenmezoTone tone in AlreVio.ContentRoot.AvailableQuoteTones)
            {
                if (tone.IsSelected)
                {
                    targetTagIDs.Add(tone.KeywordID);
                }
            }
            AlreVio.ZenmezoSearchEngine engine = new AlreVio.ZenmezoSearchEngine(AlreVio.ContentRoot.QuoteRoot);
            // The search text is empty, so only the category and the selected tone IDs go to the
            // engine.
            return engine.DoSearch(cat, "", targetTagIDs);
        }

        /// <summary>
        /// Unchecking does the same full refresh as checking: the search reruns for the current
        /// tree selection and the list is rebuilt rather than filtered in place.
        /// </summary>
        private void OnSystemKeywordUnChecked(object sender, RoutedEventArgs e)
        {
            CheckBox s = sender as CheckBox;
            IUICategory cat = CategoryTree.SelectedItem as IUICategory;
            if (cat != null || s!=null)
            {
                itemList.ItemsSource = GetSearchResult(cat);
            }
        }

        private void OnSystemKeywordChecked(object sender, RoutedEventArgs e)
        {
            CheckBox s = sender as CheckBox;
            IUICategory cat = CategoryTree.SelectedItem as IUICategory;
            if (cat != null || s != null)
            {
                itemList.ItemsSource = GetSearchResult(cat);
            }
        }

        private void OK_Button_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a window opened with ShowDialog closes it and makes
            // ShowDialog return true.
            DialogResult = true;
        }

        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            // Opens the upgrade address with the system's default handler; setting Handled stops
            // the hyperlink from navigating on its own.
            Process.Start(ConfigReader.UpgradeUrl);
            e.Handled = true;
              
        }
    }
    /// <summary>
    /// Turns an IQuoteSupport into display text whose labels and sections depend on DocumentType.
    /// </summary>
    public class QuoteItemToStringConverter : IValueConverter
    {
        /// <summary>
        /// Chooses the switch branch in Convert and is passed to QuoteItemToQuoteConverter, so it
        /// must be set before items are rendered.
        /// </summary>
        public PADocumentResourceBasedType DocumentType { get; set; }
        public object Convert(object value,
                                Type targetType,
                                object parameter,
                                CultureInfo culture)
        {
            string rt = "";
            IQuoteSupport item = value as IQuoteSupport;
            if (item != null)
            {
                // Delegates to QuoteItemToQuoteConverter to get a Quote whose parts are indexed by
                // QuotePositionType; if the result is not a Quote, the empty string is returned.
                MonetData.Struct.Quote q= new Telranix.PrintArtist.CustomControls.QuoteItemToQuoteConverter(DocumentType).Convert(item, null, null, null) as MonetData.Struct.Quote;
                if (q != null)
                {
                    string portion;
                    switch (this.DocumentType)
                    {

                        // Folded, folder and greeting card types show front, inside left and
                        // inside right, each under a header. For example, Front "Hi" and Inside
                        // Right "Bye" give "[Front]\nHi\n\n[Inside Right]\nBye", because each
                        // header carries its own leading newline on top of the joining one.
                        case PADocumentResourceBasedType.PAFold_Card_Quote:
                        case PADocumentResourceBasedType.PAFold_Card_Quote_Landscape:
                        case PADocumentResourceBasedType.PAFolder_Quote:
                        case PADocumentResourceBasedType.PAFolder_Quote_Landscape:
                        case PADocumentResourceBasedType.PAGreeting_Card_Quote:
                        case PADocumentResourceBasedType.PAGreeting_Card_Quote_Landscape:
                            portion = q[QuotePositionType.pqFront];
                            if (!string.IsNullOrEmpty(portion))
                            {
                                rt = "[Front]\n" + portion;
                            }

                            portion = q[QuotePositionType.pqInsLeft];
                            if (!string.IsNullOrEmpty(portion))
                            {
                                portion = "\n" + "[Inside Left]" + "\n" + portion;
                                // When Front was empty, rt is still "" and the portion is used
                                // alone, so the text begins with a newline.
                                rt = rt == "" ? portion : rt + "\n" + portion;
                            }

                            portion = q[QuotePositionType.pqInsRight];
                            if (!string.IsNullOrEmpty(portion))
                            {
                                portion = "\n" + "[Inside Right]" + "\n" + portion;
                                rt = rt == "" ? portion : rt + "\n" + portion;
                            }
                            break;

                        // Tent types read the same inside-left and inside-right slots but label
                        // them Top and Bottom.
                        case PADocumentResourceBasedType.PATent_Card_Quote:
                        case PADocumentResourceBasedType.PATent_Card_Quote_Landscape:
                        case PADocumentResourceBasedType.PATent_Folder_Quote:
                        case PADocumentResourceBasedType.PATent_Folder_Quote_Landscape:
                        case PADocumentResourceBasedType.PATent_Greeting_Card_Quote:
                        case PADocumentResourceBasedType.PATent_Greeting_Card_Quote_Landscape:
                            portion = q[QuotePositionType.pqFront];
                            if (!string.IsNullOrEmpty(portion))
                            {
                                rt = "[Front]\n" + portion;
                            }

                            portion = q[QuotePositionType.pqInsLeft];
                            if (!string.IsNullOrEmpty(portion))
                            {
                                portion = "\n" + "[Inside Top]" + "\n" + portion;
                                rt = rt == "" ? portion : rt + "\n" + portion;
                            }

                            portion = q[QuotePositionType.pqInsRight];
                            if (!string.IsNullOrEmpty(portion))
                            {
                                portion = "\n" + "[Inside Bottom]" + "\n" + portion;
                                rt = rt == "" ? portion : rt + "\n" + portion;
                            }
                            break;

                        // Post-it types show front and back page. The back header has no leading
                        // newline, so Front "A" and Back "B" give "[Front]\nA\n[Back]\nB".
                        case PADocumentResourceBasedType.PAPostit_Quote:
                        case PADocumentResourceBasedType.PAPostit_Quote_Legal:
                            portion = q[QuotePositionType.pqFront];
                            if (!string.IsNullOrEmpty(portion))
                            {
                                rt = "[Front]\n" + portion;
                            }

                            portion = q[QuotePositionType.pqBackPage];
                            if (!string.IsNullOrEmpty(portion))
                            {
                                portion = "[Back]\n" + portion;
                                rt = rt == "" ? portion : rt + "\n" + portion;
                            }
                            break;

                        // Other types use no headers. A non-empty Front replaces Content rather
                        // than joining it, and inside left, inside right and back page are then
                        // appended with newlines. For example, Content "C", Front "F" and InsRight
                        // "R" give "F\nR".
                        default:
                            portion = q[QuotePositionType.pqContent];
                            if (!string.IsNullOrEmpty(portion))
                            {
                                rt = portion;
                            }
                            portion = q[QuotePositionType.pqFront];
                            if (!string.IsNullOrEmpty(portion))
                            {
                                rt = portion;
                            }
                            portion = q[QuotePositionType.pqInsLeft];
                            if (!string.IsNullOrEmpty(portion))
                            {
                                rt = rt == "" ? portion : rt + "\n" + portion;
                            }
                            portion = q[QuotePositionType.pqInsRight];
                            if (!string.IsNullOrEmpty(portion))
                            {
                                rt = rt == "" ? portion : rt + "\n" + portion;
                            }
                            portion = q[QuotePositionType.pqBackPage];
                            if (!string.IsNullOrEmpty(portion))
                            {
                                rt = rt == "" ? portion : rt + "\n" + portion;
                            }
                            break;
                    }
                }
            }
            // Returns "" when value is not an IQuoteSupport, when conversion gives no Quote, or
            // when every portion read is empty.
            return rt;
        }

        /// <summary>
        /// Only one-way bindings can use this converter, because ConvertBack always throws.
        /// </summary>
        public object ConvertBack(object value,
                                    Type targetType,
                                    object parameter,
                                    CultureInfo culture)
        {
            throw new NotSupportedException();
        }

    }
}
