/*
 * Holds a native command-controller pointer from its public constructor; Dispose(true) nulls it
 * and Dispose suppresses finalization, while Dispose(false) does nothing.
 */
using System;

namespace EngineInterop
{
    public class CustomizeSpecialEffectControllerInterop: IDisposable
    {
        unsafe public CustomizeSpecialEffectControllerInterop(doc_CommandController* lpCommandController)
        {
            m_lpCommandController = lpCommandController;
        }
        /// <summary>
        /// Private, so outside code can only create instances through the pointer-taking
        /// constructor.
        /// </summary>
        private CustomizeSpecialEffectControllerInterop()
        {
        }
        unsafe private doc_CommandController* m_lpCommandController;

        unsafe private void DisposeManagedObjects()
        {
            m_lpCommandController = null;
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
