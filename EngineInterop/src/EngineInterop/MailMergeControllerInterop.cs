/*
 * View-based controller whose Dispose(bool) override runs its own cleanup and then the base
 * cleanup.
 */
using System.Windows.Interop;
using System.Windows;

namespace EngineInterop
{
    public class MailMergeControllerInterop : ControllerBaseInterop
    {
        unsafe public MailMergeControllerInterop(app_BasicView* lpView) : base(lpView) { }
        unsafe private doc_CommandController* m_lpCommandController;

        private void DisposeManagedObjects()
        {
        }

        protected override void Dispose(bool b)
        {
            if (b)
            {
                // The finally block makes base.Dispose(true) run even if the local cleanup throws,
                // so the base view pointer is still cleared.
                try
                {
                    DisposeManagedObjects();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
