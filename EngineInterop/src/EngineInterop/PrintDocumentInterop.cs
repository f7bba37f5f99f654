/*
 * Wraps a native print document behind the IDisposable pattern. Explicit disposal goes through
 * OnDispose, which calls OnFinalize and then sets the disposed flag; the finalizer path calls
 * OnFinalize directly without setting it. The derived classes each pass a MonetDocumentInterop to
 * a base constructor, and only the document-based variant adds a method, which saves print
 * settings back to the origin document.
 */
using System;
using MonetData;
using MonetData.Enum;
using MonetData.Struct;

namespace EngineInterop
{
    /// <summary>
    /// Interop layer implementation of the PrintDocument class to hold the 
    /// native document and print view
    /// </summary>
    public partial class PrintDocumentInterop : IDisposable
    {
        /// <summary>
        /// Becomes true only after OnFinalize returns in OnDispose; if OnFinalize throws, it stays
        /// false.
        /// </summary>
        bool disposed = false;

        #region Native Interface
        private unsafe PrintDocument* m_pPrintDoc;
        #endregion Native Interface

        unsafe protected PrintDocument* GetDocument()
        {
            PrintDocument* pDoc = m_pPrintDoc;	// does not transfer ownership
            return pDoc;
        }

        private unsafe app_BasicDocument* m_pOrigDoc;


        /// <summary>
        /// Sets the flag after cleanup, so the flag means that cleanup actually finished.
        /// </summary>
        void OnDispose()
        {
            OnFinalize();
            disposed = true;
        }

        /// <summary>
        /// Both branches reach OnFinalize, but only the disposing branch records the disposed
        /// state.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                OnDispose();
            }
            else
            {
                OnFinalize();
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Suppressing finalization after Dispose(true) stops a later finalizer run from calling
        /// OnFinalize a second time.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // take this object off the finalization queue
            System.GC.SuppressFinalize(this);
        }
        #endregion
    }

    public class PrintDocumentOnDocDocumentInterop:PrintDocumentInterop
    {

        public PrintDocumentOnDocDocumentInterop(MonetDocumentInterop docInterop)
            : base(docInterop)
        {
        }

        /// <summary>
        /// Forwards to SavePrintSettingToOriginDoc without adding any logic of its own.
        /// </summary>
        public void SavePrintSetting()
        {
                              
            SavePrintSettingToOriginDoc();
        }
    }
    public class PrintDocumentOnBlankInterop : PrintDocumentInterop
    {

        public PrintDocumentOnBlankInterop(MonetDocumentInterop docInterop)
            : base(docInterop)
        {
        }
    }
    public class PrintDocumentOnBlankMailMergeIntrop : PrintDocumentInterop
    {
        
		public PrintDocumentOnBlankMailMergeIntrop(MonetDocumentInterop docInterop)
			: base(docInterop)
		{
		}        
    }
	public class PrintDocumentMailMergeIntrop : PrintDocumentInterop
	{
        
		public PrintDocumentMailMergeIntrop(MonetDocumentInterop docInterop)
			: base(docInterop)
		{
		}
	}
}
