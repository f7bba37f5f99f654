/*
 * Lets the user pick one of several topics that share an index keyword, shown as a modal dialog.
 * Each list row shows a topic title and carries its URL in Tag. A double-click or Display copies
 * that URL into SelectedTopicUrl and sets DialogResult to true, which closes the dialog; Cancel
 * sets it to false.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WpfHelpViewer {
    public partial class MoreTopicsWindow : Window {
        public MoreTopicsWindow(ArrayList topicList) {
            InitializeComponent();

            // Null entries are skipped, and the first row is preselected so Display works without
            // a click.
            foreach (HtmlHelp.IndexTopic helpTopic in topicList) {
                if (helpTopic != null) {
                    var item = new ListBoxItem();
                    item.Content = helpTopic.Title;
                    item.Tag = helpTopic.URL;

                    listTopics.Items.Add(item);
                }
            }

            if (listTopics.Items.Count > 0) {
                listTopics.SelectedIndex = 0;
            }
        }

        public string SelectedTopicUrl { get; private set; }

        private void OnDblClickTopic(object sender, MouseButtonEventArgs e) {
            if (listTopics.SelectedItem != null) {
                ItemContainerGenerator icg = listTopics.ItemContainerGenerator;
                ListBoxItem lbItem = icg.ContainerFromItem(listTopics.SelectedItem) as ListBoxItem;

                // Only a double-click on the selected row itself counts.
                if (lbItem.IsMouseOver) {
                    string url = (listTopics.SelectedItem as ListBoxItem).Tag as string;
                    SelectedTopicUrl = url;

                    e.Handled = true;

                    DialogResult = true;
                }
            }
        }

        /// <summary>
        /// Returns true even with nothing selected; SelectedTopicUrl then stays null, which
        /// NavigateBrowser ignores.
        /// </summary>
        private void OnDisplay(object sender, RoutedEventArgs e) {
            if (listTopics.SelectedItem != null) {
                string url = (listTopics.SelectedItem as ListBoxItem).Tag as string;
                SelectedTopicUrl = url;
            }

            DialogResult = true;
        }

        private void OnCancel(object sender, RoutedEventArgs e) {
            DialogResult = false;
        }
    }
}
