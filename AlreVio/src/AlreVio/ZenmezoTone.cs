using System.ComponentModel;

namespace AlreVio
{
    /// <summary>
    /// One tone of the quote catalogue (a row of its KeywordTable): the greeting window lists the
    /// tones as check boxes and searches the quotes by the ids of the selected ones.
    /// </summary>
    public class ZenmezoTone : INotifyPropertyChanged
    {
        private bool _isSelected;

        public ZenmezoTone(string name, int keywordID)
        {
            Name = name;
            KeywordID = keywordID;
        }

        public string Name { get; private set; }

        public int KeywordID { get; private set; }

        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    PropertyChangedEventHandler handler = PropertyChanged;
                    if (handler != null)
                        handler(this, new PropertyChangedEventArgs("IsSelected"));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public override string ToString()
        {
            return Name;
        }
    }
}
