/*
 * Declares what a database backend supplies: connection string, create, delete and provider
 * factory.
 */
using System.Data.Common;

namespace Telranix.AddressBook.DataLayer
{
	public interface IDbImp
	{
		string GetConnectionString();

		void CreateDataBase();

		void DeleteDataBase();

		DbProviderFactory GetDbProviderFactory();
	}
}
