/*
 * Wraps a native MAPI session pointer held in m_pMapi, exposing log-off and an availability check,
 * and frees that pointer through Dispose.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace EngineInterop
{
	public class MAPIInterop : IDisposable
	{
		private unsafe mai_SimpleMAPI* m_pMapi;

		private void DisposeMembers()
		{
			CloseResources();
		}

		private unsafe void CloseResources()
		{
			// The session is disposed before its memory is deleted; the pointer is cleared
			// afterwards.
			if (m_pMapi == null)
			{
				// Returning on null lets Dispose run more than once without touching memory that
				// was already deleted.
				return;
			}
			Module1.DisposeMapi(m_pMapi);
			Module1.delete((void*)m_pMapi);
			m_pMapi = null;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool LogOff()
		{
			return Module1.LogOffMapi(m_pMapi);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool IsAvailable()
		{
			return Module1.IsMapiAvailable();
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				DisposeMembers();
				return;
			}
			CloseResources();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
