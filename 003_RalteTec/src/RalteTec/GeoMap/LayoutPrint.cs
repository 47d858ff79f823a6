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

		/// <summary>
		/// A new layout printer owns a new native print object.
		/// </summary>
		public unsafe LayoutPrint()
		{
			m_native = new LayoutPrintNativePtr();
			m_native.Attach((CGLayoutPrint*)Module1.@new((uint)sizeof(CGLayoutPrint)));
		}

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

/// <summary>
/// Owning wrapper for a native layout-print object; it starts empty and owning, and deletes what it
/// holds when disposed.
/// </summary>
internal class LayoutPrintNativePtr : System.IDisposable
{
	private unsafe CGLayoutPrint* _ptr;
	private bool _bFree;

	public unsafe LayoutPrintNativePtr()
	{
		this._ptr = null;
		this._bFree = true;
	}

	private unsafe void ReleaseNative()
	{
		if (this._bFree && this._ptr != null)
		{
			Module1.delete(this._ptr);
		}
		this._ptr = null;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public unsafe LayoutPrintNativePtr op_Assign(CGLayoutPrint* t)
	{
		this.Attach(t);
		return this;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static unsafe CGLayoutPrint* op_MemberSelection(LayoutPrintNativePtr an)
	{
		return an._ptr;
	}

	public static unsafe implicit operator CGLayoutPrint*(LayoutPrintNativePtr an)
	{
		return an._ptr;
	}

	/// <summary>
	/// Hands the pointer back to the caller; Dispose will no longer delete it.
	/// </summary>
	public unsafe CGLayoutPrint* Detach()
	{
		CGLayoutPrint* t = this._ptr;
		this._ptr = null;
		return t;
	}

	/// <summary>
	/// Attaching null detaches; a different pointer replaces the owned one, which is deleted first.
	/// </summary>
	public unsafe void Attach(CGLayoutPrint* t)
	{
		if (t == null)
		{
			this.Detach();
		}
		else if (this._ptr != t)
		{
			this.ReleaseNative();
			this._ptr = t;
		}
	}

	public void SetFreeFlag([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bfree)
	{
		this._bFree = bfree;
	}

	protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
	{
		this.ReleaseNative();
	}

	public void Dispose()
	{
		this.Dispose(true);
		System.GC.SuppressFinalize(this);
	}
}
