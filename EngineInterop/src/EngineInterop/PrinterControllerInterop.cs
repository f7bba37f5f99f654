using System;
using MonetData;
using MonetData.Enum;

namespace EngineInterop
{
	/// <summary>
	/// Interop layer implementation of the PrinterController class to hold the 
	/// native document and print view
	/// </summary>
	public class PrinterControllerInterop : IDisposable
	{
        private static MonetData.Struct.PrinterSetting _printerSetting = null;

		#region Native Interface
		#endregion Native Interface

		private void OnDispose()
		{
		}
		
        /// <summary>
        /// Treats nHDev as a global memory handle. It returns false if the handle cannot be locked,
        /// and GlobalUnlock is called in both cases.
        /// </summary>
        public unsafe static bool InspectHDev(Int32 nHDev)
        {
            IntPtr ip = (IntPtr)nHDev;  // convert to pointer (opaque storage for native module 

            _devicemodeW* pdmw = (_devicemodeW*)Module1.GlobalLock((void*)ip);
            bool bRet = true;
            if (pdmw == null)
                bRet = false;
            Module1.GlobalUnlock((void*)ip);
            
            return bRet;
        }

        static PrinterControllerInterop()
        {
        }

		/// <summary>
		/// Runs OnDispose only on an explicit Dispose call; there is no finalizer work.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				// release the resources here
				OnDispose();
			}
		}

		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
			// take this object off the finalization queue
			System.GC.SuppressFinalize(this);
		}

		#endregion

        public PrinterControllerInterop()
        {
        }
    }

}
