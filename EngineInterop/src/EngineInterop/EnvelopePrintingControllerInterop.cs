using System;

namespace EngineInterop
{
    /// <summary>
    /// Interop layer implementation of the EnvelopPrintingController class 
    /// so that we can handle it for UI
    /// </summary>
    public class EnvelopePrintingControllerInterop : IDisposable
    {
        #region Native Interface
        #endregion Native Interface

        private void OnDispose()
        {
        }

        /// <summary>
        /// Releases resources only when disposing is true. The finalizer path has nothing to
        /// release.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // release the resources here
                OnDispose();
            }
        }
        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            // take this object off the finalization queue
            System.GC.SuppressFinalize(this);
        }
        #endregion
    }


}
