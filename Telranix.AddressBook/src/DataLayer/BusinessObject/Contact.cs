/*
 * Models one address-book contact as an integer ID, seventeen text properties and a list of
 * reminder events, and defines ContactList, an observable collection of contacts. Every setter
 * except ReminderEvents stores the value and then raises PropertyChanged with the property's name.
 * That event can be subscribed to only through the INotifyPropertyChanged interface. Text getters
 * pass their field through ValueConvertHelper.NullToEmptyString. CopyTo and Equals both work
 * through those getters over the same seventeen fields and leave out ContactID and ReminderEvents.
 * The nested ReminderEventType only holds string constants.
 */
using System.Data.SqlServerCe;
using System.Collections.Generic;              
using System.ComponentModel;

namespace Telranix.AddressBook.DataLayer.BusinessObject
{
    public class Contact : INotifyPropertyChanged
    {
        /// <summary>
        /// String constants for kinds of reminder event; because they are const, their values are
        /// compiled into any code that reads them.
        /// </summary>
        public class ReminderEventType
        {
            public const string BirthDay = "Birthday";
            public const string Anniversary = "Anniversary";
            public const string SpecialOccasion = "SpecialOccasion";
        }

        /// <summary>
        /// Starts at -1 until a caller assigns an ID. CopyTo and Equals ignore it, so two contacts
        /// with different IDs can still compare equal.
        /// </summary>
        private int _contactID = -1;
        /// <summary>
        /// Every text field starts null, and its setter stores whatever it is given, null included,
        /// with no trimming or validation.
        /// </summary>
        private string _title = null;
        private string _firstName = null;
        private string _middleName = null;
        private string _lastName = null;
        private string _emailAddress = null;
        private string _address1 = null;
        private string _address2 = null;
        private string _city = null;
        private string _stateProvince = null;
        private string _zipPostalCode = null;
        private string _country = null;
        private string _phone = null;
        private string _mobile = null;
        private string _fax = null;
        private string _officePhone = null;
        private string _notes = null;
        private string _birthdayYYYYMMDD = null;

        /// <summary>
        /// Starts as an empty list owned by this contact. The ReminderEvents setter replaces it
        /// without raising PropertyChanged and accepts null.
        /// </summary>
        private List<ReminderEvent> _reminderEvents = new List<ReminderEvent>();

        /// <summary>
        /// Unlike the text properties, ContactID has no ContactField attribute, and its getter
        /// returns the raw field with no conversion.
        /// </summary>
        public int ContactID
        {
            get { return _contactID; }
            set 
            { 
                _contactID = value;
                RaisePropertyChangedEvent(new PropertyChangedEventArgs("ContactID")); 
            }
        }

        [ContactField(true, true)]
        public string Title
        {
            get { return ValueConvertHelper.NullToEmptyString(_title); }
            set 
            { 
                _title = value;
                RaisePropertyChangedEvent(new PropertyChangedEventArgs("Title")); 
            }
        }

        [ContactField(true, true)]
        [NameField]
        public string FirstName
        {
            get { return ValueConvertHelper.NullToEmptyString(_firstName); }
            set 
            { 
                _firstName = value;
                RaisePropertyChangedEvent(new PropertyChangedEventArgs("FirstName")); 
            }
        }


        [ContactField(true, true)]
        [NameField]
        public string MiddleName
        {
            get { return ValueConvertHelper.NullToEmptyString(_middleName); }
            set 
            { 
                _middleName = value;
                RaisePropertyChangedEvent(new PropertyChangedEventArgs("MiddleName")); 
            }
        }

        [ContactField(true, true)]
        [NameField]
        public string LastName
        {
            get { return ValueConvertHelper.NullToEmptyString(_lastName); }
            set 
            { 
                _lastName = value;
                RaisePropertyChangedEvent(new PropertyChangedEventArgs("LastName")); 
            }
        }

        [ContactField(true, true)]
        public string EmailAddress
        {
            get { return ValueConvertHelper.NullToEmptyString(_emailAddress); }
            set 
            { 
                _emailAddress = value;
                RaisePropertyChangedEvent(new PropertyChangedEventArgs("EmailAddress")); 
            }
        }

        /// <summary>
        /// Address1 and Address2 are the only properties whose first ContactField argument is
        /// false; every other annotated property passes true.
        /// </summary>
        [ContactField(false, true)]
        [AddressField]
        public string Address1
        {
            get { return ValueConvertHelper.NullToEmptyString(_address1); }
            set 
            { 
                _address1 = value;
                RaisePropertyChangedEvent(new PropertyChangedEventArgs("Address1")); 
            }
        }

        [ContactField(false, true)]
        [AddressField]
        public string Address2
        {
            get { return ValueConvertHelper.NullToEmptyString(_address2); }
            set 
            { 
                _address2 = value;
                RaisePropertyChangedEvent(new PropertyChangedEventArgs("Address2")); 
            }
        }

        [ContactField(true, true)]
        public string City
        {
            get { return ValueConvertHelper.NullToEmptyString(_city); }
            set 
            { 
                _city = value;
                RaisePropertyChangedEvent(new PropertyChangedEventArgs("City")); 
            }
        }

        [ContactField(true, true)]
        public string StateProvince
        {
            get { return ValueConvertHelper.NullToEmptyString(_stateProvince); }
            set 
            { 
                _stateProvince = value;
                RaisePropertyChangedEvent(new PropertyChangedEventArgs("StateProvince")); 
            }
        }


        [ContactField(true, true)]
        public string ZipPostalCode
        {
            get { return ValueConvertHelper.NullToEmptyString(_zipPostalCode); }
            set 
            { 
                _zipPostalCode = value;
                RaisePropertyChangedEvent(new PropertyChangedEventArgs("ZipPostalCode")); 
            }
        }


        [ContactField(true, true)]
        public string Country
        {
            get { return ValueConvertHelper.NullToEmptyString(_country); }
            set 
            { 
                _country = value;
                RaisePropertyChangedEvent(new PropertyChangedEventArgs("Country")); 
            }
        }

        [ContactField(true, true)]
        public string Phone
        {
            get { return ValueConvertHelper.NullToEmptyString(_phone); }
            set 
            { 
                _phone = value;
                RaisePropertyChangedEvent(new PropertyChangedEventArgs("Phone")); 
            }
        }

        [ContactField(true, true)]
        public string Mobile
        {
            get { return ValueConvertHelper.NullToEmptyString(_mobile); }
            set 
            { 
                _mobile = value;
                RaisePropertyChangedEvent(new PropertyChangedEventArgs("Mobile")); 
            }
        }

        [ContactField(true, true)]
        public string Fax
        {
            get { return ValueConvertHelper.NullToEmptyString(_fax); }
            set 
            { 
                _fax = value;
                RaisePropertyChangedEvent(new PropertyChangedEventArgs("Fax")); 
            }
        }


        [ContactField(true, true)]

        public string OfficePhone
        {
            get { return ValueConvertHelper.NullToEmptyString(_officePhone); }
            set 
            { 
                _officePhone = value;
                RaisePropertyChangedEvent(new PropertyChangedEventArgs("OfficePhone")); 
            }
        }

        [ContactField(true, true)]
        public string Notes
        {
            get { return ValueConvertHelper.NullToEmptyString(_notes); }
            set 
            { 
                _notes = value;
                RaisePropertyChangedEvent(new PropertyChangedEventArgs("Notes")); 
            }
        }

        /// <summary>
        /// The setter does no format check on this string. It carries no ContactField attribute,
        /// unlike the other text properties.
        /// </summary>
        public string BirthdayYYYYMMDD
        {
            get { return ValueConvertHelper.NullToEmptyString(_birthdayYYYYMMDD); }
            set 
            { 
                _birthdayYYYYMMDD = value;
                // The event reports the name "BirthdayYYYYMMDD". Listeners that filter by property
                // name see the property's own name.
                RaisePropertyChangedEvent(new PropertyChangedEventArgs("BirthdayYYYYMMDD")); 
            }
        }


        /// <summary>
        /// Returns the list itself, so a caller that adds or removes items changes this contact's
        /// reminders directly, and no PropertyChanged is raised.
        /// </summary>
        public List<ReminderEvent> ReminderEvents
        {
            get { return _reminderEvents; }
            set { _reminderEvents = value; }
        }

        public Contact()
        {
            // Required default constructor.
        }

        /// <summary>
        /// Assigns through the setters, so the names get the same handling as later edits.
        /// PropertyChanged fires, but no handler can be attached before construction ends, so
        /// nothing is notified.
        /// </summary>
        public Contact(string firstName, string lastName)
        {
            FirstName = firstName;
            LastName = lastName;
        }

        /// <summary>
        /// Joins the two getters with a comma and a space; for example, FirstName "Ann" and
        /// LastName "Lee" give "Ann, Lee".
        /// </summary>
        public override string ToString()
        {
            return (string) (FirstName + ", " + LastName);
        }

        /// <summary>
        /// Writes each of the seventeen text values onto the target through its setters, so the
        /// target raises PropertyChanged once per field. The target's ContactID and ReminderEvents
        /// stay as they were. A null target throws NullReferenceException.
        /// </summary>
        public void CopyTo(Contact contact)
        {
            contact.Title = this.Title;
            contact.FirstName = this.FirstName;
            contact.LastName = this.LastName;
            contact.MiddleName = this.MiddleName;
            contact.EmailAddress = this.EmailAddress;
            contact.Address1 = this.Address1;
            contact.Address2 = this.Address2;
            contact.City = this.City;
            contact.StateProvince = this.StateProvince;
            contact.ZipPostalCode = this.ZipPostalCode;
            contact.Country = this.Country;
            contact.Phone = this.Phone;
            contact.Mobile = this.Mobile;
            contact.Fax = this.Fax;
            contact.OfficePhone = this.OfficePhone;
            contact.Notes = this.Notes;
            contact.BirthdayYYYYMMDD = this.BirthdayYYYYMMDD;
        }

        /// <summary>
        /// Compares the same seventeen getter values as CopyTo using the string != operator, which
        /// is ordinal and case-sensitive; one differing field returns false. A null argument throws
        /// NullReferenceException. Because this overloads object.Equals rather than overriding it,
        /// List.Contains and other callers of object.Equals still compare references.
        /// </summary>
        public bool Equals(Contact contact)
        {
            if (
                this.Title != contact.Title ||
                this.FirstName != contact.FirstName ||
                this.LastName != contact.LastName ||
                this.MiddleName != contact.MiddleName ||
                this.EmailAddress != contact.EmailAddress ||
                this.Address1 != contact.Address1 ||
                this.Address2 != contact.Address2 ||
                this.City != contact.City ||
                this.StateProvince != contact.StateProvince ||
                this.ZipPostalCode != contact.ZipPostalCode ||
                this.Country != contact.Country ||
                this.Phone != contact.Phone ||
                this.Mobile != contact.Mobile ||
                this.Fax != contact.Fax ||
                this.OfficePhone != contact.OfficePhone ||
                this.Notes != contact.Notes ||
                contact.BirthdayYYYYMMDD != this.BirthdayYYYYMMDD
                )
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Backing delegate for the explicitly implemented PropertyChanged, so handlers can attach
        /// only through an INotifyPropertyChanged reference.
        /// </summary>
        private event PropertyChangedEventHandler _propertyChangedEvent;
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChangedEvent += value; }
            remove { _propertyChangedEvent -= value; }
        }
        /// <summary>
        /// Calls the attached handlers synchronously on the caller's thread, with this contact as
        /// sender. The null check skips the call when no handler is attached.
        /// </summary>
        private void RaisePropertyChangedEvent(PropertyChangedEventArgs e)
        {
            if (_propertyChangedEvent != null)
            {
                _propertyChangedEvent(this, e);
            }
        }
    }
	//end of Contact

	public class ContactList : System.Collections.ObjectModel.ObservableCollection<Contact>
    {
        /// <summary>
        /// ContactList adds nothing to ObservableCollection&lt;Contact&gt;. It raises
        /// CollectionChanged on add, remove and replace, but not when a property of a contained
        /// Contact changes.
        /// </summary>
        public ContactList()
        {
            // Required default constructor.
        }
    }
}
