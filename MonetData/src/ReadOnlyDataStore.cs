using System;
using System.Data;

[assembly: CLSCompliant(true)]
namespace MonetData
{
     /// <summary>Fixed20,Class ReadOnlyDataStore.</summary>
     /// <remarks>This is the read only base class for all of the standard MonetLib dataStore objects.
     /// You can load read only dataTables, combine read only dataTables, and create a table from
     /// the results.
     ///</remarks>
    public class ReadOnlyDataStore
    {

        /// <summary>
        /// CONSTRUCTOR
        /// You must pass in a IStoreReader that knows how to read the table.
        /// </summary>
        public ReadOnlyDataStore(IStoreReader s)
        {
            // A store with no reader could never load its table, so it is rejected here instead of
            // failing later in Data.
            if (s == null)
            {
                throw new ArgumentNullException();
            }
            m_reader = s;
        }

        /// <summary>
        /// Copy Ctor
        /// </summary>
        public ReadOnlyDataStore(ReadOnlyDataStore ds)
        {
            if (ds == null)
            {
                throw new ArgumentNullException();
            }

            // Reading ds.Data rather than ds.m_data forces the source to load first, so both
            // stores end up sharing one DataTable instance.
            m_data = ds.Data;
            // The reader is shared too; the copy never reloads unless m_data is null.
            m_reader = ds.m_reader;
        }
        /// <summary>
        /// data.
        /// </summary>	
        public virtual DataTable Data
        {
            get
            {
                // Lazy load: the reader runs only on first access, and the result is cached for
                // every later call, including any changes made to it.
                if (m_data == null)
                {
                    m_data = m_reader.LoadData();
                }
                return m_data;
            }
        }
        private IStoreReader m_reader;

        /// <summary>
        /// This is the underlying datatable for the data store.
        /// </summary>
        protected DataTable m_data;
    }
}
