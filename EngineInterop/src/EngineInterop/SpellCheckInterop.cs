/*
 * Stores a native command-controller pointer and drops it on Dispose; disposal calls no native
 * code, and Dispose(false) does nothing.
 */
using System;

namespace EngineInterop
{
    public class SpellCheckInterop : IDisposable
    {
        unsafe public SpellCheckInterop(doc_CommandController* lpCommandController) 
        {
            m_pDocCommandController = lpCommandController;
        }
        unsafe private SpellCheckInterop()
        {
        }
        unsafe private  doc_CommandController* m_pDocCommandController;
        unsafe private void DisposeManagedObjects()
        {
            m_pDocCommandController = null;
        }
        protected virtual void Dispose(bool b)
        {
            if (b)
            {
                DisposeManagedObjects();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
