/*
 * Hosts a native print-preview view in WPF and hands subclasses the preview-view interface through
 * an overridable accessor that applies a fixed pointer offset. It holds background fields,
 * protected so subclasses can use them, and a view interop reference. Dispose follows the same
 * hook-then-base order used by the other hosts.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using MonetData;
using MonetData.Enum;
using System.Runtime.InteropServices;

namespace EngineInterop
{
	/// <summary>
	/// Interop: Access MonetDocument PrintPreview
	/// </summary>
	public partial class MonetPrintPreviewInterop : HwndHost
	{
		private void OnDispose()
		{
		}

		protected override void DestroyWindowCore(HandleRef hwnd)
		{
			// The Parent (HwndHost) class will handle the removal and destruction of the HWND		
		}

        protected unsafe virtual IPreviewView* GetNativePreviewView()
        {
            // we do *NOT* own the object.
            //
            MonetPrintPreviewView* pPrintPreview = _pRawPreviewView;
            // Adds a fixed byte offset to the raw view address to reach the interface; a null view
            // yields null. MonetDocumentPreviewInerop overrides this with its own view and a
            // different offset.
            IPreviewView* pView = (pPrintPreview != null) ? (IPreviewView*)((byte*)pPrintPreview + 0x138) : null;

            return pView;
        }
		
		/// <summary>
		/// Protected, so derived preview hosts share the same view interop reference.
		/// </summary>
		protected MonetViewInterop _view;

        protected MonetData.Enum.WorkspaceBackgroundType _bkgndType;
        protected uint _backgroundColor;
		protected uint _GradientColorStart;
		protected uint _GradientColorEnd;
		protected bool _bVerticalLinearGradient;

        private unsafe MonetPrintPreviewView* _pRawPreviewView;

		/// <summary>
		/// OnDispose runs inside try so that the base HwndHost disposal always follows it.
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
