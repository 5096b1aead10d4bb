/*
 * Holds an unmanaged pointer field that starts as null, and follows the standard dispose pattern,
 * suppressing finalization once disposed.
 */
using System;

namespace ManageLiteAV {

	public unsafe partial class CrashDump : IDisposable
	{
		public CrashDump()
		{
			m_oldExceptionFilter = null;
		}

		private void* m_oldExceptionFilter;

		private void xx()
		{

		}

		protected virtual void Dispose(bool disposing)
		{
		}

		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize(this);
		}
	}
}
