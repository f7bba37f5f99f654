using Telranix.AddressBook.CommonUtil;
using Telranix.AddressBook.DataLayer.Helper;

namespace Telranix.AddressBook.DataLayer.TableSchema
{
	/// <summary>
	/// This class is to make migration easier
	/// </summary>
	static class ContactTableSchemaForAccess
	{
		/// <summary>
		/// Only the table name is given here. No fields are listed.
		/// </summary>
		public static string TableName
		{
			get
			{
				return "Contacts";
			}
		}
	}
}
