/*
 * Adds saving to the read-only store: when the table is first loaded, its row-changed,
 * column-changed, cleared and new-row events are hooked to handlers that set a dirty flag. Save
 * hands the table to the writer only when that flag is set. A copy shares the same table object
 * and hooks its own handlers onto it as well.
 */
using System.Data;

namespace MonetData
{
    /// <summary>
    /// Summary description for DataStore.
    /// </summary>
    /// 
    
    public class DataStore : ReadOnlyDataStore
    {

        /// <summary>
        /// CONSTRUCTOR
        /// You must pass in a IStoreReaderWriter that knows how to read/write the table.
        /// </summary>
        public DataStore(IStoreReaderWriter s) : base(s)
        {
            // The base constructor throws on a null argument, so m_writer is never null here; the
            // same object also acts as the base class reader.
            m_writer = s;
        }

        /// <summary>
        /// Copy Ctor
        /// </summary>
        /// <remarks>
        /// Shallow copy: the new DataStore shares the same m_data member.
        /// </remarks>
        public DataStore(DataStore ds) : base(ds)
        {
            // The base copy constructor filled m_data from ds.Data, which loads the table if
            // needed, but the loader can still return null.
            if (m_data != null)
            {
                m_data.RowChanged += new DataRowChangeEventHandler(RowChanged);
                m_data.ColumnChanged += new DataColumnChangeEventHandler(ColumnChanged);
                m_data.TableCleared += new DataTableClearEventHandler(TableCleared);
                m_data.TableNewRow += new DataTableNewRowEventHandler(NewRowAdded);
            }

            m_writer = ds.m_writer;
            // Copying the flag means changes already made through the source store are saved by
            // the copy too.
            m_dirty = ds.m_dirty;            
        }

        /// <summary>
        /// Each store hooked its own handlers onto the shared table, so this removes only this
        /// instance's handlers and leaves those of copies in place.
        /// </summary>
        ~DataStore()
        {
            if (m_data == null)
            {
                return;
            }
            m_data.RowChanged -= new DataRowChangeEventHandler(RowChanged);
            m_data.ColumnChanged -= new DataColumnChangeEventHandler(ColumnChanged);
            m_data.TableCleared -= new DataTableClearEventHandler(TableCleared);
            m_data.TableNewRow -= new DataTableNewRowEventHandler(NewRowAdded);
        }

        /// <summary>
        /// Data.
        /// </summary>	
        public override DataTable Data
        {
            get
            {
                // The handlers are hooked only on the call that finds no cached table, so repeated
                // reads never add them twice.
                DataTable temp = m_data;
                if (temp == null)
                {
                    // base.Data loads the table through the reader and caches it in m_data, so
                    // later reads take the non-null path.
                    temp = base.Data;
                    temp.RowChanged += new DataRowChangeEventHandler(RowChanged);
                    temp.ColumnChanged += new DataColumnChangeEventHandler(ColumnChanged);
                    temp.TableCleared += new DataTableClearEventHandler(TableCleared);
                    temp.TableNewRow += new DataTableNewRowEventHandler(NewRowAdded);
                }
                return temp;
            }
        }

        public void Save()
        {
            // If Data was never read, m_data is null and no handler has run, so nothing is
            // written.
            if (m_dirty)
            {
                m_writer.SaveData(m_data);
            }
        }

        private IStoreReaderWriter m_writer;
        /// <summary>
        /// Set by any of the four handlers below; nothing in this class sets it back to false.
        /// </summary>
        private bool m_dirty = false;

        #region Event Handler

        /// <summary>
        /// Every kind of table change goes to a handler like this one, and each only marks the
        /// store dirty.
        /// </summary>
        private void RowChanged(object sender
        , DataRowChangeEventArgs e)
        { 
            m_dirty = true;
        }

        private void ColumnChanged(object sender
        , DataColumnChangeEventArgs e)
        {
            m_dirty = true;
        }

        private void TableCleared(object sender
        , DataTableClearEventArgs e)
        {
            m_dirty = true;
        }

        private void NewRowAdded(object sender
        , DataTableNewRowEventArgs e)
        {
            m_dirty = true;
        }
        #endregion

    }
}
