/*
 * Maps alignment queries onto two base checks: the three centering queries return CanCenter, and
 * the two alignment queries return CanAlign. Callers get identical answers within each group,
 * whatever the axis asked about.
 */
using System.Runtime.InteropServices;

namespace EngineInterop
{
    public partial class ObjectAlignControllerInterop: ControllerBaseInterop
    {
        unsafe public ObjectAlignControllerInterop(app_BasicView* lpView)
            : base(lpView)
        {
        }

        [return: MarshalAs(UnmanagedType.U1)]
    	public bool CanCenterBoth()
    	{
            // The base prefix calls ControllerBaseInterop's member directly rather than any
            // override.
            return base.CanCenter();
    	}
        [return: MarshalAs(UnmanagedType.U1)]
    	public bool CanCenterHorizontally()
    	{
            return base.CanCenter();
    	}
        [return: MarshalAs(UnmanagedType.U1)]
    	public bool CanCenterVertically()
    	{
            return base.CanCenter();
    	}
        [return: MarshalAs(UnmanagedType.U1)]
    	public bool CanAlignHorizontally()
    	{
            return base.CanAlign();
    	}
        [return: MarshalAs(UnmanagedType.U1)]
    	public bool CanAlignVertically()
    	{
            return base.CanAlign();
        }
    }
}
