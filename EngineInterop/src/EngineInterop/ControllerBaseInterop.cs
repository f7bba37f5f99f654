/*
 * Base for the view-based controllers: it keeps one native view pointer, and disposal nulls it
 * without calling native code, while derived classes such as MailMergeControllerInterop extend
 * Dispose(bool).
 */
using System;
using System.Windows;
using System.Windows.Interop;

namespace EngineInterop
{
    public partial class ControllerBaseInterop: IDisposable
    {
        unsafe private ControllerBaseInterop()
        {
            m_lpView = null;
        }
        unsafe private void DisposeManagedObjects()
        {
            m_lpView = null;
        }

        unsafe private app_BasicView *m_lpView;

        protected virtual void Dispose(bool b)
        {
            // Release managed objects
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
