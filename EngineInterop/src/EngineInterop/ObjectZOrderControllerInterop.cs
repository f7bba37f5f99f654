/*
 * Answers z-order queries by reusing base checks: moving forward one step is allowed exactly when
 * bringing to front is, and moving backward when sending to back is.
 */
using System.Runtime.InteropServices;

namespace EngineInterop
{
    public partial class ObjectZOrderControllerInterop : ControllerBaseInterop
    {
        unsafe public ObjectZOrderControllerInterop(app_BasicView* lpView)
            : base(lpView)
        {
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool CanBringForward()
        {
            return base.CanBringToFront();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool CanSendBackward()
        {
            return base.CanSendToBack();
        }

        /// <summary>
        /// Invalid is the first member, so a default SelectionPosition value is Invalid.
        /// </summary>
        private enum SelectionPosition
        {
            Invalid, OnlyOne, Begin, Middle, End
        };
    }
}
