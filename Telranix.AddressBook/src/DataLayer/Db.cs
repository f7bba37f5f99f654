/*
 * Wraps a database back end supplied as an IDbImp. The constructor takes its provider factory and
 * has it create the database; connections are then built from that factory using the back end's
 * connection string. After DeleteDatabase clears the back end, connection, query and delete calls
 * throw DatabaseNotExistException.
 */
using System.Data.Common;

using Telranix.AddressBook.DataLayer.Exceptions;
using Telranix.AddressBook.CommonUtil;

using System.Data;

namespace Telranix.AddressBook.DataLayer
{
	public class Db
	{
		private IDbImp _dbImp;

		public Db(IDbImp dbImp)
		{
			_dbImp = dbImp;

			if (_dbImp == null)
				throw new DatabaseException("dbImp can't be null");

			_providerFactory = _dbImp.GetDbProviderFactory();

			CreateDatabase();
		}

		/// <summary>
		/// Called from the constructor, so an override runs before a derived class's own
		/// constructor body.
		/// </summary>
		protected virtual void CreateDatabase()
		{
			_dbImp.CreateDataBase();
		}

		public DbConnection CreateConnection()
		{
			if (_dbImp == null)
				throw new DatabaseNotExistException("dbImp has been set to null by DeleteDatabase(). Create another instance of Db to access a database.");

			DbConnection conn = _providerFactory.CreateConnection();
			conn.ConnectionString = _dbImp.GetConnectionString();
			return conn;
		}

		public DbConnection OpenConnection()
		{
			DbConnection conn = CreateConnection();
			conn.Open();
			return conn;
		}

		public void DeleteDatabase()
		{
			if(_dbImp == null)
				throw new DatabaseNotExistException("dbImp has been set to null by previous DeleteDatabase()");

			_dbImp.DeleteDataBase();
			_dbImp = null; // mark the instance as error state
		}

		/// <summary>
		/// Fill opens the command's connection itself when it is closed and leaves it closed again;
		/// the caller still owns cmd and its connection.
		/// </summary>
		internal DataTable GetDataTable(DbCommand cmd)
		{
			if (_dbImp == null)
				throw new DatabaseNotExistException("dbImp has been set to null by previous DeleteDatabase()");

			ErrorAssert.NotNull(cmd, "cmd can't be null");

			// dispose dataAdapter to release database file
			using (DbDataAdapter dataAdapter = _providerFactory.CreateDataAdapter())
			{
				dataAdapter.SelectCommand = cmd;
				DataTable dataTable = new DataTable();
				dataAdapter.Fill(dataTable);

				return dataTable;
			}
		}

		private DbProviderFactory _providerFactory;
	}
}
