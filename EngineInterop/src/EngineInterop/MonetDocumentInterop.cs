/*
 * Holds an app_BasicDocument pointer that starts null and is set and read through SetRawDoc and
 * GetRawDoc. DisposeManagedObjects is empty, so disposing only suppresses finalization and leaves
 * the pointer as set.
 */
using System;

namespace EngineInterop
{
    public class MonetDocumentInterop : IDisposable
    {
        public MonetDocumentInterop()
        {
        }

        private void DisposeManagedObjects()
        {
        }

        unsafe private app_BasicDocument* _pRawDoc;
        unsafe public app_BasicDocument* GetRawDoc()
        {
            return _pRawDoc;
        }

        unsafe public void SetRawDoc(app_BasicDocument* pDoc)
        {
            _pRawDoc = pDoc;
        }
        protected virtual void Dispose(bool b)
        {
            if (b)
                DisposeManagedObjects();
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
