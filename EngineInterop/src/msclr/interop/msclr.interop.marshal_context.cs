using System;
using System.Collections.Generic;
using System.Runtime;
using System.Runtime.CompilerServices;

namespace msclr.interop{
    /// <summary>
    /// Owns the objects queued in the cleanup list and disposes them together when disposed.
    /// </summary>
    internal class marshal_context: IDisposable
    {
        /// <summary>
        /// Entries that are not IDisposable are skipped; the list is never emptied, so a second
        /// Dispose disposes the same entries again.
        /// </summary>
        private void ReleaseCleanUpList()
        {
            object obj = null;
            System.IDisposable disposableObj;
            foreach (object tempObj in _clean_up_list) {
                obj = tempObj;

                // check to see if the object supports the IDisposable interface and
                // if so, then call the dispose method.
                disposableObj = obj as System.IDisposable;

                if (disposableObj != null) {
                    disposableObj.Dispose();
                } 
            }
        }

        /// <summary>
        /// A false argument releases nothing, so the queued objects are not cleaned up by
        /// finalization.
        /// </summary>
        protected virtual void Dispose(bool b)
        {
            if(b)
                ReleaseCleanUpList(); 
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// instantiate our linked list for holding all the objects we declare   
        // when users use marshal.as context
        internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();      
    }
}
