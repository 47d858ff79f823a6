/*
 * Presents a native common event record as managed event arguments with its two message
 * parameters. The constructor views the base class's native pointer as the common-event type. When
 * that pointer is null, wParam returns 0 and lParam returns IntPtr.Zero.
 */
namespace RalteTec.GeoMap
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	public class CommonEventArgs : GISEventArgs
	{
		protected unsafe CGCommonEventArgs* m_ptNative;

		public unsafe CommonEventArgs(int handle)
			: base(new IntPtr(handle))
		{
			int num = 0;
			try
			{
				if (m_native != null)
				{
					m_ptNative = (CGCommonEventArgs*)m_native;
					num = 1;
				}
				else
				{
					m_ptNative = null;
					num = 4;
				}
			}
			finally
			{
				// num stays 0 only if an exception interrupts the try, so the base is disposed
				// before that exception leaves the constructor.
				if (num == 0)
				{
					base.Dispose(true);
				}
			}
		}

		private void ReleaseNative()
		{
		}

		private void ReleaseManaged()
		{
			ReleaseNative();
		}

		public unsafe int wParam
		{
			get
			{
				int result;
				if (m_ptNative != null)
				{
					result = Module1.GetCommonEventWParam((CGCommonEventArgs*)m_ptNative);
				}
				else
				{
					result = 0;
				}
				return result;
			}
		}

		public unsafe IntPtr lParam
		{
			get
			{
				return m_ptNative == null ? IntPtr.Zero : new IntPtr((void*)Module1.GetCommonEventLParam((CGCommonEventArgs*)m_ptNative));
			}
		}

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// The finally makes base.Dispose run even if releasing this layer throws.
				try
				{
					ReleaseManaged();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					ReleaseNative();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}
}
