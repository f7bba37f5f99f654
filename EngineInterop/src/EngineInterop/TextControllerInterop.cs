/*
 * Text controller built on the base view pointer. SetViewFocus walks from the view context through
 * its view variables, text view and wrap view to the offscreen window handle, and gives that
 * window focus through Win32Exposure.SetFocus. The curve-effect queries all return true without
 * checking any state.
 */
using System;
using System.Windows.Interop;
using System.Windows;
using System.Runtime.InteropServices;

namespace EngineInterop
{
    public partial class TextControllerInterop:ControllerBaseInterop
    {
        unsafe public TextControllerInterop(app_BasicView *lpView):base(lpView)
        {
        }
        unsafe private void SetViewFocus()
        {            
            vcw_ViewContext* lpViewContext = GetViewContext();
            // With no view context the method returns without changing focus.
            if(lpViewContext != null)
            {
                vcw_ViewVars *lpViewVars = vcw_ViewContext.GetViewVariables(lpViewContext);
                vcw_TextView *lpTextView = vcw_ViewVars.GetTextView(lpViewVars);
                vcw_WrapView *lpWrapView = vcw_BasicTextView.GetWrapView(lpTextView);
                // The native handle value is wrapped in IntPtr so it can be passed to SetFocus.
                IntPtr hWnd = new IntPtr(vcw_TextWrapView.GetOffscreenWindowHandle(lpWrapView));
                Win32Exposure.SetFocus(hWnd);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
    	public bool CanCurveEffectUp()
    	{
            return true;
    	}
    	
        [return: MarshalAs(UnmanagedType.U1)]
    	public bool CanCurveEffectDown()
    	{
            return true;
        }
    	
        [return: MarshalAs(UnmanagedType.U1)]
    	public bool CanCurveEffectUpFixToPointSize()
    	{
            return true;
        }
    	
        [return: MarshalAs(UnmanagedType.U1)]
    	public bool CanCurveEffectDownFixToPointSize()
    	{
            return true;
        }
    }
}
