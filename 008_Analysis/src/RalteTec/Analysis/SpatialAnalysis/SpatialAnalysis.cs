using System;
using System.Runtime.InteropServices;

namespace RalteTec.Analysis.SpatialAnalysis
{
	public class SpatialAnalysis : IDisposable
	{
		private readonly SpatialAnalysisNative m_native;

		private bool m_bShowBar;

		public void ReleaseManagedAnalysis()
		{
		}

		/// <summary>
		/// The native wrapper is disposed in the finally block, so it runs even if the managed
		/// release step throws.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
		{
			if (p)
			{
				try
				{
					ReleaseManagedAnalysis();
				}
				finally
				{
					((IDisposable)m_native).Dispose();
				}
			}
		}

		public void Dispose()
		{
			Dispose(p: true);
			GC.SuppressFinalize((object)this);
		}
	}
}
