/*
 * Holds a Facebook profile's name and id for selection in the wizard. Only IsSelected raises
 * PropertyChanged, so bound views see selection changes but not later edits to Name or Id.
 */
using System.ComponentModel;

namespace ShareModule.Facebook
{
    public class FBProfile : INotifyPropertyChanged
    {
        private string m_strName;
        private string m_strId;
        private bool m_bIsSelected;

        public FBProfile()
        {
            Name = "";
            Id = "";
        }

        public FBProfile(string strName, string strId)
        {
            Name = strName;
            Id = strId;
        }

        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        public string Name { get => m_strName; set => m_strName = value; }

        public string Id { get => m_strId; set => m_strId = value; }

        public bool IsSelected
        {
            get => m_bIsSelected;
            set
            {
                m_bIsSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        /// <summary>
        /// Relative picture path built from Id; for Id "123" it gives "/123/picture".
        /// </summary>
        public string Picture => $"/{Id}/picture";

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
