/*
 * Event-argument type built on GISEventArgs with its own native pointer field. Both release hooks
 * are empty, so disposal here does nothing beyond forwarding to the base.
 */
namespace RalteTec.GeoMap
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	public class GISCommonEventArgs : GISEventArgs
	{
		private unsafe CGGisCommonEventArgs* m_ptNative;

		private void ReleaseManaged()
		{
		}

		private void ReleaseNative()
		{
		}

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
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
