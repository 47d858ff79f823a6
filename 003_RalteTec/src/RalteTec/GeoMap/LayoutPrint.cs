namespace RalteTec.GeoMap
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Owns a native layout-print object through m_native and prints page layouts as raster images.
	/// </summary>
	public class LayoutPrint : System.IDisposable
	{
		private readonly LayoutPrintNativePtr m_native;

		public unsafe nint Handle => new System.IntPtr((void*)(CGLayoutPrint*)m_native);

		public unsafe void RasterPrint(string filename, PrintStyle style)
		{
			// A null native object or a null filename makes printing a no-op, with nothing
			// reported to the caller.
			if (0 == (nint)(CGLayoutPrint*)m_native || filename == null)
			{
				return;
			}

			sbyte* ptr = (sbyte*)Module1.ManagedString2UnmanagedStringA(filename);
			if (null != ptr)
			{
				Module1.RasterPrintLayout(LayoutPrintNativePtr.op_MemberSelection(m_native), ptr, (global::PrintStyle)style);
				// The converted name is freed only after the native call returns, so the engine
				// never reads freed memory.
				Module1.FreeUnmanagedMemory(ptr);
			}
		}

		public void Release()
		{
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// The native wrapper is disposed only on explicit disposal, and the finally block runs
			// it even if Release throws.
			if (disposing)
			{
				try
				{
					Release();
				}
				finally
				{
					((System.IDisposable)m_native).Dispose();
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
