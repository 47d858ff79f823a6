/*
 * Allocates a native analysis object when constructed and frees it through a SpatialAnalysisNative
 * on Dispose.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.Analysis.SpatialAnalysis
{
	public class SpatialAnalysis : IDisposable
	{
		private readonly SpatialAnalysisNative m_native;

		private bool m_bShowBar;

		/// <summary>
		/// Creates the native analysis object that this object owns and frees on dispose.
		/// </summary>
		public unsafe SpatialAnalysis()
		{
			m_native = new SpatialAnalysisNative();
			m_native.op_Assign((SpatialAnalysis2*)Module1.@new((uint)sizeof(SpatialAnalysis2)));
		}

		public void ReleaseManagedAnalysis()
		{
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
		{
			// Only the disposing path frees the native object, and the finally block frees it even
			// if the managed hook throws.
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
