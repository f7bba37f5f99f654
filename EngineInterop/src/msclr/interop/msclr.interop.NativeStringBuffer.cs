/*
 * Owns a native buffer pointer and releases it through Module1.zkv. Dispose and the finalizer both
 * end in _ptr_local, which frees only when the pointer is non-null and then nulls it, so a second
 * call does nothing. Dispose also suppresses finalization.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;

namespace msclr.interop
{
    internal class NativeStringBuffer : context_node_base, IDisposable
    {        
        ~NativeStringBuffer()
        {
            _ptr_local();
        }

        private void ReleaseBuffer()
        {
            _ptr_local();
        }

        private void _ptr_local()
        {
            unsafe
            {
                if (_ptr != null)
                {
                    Module1.zkv((void*)_ptr);
                    _ptr = null;
                }
            }
        }

        protected virtual void Dispose(bool b) 
        {
            if(b)
                ReleaseBuffer();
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

        /// <summary>
        /// Reset to null after release.
        /// </summary>
        unsafe private sbyte* _ptr;
    }
}
