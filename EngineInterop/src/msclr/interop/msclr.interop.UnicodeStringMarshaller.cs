/*
 * Copies a managed string into unmanaged memory and writes the address into the caller's char
 * pointer. The block belongs to this object: Dispose or the finalizer frees it through _ptr_local,
 * and the caller's pointer must not be used after that.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace msclr.interop
{
    internal class UnicodeStringMarshaller : context_node_base, IDisposable
    {
        public unsafe UnicodeStringMarshaller(char **_to_object, string _from_object)
        { 
            // StringToHGlobalUni copies the UTF-16 characters plus a terminating null; a null
            // string yields IntPtr.Zero, so *_to_object becomes null and nothing is freed later.
            _ip = Marshal.StringToHGlobalUni(_from_object);
            *_to_object = (char *)_ip.ToPointer();
        }

        ~UnicodeStringMarshaller()
        {
            _ptr_local();
        }

        private void ReleaseString()
        {
            _ptr_local();
        }

        /// <summary>
        /// _ip is reset after freeing, so running this twice frees the block only once.
        /// </summary>
        private void _ptr_local()
        {
            if (_ip!= IntPtr.Zero)
            {
                Marshal.FreeHGlobal(_ip);
                _ip = IntPtr.Zero;
            }
        }

        protected virtual void Dispose(  bool b ) 
        {
            if(b)
                ReleaseString();
            else
            {
                _ptr_local();
            }
        }

       public void Dispose()
       {
           Dispose(true);
           System.GC.SuppressFinalize(this);
       }

       IntPtr _ip;
    }
}
