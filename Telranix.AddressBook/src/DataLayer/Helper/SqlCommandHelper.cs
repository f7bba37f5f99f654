/*
 * Produces the next integer key for a table by reading the current maximum of the given field.
 */
using System;

using System.Data.Common;
using System.Data.SqlServerCe;

using Telranix.AddressBook.DataLayer.Exceptions;
using Telranix.AddressBook.DataLayer.BusinessObject;

using Telranix.AddressBook.CommonUtil;
using Telranix.AddressBook.DataLayer.DataObject;

namespace Telranix.AddressBook.DataLayer.Helper
{
	class SqlCommandHelper
	{
		//for sqlce only
		internal static int GetNewID(DbConnection connection, string tableName, string fieldName)
		{
			DbCommand cmd = DbCommandFactory.SelectMaxID(connection, tableName, fieldName);
			object obj = cmd.ExecuteScalar();
			// An empty table yields DBNull and so ID 0; otherwise the result is the maximum plus
			// one, so 7 gives 8.
			int newID = obj == DBNull.Value ? 0 : Convert.ToInt32(obj) + 1;
			return newID;
		}
	}
}
