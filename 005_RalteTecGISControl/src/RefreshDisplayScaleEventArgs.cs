using System;

namespace RalteTec.GISControl
{
	public class RefreshDisplayScaleEventArgs : IDisposable
	{
		private readonly NativeArgsWrapper m_native;

		/// <summary>
		/// Wraps the native arguments of a state-bar refresh event; they belong to the event that
		/// raised them, so disposing this object does not release them.
		/// </summary>
		public unsafe RefreshDisplayScaleEventArgs(IntPtr handle)
		{
			m_native = new NativeArgsWrapper();
			m_native.SetFreeFlag(false);
			m_native.Attach((CGCommonEventArgs*)handle.ToPointer());
		}

		public unsafe double DisplayScale
		{
			get
			{
				// Returns -1 when no native arguments are attached, so callers can tell that from
				// a real scale.
				if ((CGCommonEventArgs*)m_native==null)
					return -1;

				double* tmp = NativeArgsWrapper.MemberSelection(m_native)->get_lpDisplayScale();
				return *tmp;
			}
		}

		public void ReleaseManagedState()
		{
		}

		protected virtual void Dispose(bool bRelease)
		{
			if (bRelease)
			{
				// The native wrapper is disposed even if releasing managed state throws.
				try
				{
					ReleaseManagedState();
				}
				finally
				{
					((IDisposable)m_native).Dispose();
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}
}
