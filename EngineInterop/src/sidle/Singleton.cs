/*
 * Provides one lazily created shared instance that loads the address book data table on first
 * request and keeps it until the instance is deleted.
 */
using System;
using System.Data;
using System.Threading;
using Telranix.AddressBook;
namespace sidle
{
	internal class Singleton
	{
		protected static Singleton _instance;
		protected static Mutex mutex = new Mutex();
		protected DataTable m_pTable;

		/// <summary> 
		/// Implements lazy initialization with locks.
		/// Returns the single instance of Singleton.
		/// </summary>
		public static Singleton Instance()
		{
			// The unlocked check skips the mutex once the instance exists. The second check inside
			// the lock stops two threads that both saw null from creating two instances.
			if (null == _instance)
			{
				mutex.WaitOne();
				try
				{
					if (null == _instance)
					{
						_instance = new Singleton();
					}
				}
				finally
				{
					mutex.ReleaseMutex();
				}
			}
			return _instance;
		}
		public static void DeleteIntance()
		{
			if (null != _instance)
			{
				_instance.m_pTable = null;
				if (_instance is IDisposable)
				{
					(_instance as IDisposable).Dispose();
				}
				_instance = null;
			}
		}
		public DataTable GetData()
		{
			if (m_pTable == null)
			{
				m_pTable = AddressBookCore.GetAllData();
			}
			return m_pTable;
		}
		protected Singleton()
		{
		}
	}
}
