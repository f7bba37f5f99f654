/*
 * Describes the Contact table: its name, an ordered list of seventeen columns with ContactID as
 * primary key, and two single-column indexes on first and last name. Every property builds new
 * DbField, DbIndex or FieldList objects on each read, so changing a returned object never affects
 * the next read.
 */
using System.Collections.Generic;
using Telranix.AddressBook.DataLayer.Helper;

namespace Telranix.AddressBook.DataLayer.TableSchema
{
    class ContactTableSchema
    {
        public static string TableName
        {
            get { return "Contact"; }
        }

        /// <summary>
        /// Column order follows the order of the Add calls; a new column property needs its own Add
        /// here or it is left out of the list.
        /// </summary>
        public static FieldList FieldList
        {
            get 
            {
                FieldList fl = new FieldList();
                fl.Add(ContactIDField);
                fl.Add(TitleField);
                fl.Add(FirstNameField);
                fl.Add(MiddleNameField);
                fl.Add(LastNameField);
                fl.Add(EmailAddressField);
                fl.Add(Address1Field);
                fl.Add(Address2Field);
                fl.Add(CityField);
                fl.Add(StateProvinceField);
                fl.Add(ZipPostalCodeField);
                fl.Add(CountryField);
                fl.Add(PhoneField);
                fl.Add(MobileField);
                fl.Add(FaxField);
                fl.Add(OfficeField);
                fl.Add(NotesField);
                
                // PrimaryKeyName is a fixed name separate from the column's name;
                // PrimaryKeyFieldName is taken from ContactIDField.Name, so it follows any rename
                // of that column.
                fl.PrimaryKeyName = "PKContactID";
                fl.PrimaryKeyFieldName = ContactIDField.Name;

                return fl;
            }
        }

        /// <summary>
        /// Only these two indexes are listed. Each one names its column through the field
        /// property's Name, so a rename carries over.
        /// </summary>
        public static List<DbIndex> IndexList 
        {
            get
            {
                List<DbIndex> indexList = new List<DbIndex>();
                indexList.Add(IndexFirstName);
                indexList.Add(IndexLastName);

                return indexList;
            }
        }

        public static DbIndex IndexFirstName
        {
            get { return new DbIndex("idxFirstName", FirstNameField.Name); }
        }
        public static DbIndex IndexLastName
        {
            get { return new DbIndex("idxLastName", LastNameField.Name); }
        }

        /// <summary>
        /// The primary key column, the only one built with IntNotNull.
        /// </summary>
        public static DbField ContactIDField
        {
            get { return new DbField("ContactID", DbDataType.IntNotNull); }
        }
        /// <summary>
        /// Text columns append a length to DbDataType.Nvarchar: 50 for names and most address
        /// parts, 100 for EmailAddress and Address2, and 25 for Phone, Mobile, Fax and Office.
        /// </summary>
        public static DbField TitleField
        {
            get { return new DbField("Title", DbDataType.Nvarchar + "(50)"); }
        }
        public static DbField FirstNameField
        {
            get { return new DbField("FirstName", DbDataType.Nvarchar + "(50)"); }
        }
        public static DbField MiddleNameField
        {
            get { return new DbField("MiddleName", DbDataType.Nvarchar + "(50)"); }
        }
        public static DbField LastNameField
        {
            get { return new DbField("LastName", DbDataType.Nvarchar + "(50)"); }
        }
        public static DbField EmailAddressField
        {
            get { return new DbField("EmailAddress", DbDataType.Nvarchar + "(100)"); }
        }
        public static DbField Address1Field
        {
            get { return new DbField("Address1", DbDataType.Nvarchar + "(50)"); }
        }
        public static DbField Address2Field
        {
            get { return new DbField("Address2", DbDataType.Nvarchar + "(100)"); }
        }
        public static DbField CityField
        {
            get { return new DbField("City", DbDataType.Nvarchar + "(50)"); }
        }
        public static DbField StateProvinceField
        {
            get { return new DbField("StateProvince", DbDataType.Nvarchar + "(50)"); }
        }
        public static DbField ZipPostalCodeField
        {
            get { return new DbField("ZipPostalCode", DbDataType.Nvarchar + "(50)"); }
        }
        public static DbField CountryField
        {
            get { return new DbField("Country", DbDataType.Nvarchar + "(50)"); }
        }
        public static DbField PhoneField
        {
            get { return new DbField("Phone", DbDataType.Nvarchar + "(25)"); }
        }
        public static DbField MobileField
        {
            get { return new DbField("Mobile", DbDataType.Nvarchar + "(25)"); }
        }
        public static DbField FaxField
        {
            get { return new DbField("Fax", DbDataType.Nvarchar + "(25)"); }
        }
        public static DbField OfficeField
        {
            get { return new DbField("Office", DbDataType.Nvarchar + "(25)"); }
        }
        /// <summary>
        /// Notes is the only column with no length suffix; it uses Ntext.
        /// </summary>
        public static DbField NotesField
        {
            get { return new DbField("Notes", DbDataType.Ntext); }
        }
    }
}
