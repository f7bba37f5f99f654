/*
 * Contract for stores that load their contents as a DataTable.
 */
using System.Data;

namespace MonetData
{
    public interface IStoreReader
    {
        DataTable LoadData();
    }
}
