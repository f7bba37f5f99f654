/*
 * Defines the data layer's exception types. DatabaseException is the base for the table creation,
 * read, delete and update failures, so one catch of it covers all four. DatabaseNotExistException
 * derives straight from System.Exception, so such a catch does not see it; Db throws it once its
 * back end has been deleted. Each type offers the three usual constructors.
 */
using System;

namespace Telranix.AddressBook.DataLayer.Exceptions
{
	/// <summary>
	/// Db's constructor throws this directly when it is given no back end.
	/// </summary>
	public class DatabaseException : System.Exception
	{
		public DatabaseException()
		{
		}

		public DatabaseException(string message)
			: base(message)
		{
		}

		public DatabaseException(string message, System.Exception innerException)
			: base(message, innerException)
		{
		}
	}

	public class DatabaseNotExistException : System.Exception
	{
		public DatabaseNotExistException()
		{
		}

		public DatabaseNotExistException(string message)
			: base(message)
		{
		}

		public DatabaseNotExistException(string message, System.Exception innerException)
			: base(message, innerException)
		{
		}
	}


	public class CreateTableException : DatabaseException
	{
		public CreateTableException()
		{
		}

		public CreateTableException(string message)
			: base(message)
		{
		}

		public CreateTableException(string message, System.Exception innerException)
			: base(message, innerException)
		{
		}
	}

	public class ReadTableException : DatabaseException
	{
		public ReadTableException()
		{
		}

		public ReadTableException(string message)
			: base(message)
		{
		}

		public ReadTableException(string message, System.Exception innerException)
			: base(message, innerException)
		{
		}
	}

	public class DeleteRecordException : DatabaseException
	{
		public DeleteRecordException()
		{
		}

		public DeleteRecordException(string message)
			: base(message)
		{
		}

		public DeleteRecordException(string message, System.Exception innerException)
			: base(message, innerException)
		{
		}
	}

	public class UpdateRecordException : DatabaseException
	{
		public UpdateRecordException()
		{
		}

		public UpdateRecordException(string message)
			: base(message)
		{
		}

		public UpdateRecordException(string message, System.Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
