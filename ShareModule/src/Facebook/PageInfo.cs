using System;
using System.Windows.Media.Imaging;

namespace ShareModule.Facebook
{
    /// <summary>
    /// Class for holding information about summary pages
    /// </summary>
    public class PageInfo
    {
        /// <summary>
        /// Card description
        /// </summary>
        private string m_strDescription;

        /// <summary>
        /// Thumbnail of image
        /// </summary>
        private BitmapImage m_imageSource;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="description">The description</param>
        /// <param name="uri">The uri of the card image</param>
        public PageInfo(string description, string uri)
        {
            // The description is assigned first so it survives a failure. A malformed uri or an
            // image that fails to load leaves ImageSource null, and the constructor does not
            // throw.
            try
            {
                m_strDescription = description;
                m_imageSource = new BitmapImage(new Uri(uri));
                if (m_imageSource == null)
                {
                    m_imageSource = new BitmapImage();
                }
            }
            catch (Exception e)
            {
                e.ToString();
            }
        }

        /// <summary>
        /// Gets the description
        /// </summary>
        public string Description => m_strDescription;

        /// <summary>
        /// Gets the information about the image
        /// </summary>
        public BitmapImage ImageSource => m_imageSource;
    }
}
