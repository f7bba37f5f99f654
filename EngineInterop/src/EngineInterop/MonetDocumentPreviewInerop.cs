using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using MonetData;
using MonetData.Event;
using MonetData.Enum;
using MonetData.Struct;

namespace EngineInterop
{
	/// <summary>
	/// Interop layer implementation of the MonetDocumentPreview class to hold the 
	/// native document preview window and view
	/// </summary>
	public class MonetDocumentPreviewInerop : MonetPrintPreviewInterop
	{
		#region Native Interface
        private unsafe MonetDocumentPreviewView* m_pPreviewView;
		#endregion Native Interface

        private void OnDispose()
        {
        }

        /// <summary>
        /// Overrides the base version with this class's own native preview view and its own fixed
        /// offset. The result is null when no view exists, and it is not owned here.
        /// </summary>
        protected unsafe override IPreviewView* GetNativePreviewView()
        {
            // we do *NOT* own the object.
            //
            MonetDocumentPreviewView* pDocPrintPreview = m_pPreviewView;
            IPreviewView* pView = (pDocPrintPreview != null) ? (IPreviewView*)((byte*)pDocPrintPreview + 0x88) : null;

            return pView;

        }

        /// <summary>
        /// Same disposal order as the base class: local cleanup first, then the base chain. The
        /// base chain in turn disposes the HwndHost.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
                    this.OnDispose();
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
