using System;

namespace EngineInterop
{
	/// <summary>
	/// Interop layer implementation of the DuplexPrintingController class 
	/// so that we can choose whether to print duplex
	/// </summary>
	public class DuplexPrintingControllerInterop : IDisposable
	{
		#region Native Interface
		#endregion Native Interface

		private void OnDispose()
		{
		}

		/// <summary>
		/// Cleanup runs only on an explicit Dispose. A finalizer call with disposing false does
		/// nothing.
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
	}

	
}
