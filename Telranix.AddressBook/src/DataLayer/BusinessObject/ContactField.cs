/*
 * Defines marker attributes for contact fields. ContactFieldAttribute carries two flags,
 * VisibleInSearchMenu and MailMerge. Both default to false and can be set through either
 * constructor or as named arguments in attribute syntax. NameFieldAttribute and
 * AddressFieldAttribute carry no data, so only their presence on a member matters.
 */
using System;

namespace Telranix.AddressBook.DataLayer.BusinessObject
{
    public class ContactFieldAttribute : Attribute
    {
        #region public constructor
        public ContactFieldAttribute()
        {
            _bAddressBookSearch = false;
            _bMailMerge = false;
        }

        /// <summary>
        /// The argument order is the search-menu flag first, then the mail-merge flag.
        /// </summary>
        public ContactFieldAttribute(bool bAddressBookSearch, bool bMailMerge)
        {
            _bAddressBookSearch = bAddressBookSearch;
            _bMailMerge = bMailMerge;
        }
        #endregion


        #region public properties
        public bool VisibleInSearchMenu
        {
            get
            {
                return _bAddressBookSearch;
            }

            set
            {
                _bAddressBookSearch = value;
            }
        }

        public bool MailMerge
        {
            get
            {
                return _bMailMerge;
            }

            set
            {
                _bMailMerge = value;
            }
        }
        #endregion


        private bool _bAddressBookSearch;
        private bool _bMailMerge;
    }
    public class NameFieldAttribute : Attribute
    {
    }
    public class AddressFieldAttribute : Attribute
    {
    }
}
