internal partial class NativeAnySurfaceHandle : global::System.IDisposable
{
	private unsafe CAnySurface* _ptr;

	private bool _bFree;

	private void DisposeNative()
	{
		this.FreeNative();
	}

	public static unsafe CAnySurface* op_MemberSelection(NativeAnySurfaceHandle an)
	{
		return an._ptr;
	}

	public static unsafe implicit operator CAnySurface*(NativeAnySurfaceHandle an)
	{
		return an._ptr;
	}

	protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool b)
	{
		if (b)
		{
			this.DisposeNative();
		}
		else
		{
			this.FreeNative();
		}
	}

	public void Dispose()
	{
		this.Dispose(true);
		global::System.GC.SuppressFinalize(this);
	}

	/// <summary>
	/// Starts empty and owning, the same as the other handle types.
	/// </summary>
	public unsafe NativeAnySurfaceHandle()
	{
		this._ptr = null;
		this._bFree = true;
	}

	public unsafe NativeAnySurfaceHandle op_Assign(CAnySurface* t)
	{
		this.Attach(t);
		return this;
	}

	/// <summary>
	/// Hands ownership to the caller; the handle then holds null and frees nothing.
	/// </summary>
	public unsafe CAnySurface* Detach()
	{
		CAnySurface* ptr = this._ptr;
		this._ptr = null;
		return ptr;
	}

	public void SetFreeFlag(bool bfree)
	{
		this._bFree = bfree;
	}

	/// <summary>
	/// Deletes the native object, with everything it holds, only when this handle owns it; the
	/// pointer is cleared so a second call does nothing.
	/// </summary>
	private unsafe void FreeNative()
	{
		if (this._bFree && this._ptr != null)
		{
			Module1.AnySurface_Delete(this._ptr);
			this._ptr = null;
		}
	}

	/// <summary>
	/// Takes t, deleting a different object held before only when the free flag is on; attaching
	/// the held pointer again does nothing, and null detaches without deleting.
	/// </summary>
	public unsafe void Attach(CAnySurface* t)
	{
		if (t != null)
		{
			if (this._ptr != t)
			{
				if (this._bFree && this._ptr != null)
				{
					Module1.AnySurface_Delete(this._ptr);
				}
				this._ptr = t;
			}
		}
		else
		{
			this.Detach();
		}
	}
}
