/*
 * Keeps the user's own name, address and contact details in one XML file and hands out a single
 * shared copy. GetInstance loads the file on the first call and caches the result in a static
 * field, so later calls skip the disk. If the file does not exist, it is first created with every
 * field empty. Changes to the returned object stay in memory until Save rewrites the whole file
 * from it. The file path is read once from Configuration.UserProfileFileName when the type is
 * first used.
 */
using System.IO;

using System.Xml;
using System.Xml.Serialization;

using Telranix.AddressBook.CommonUtil;

namespace Telranix.AddressBook.DataLayer.BusinessObject
{
    /// <summary>
    /// An empty namespace leaves the root element UserProfile without an XML namespace; each public
    /// property below becomes a child element of the same name.
    /// </summary>
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class UserProfile
    {
        [XmlElement]
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
            }
        }

        [XmlElement]
        public string FirstName
        {
            get
            {
                return _firstName;
            }
            set
            {
                _firstName = value;
            }
        }

        [XmlElement]
        public string MiddleName
        {
            get
            {
                return _middleName;
            }
            set
            {
                _middleName = value;
            }
        }

        [XmlElement]
        public string LastName
        {
            get
            {
                return _lastName;
            }
            set
            {
                _lastName = value;
            }
        }

        [XmlElement]
        public string Address1
        {
            get
            {
                return _address1;
            }
            set
            {
                _address1 = value;
            }
        }

        [XmlElement]
        public string Address2
        {
            get
            {
                return _address2;
            }
            set
            {
                _address2 = value;
            }
        }

        [XmlElement]
        public string City
        {
            get
            {
                return _city;
            }
            set
            {
                _city = value;
            }
        }

        [XmlElement]
        public string StateProvince
        {
            get
            {
                return _stateProvince;
            }
            set
            {
                _stateProvince = value;
            }
        }

        [XmlElement]
        public string ZipPostalCode
        {
            get
            {
                return _zipPostalCode;
            }
            set
            {
                _zipPostalCode = value;
            }
        }

        [XmlElement]
        public string Country
        {
            get
            {
                return _country;
            }
            set
            {
                _country = value;
            }
        }

        [XmlElement]
        public string EmailAddress
        {
            get
            {
                return _emailAddress;
            }
            set
            {
                _emailAddress = value;
            }
        }

        [XmlElement]
        public string Phone
        {
            get
            {
                return _phone;
            }
            set
            {
                _phone = value;
            }
        }
        
        [XmlElement]
        public string OfficePhone
        {
            get
            {
                return _officePhone;
            }
            set
            {
                _officePhone = value;
            }
        }
        
        [XmlElement]
        public string Mobile
        {
            get
            {
                return _mobile;
            }
            set
            {
                _mobile = value;
            }
        }


        [XmlElement]
        public string Fax
        {
            get
            {
                return _fax;
            }
            set
            {
                _fax = value;
            }
        }

        [XmlElement]
        public string Notes
        {
            get
            {
                return _notes;
            }
            set
            {
                _notes = value;
            }
        }

        /// <summary>
        /// this function behaves like the singleton pattern
        /// </summary>
        public static UserProfile GetInstance()
        {
			// Once loaded, the cached object is returned without rereading the file, so later
			// changes made to the file by other means are not picked up.
			if (null != _instance)
				return _instance;

            // The folder is created first so the writer below and a later Save can open the file;
            // CreateDirectory also builds any missing parent folders.
            string dir = Path.GetDirectoryName(m_xmlFileFullPath);
            if(!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            // A missing file is replaced by a freshly serialized default profile; because the
            // fields start as empty strings rather than null, every element is written, empty.
            if (!File.Exists(m_xmlFileFullPath))
            {
                XmlSerializer xmlFormat = new XmlSerializer(typeof(UserProfile));
                using (TextWriter writeFileStream = new StreamWriter(m_xmlFileFullPath))
                {
                    _instance = new UserProfile();

                    xmlFormat.Serialize(writeFileStream, _instance);
                    writeFileStream.Close();
                }
            }
			else
			{
				// The serializer builds a new UserProfile through its constructor and sets only
				// the elements found in the file, so absent elements keep their empty-string
				// defaults.
				XmlSerializer xmlFormat = new XmlSerializer(typeof(UserProfile));
				using (FileStream fileStream = new FileStream(m_xmlFileFullPath, FileMode.Open))
				{
					_instance = (UserProfile)xmlFormat.Deserialize(fileStream);
				}
			}

			// Checks the result of either branch before it is handed to the caller.
			ErrorAssert.NotNull(_instance, "UserProfile object can't be null");
		    return _instance;
        }

        /// <summary>
        /// Serializes this object, which need not be the cached instance, over the file at the
        /// shared path and replaces its whole contents. The folder is created only by GetInstance,
        /// so Save expects that to have run.
        /// </summary>
        public void Save()
        {
            XmlSerializer xmlFormat = new XmlSerializer(typeof(UserProfile));
            using (TextWriter writeFileStream = new StreamWriter(m_xmlFileFullPath))
            {
                xmlFormat.Serialize(writeFileStream, this);
                writeFileStream.Close();
            }
        }

        /// <summary>
        /// Empty-string defaults keep a new profile free of nulls and make the serializer write
        /// every element.
        /// </summary>
        private string _title = "";
        private string _firstName = "";
        private string _middleName = "";
        private string _lastName = "";
        private string _address1 = "";
        private string _address2 = "";
        private string _city = "";
        private string _stateProvince = "";
        private string _zipPostalCode = "";
        private string _country = "";
        private string _emailAddress = "";
        private string _phone = "";
        private string _officePhone = "";
        private string _mobile = "";
        private string _fax = "";
        private string _notes = "";

        /// <summary>
        /// Static initializer: the path is fixed when the class is first used, before GetInstance
        /// or Save run.
        /// </summary>
        private static string m_xmlFileFullPath = Configuration.UserProfileFileName;

        //this is a singleton pattern
        private static UserProfile _instance = null;
    }
}
