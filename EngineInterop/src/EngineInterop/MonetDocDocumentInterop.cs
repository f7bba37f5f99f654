/*
 * Wraps a native doc_DocDocument pointer and clears it through Clear, either on Dispose or from
 * the finalizer. Dispose always calls Clear and suppresses finalization, so Clear runs once on
 * that path; the finalizer calls it only when the constructor's notNeedClear flag was false.
 */
using System;

namespace EngineInterop
{
    public partial class MonetDocDocumentInterop: IDisposable
    {
        private bool m_bNotNeedtoClear;
        unsafe public MonetDocDocumentInterop (doc_DocDocument* pDoc, bool notNeedClear)
        {
            m_bNotNeedtoClear = notNeedClear;
            _pRawDoc = pDoc;
        }
        unsafe public MonetDocDocumentInterop(doc_DocDocument* pDoc)
        {
            // The one-argument form keeps finalizer clearing on.
            m_bNotNeedtoClear = false;
            _pRawDoc = pDoc;
        }
        private void DisposeManagedObjects()
        {
            Clear();
        }

        ~MonetDocDocumentInterop()
        {
            if (!m_bNotNeedtoClear)
            {
                Clear();
            }
        }

        unsafe private doc_DocDocument* _pRawDoc;
        unsafe public doc_DocDocument* GetRawDoc()
        {
            return _pRawDoc;
        }
        protected virtual void Dispose(bool b)
        {
            if(b)
                DisposeManagedObjects();
        }        
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
