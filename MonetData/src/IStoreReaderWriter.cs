/*
 * Extends the store reader contract with saving a DataTable back.
 */
using System.Data;

namespace MonetData
{
    public interface IStoreReaderWriter : IStoreReader
    {
        void SaveData(DataTable dt);
    }
}
