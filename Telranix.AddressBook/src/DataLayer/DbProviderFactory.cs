/*
 * Provides two IDbImp back ends for the data layer: one for an Access file through the Jet OLE DB
 * provider and one for SQL Server Compact. Each back end builds its connection string and hands
 * out the matching DbProviderFactory. Each can delete the database file and decides whether the
 * database exists by trying to open a connection. Only the SQL Compact back end can create a
 * database: it creates the file and then builds the contact, reminder and schedule tables with
 * their indexes. The Access back end only accepts a database that already exists.
 */
#region Directives
using System;
using System.Data.Common;
using System.Data.OleDb;
using System.IO;

using System.Data.SqlServerCe; //you need to add the Refrence to the SqlServerCe

using Telranix.AddressBook.CommonUtil;
using Telranix.AddressBook.DataLayer.Exceptions;
using Telranix.AddressBook.DataLayer.Helper;
using System.Collections.Generic;

#endregion

namespace Telranix.AddressBook.DataLayer
{
    #region DB Imp

    /// <summary>
    /// Access Database Implement
    /// </summary>
    public class AccessDbImp : IDbImp
    {
        string _DatabaseName;

        public AccessDbImp(string databaseName)
        {
            _DatabaseName = databaseName;
        }

        #region IDbImp Members

        string IDbImp.GetConnectionString()
        {
            // The file path is appended as is after the Jet provider setting.
            string connectionText = @"Provider=Microsoft.Jet.OLEDB.4.0;User ID=Admin;Data Source=" + _DatabaseName;
            return connectionText;
        }

        void IDbImp.CreateDataBase()
        {
            string connectionText = ((IDbImp)this).GetConnectionString();

            if (DatabaseExist(connectionText))
            {
                return;
            }

            // Reached only when the Access file cannot be opened, because creating an Access
            // database is not supported.
            CommonUtil.ErrorAssert.IsTrue(false, "not implemented!");
        }

        /// <summary>
        /// Try to open the connection in order to determine database exist or not.
        /// NOTE: Should not use the qry that accesses table, because it causes exception on query & throw exception
        /// </summary>
        /// <returns></returns>
        public bool DatabaseExist(string connectionText)
        {
            CommonUtil.ErrorAssert.NotNull(connectionText, "connectionText can't be null");
            CommonUtil.ErrorAssert.IsTrue(connectionText.Length > 0, "connectionText can't be empty");

            try
            {
                using (DbConnection conn = OleDbFactory.Instance.CreateConnection())
                {
                    conn.ConnectionString = connectionText;
                    conn.Open();
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        void IDbImp.DeleteDataBase()
        {
            try
            {
                // Any file-system error is rethrown as DatabaseException with the original as the
                // inner exception.
                File.Delete(_DatabaseName);
            }
            catch (Exception ex)
            {
                throw new DatabaseException(ex.Message, ex);
            }
        }

        DbProviderFactory IDbImp.GetDbProviderFactory()
        {
            return System.Data.OleDb.OleDbFactory.Instance;
        }

        #endregion
    }

    /// <summary>
    /// SqlCe database imp.
    /// </summary>
    public class SqlCeDbImp : IDbImp
    {
        ConnectionInfo _connectionInfo;
        /// <summary>
        /// Mutable holder for the file name and password. GetConnectionString reads them on every
        /// call, so later changes affect the next connection.
        /// </summary>
        public class ConnectionInfo
        {
            string _databaseName;
            string _password; 
   
            public ConnectionInfo(string dbName, string password)
            {
                _databaseName = dbName;
                _password = password;
            }

            public string DatabaseName { get { return _databaseName; } set { _databaseName = value; } }
            public string Password { get { return _password; } set { _password = value; } }
        }
        public SqlCeDbImp(ConnectionInfo connectionInfo)
        {
            _connectionInfo = connectionInfo;
            if (_connectionInfo == null)
            {
                throw new System.ArgumentNullException("connectionInfo can't be null");
            }
        }
        /// <summary>
        /// Must run on a freshly created database. The contact, reminder and schedule tables are
        /// built in that order on one open connection.
        /// </summary>
        private void CreateTables()
        {
            using (DbConnection conn = SqlCeProviderFactory.Instance.CreateConnection())
            {
                conn.ConnectionString = ((IDbImp)this).GetConnectionString();
                conn.Open();

                CreateTable(conn, TableSchema.ContactTableSchema.TableName, TableSchema.ContactTableSchema.FieldList,TableSchema.ContactTableSchema.IndexList);
                CreateTable(conn, TableSchema.ContactEventReminderTableSchema.TableName, TableSchema.ContactEventReminderTableSchema.FieldList, TableSchema.ContactEventReminderTableSchema.IndexList);
                CreateTable(conn, TableSchema.ScheduleTableSchema.TableName, TableSchema.ScheduleTableSchema.FieldList, TableSchema.ScheduleTableSchema.IndexList);
            }
        }

        /// <summary>
        /// Creates the table with its primary key and then runs one statement for each index in
        /// indexList. Any failure is wrapped as DatabaseException with the message "Fail to create
        /// database".
        /// </summary>
        private void CreateTable(DbConnection connection, string tableName, FieldList fieldList, List<DbIndex> indexList)
        {
            try
            {
                using (DbCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandText = DbCommandFactory.GetBuildTableCommandText(tableName, fieldList, fieldList.PrimaryKeyName, fieldList.PrimaryKeyFieldName);
                    cmd.ExecuteNonQuery(); //create table
                    foreach (DbIndex index in indexList)
                    {
                        using (DbCommand cmdIndex = connection.CreateCommand())
                        {
                            cmdIndex.CommandText = DbCommandFactory.GetBuildIndexCommandText(tableName, index);
                            cmdIndex.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new DatabaseException("Fail to create database", ex);
            }
        }

        #region IDbImp Members

        string IDbImp.GetConnectionString()
        {
            // The database name is quoted and the locale is fixed at 1033. The password is
            // inserted unquoted and encryption is turned off.
            string connectionText = "Data Source='" + _connectionInfo.DatabaseName +
                                    "'; LCID=1033; Password=" + _connectionInfo.Password + " ; Encrypt = FALSE;";
            return connectionText;
        }

        void IDbImp.CreateDataBase()
        {
            try
            {
                string connectionText = ((IDbImp)this).GetConnectionString();
                // An existing database is left as it is, and its tables are not checked or
                // rebuilt.
                if (DatabaseExist(connectionText))
                {
                    return;
                }

                SqlCeEngine en = new SqlCeEngine(connectionText);
                en.CreateDatabase();

                CreateTables();

                // After the tables are built, one more connection is opened and closed with the
                // same connection string.
                using (DbConnection conn = SqlCeProviderFactory.Instance.CreateConnection())
                {
                    conn.ConnectionString = ((IDbImp)this).GetConnectionString();
                    conn.Open();
                }
            }
            catch (SqlCeException e)
            {
                throw new DatabaseException(e.Message, e);
            }
        }

        private bool DatabaseExist(string connectionText)
        {
            ErrorAssert.NotNull(connectionText, "connectionText can't be null");
            ErrorAssert.IsTrue(connectionText.Length > 0, "connectionText can't be empty");

            try
            {
                // A successful open proves the file exists and that the password works; any
                // exception returns false.
                using (DbConnection conn = SqlCeProviderFactory.Instance.CreateConnection())
                {
                    conn.ConnectionString = connectionText;
                    conn.Open();
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        void IDbImp.DeleteDataBase()
        {
            try
            {
                File.Delete(_connectionInfo.DatabaseName);
            }
            catch (Exception ex)
            {
                throw new DatabaseException(ex.Message, ex);
            }
        }

        DbProviderFactory IDbImp.GetDbProviderFactory()
        {
            return SqlCeProviderFactory.Instance;
        }

        #endregion
    }
    #endregion
}
