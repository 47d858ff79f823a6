/// <summary>
/// Holds one pointer to a native 3D box, plus a free flag that says whether this handle owns it; a
/// new handle starts empty with the flag on. Attach or op_Assign hand over a box, Detach returns it
/// without deleting, and the implicit conversion gives callers the raw pointer. FreeNative, reached
/// from either Dispose path, deletes through Module1.delete only when the box is owned, then clears
/// the pointer so a repeated dispose does nothing more.
/// </summary>
internal class NativeRect3DHandle : global::System.IDisposable
{
	private unsafe D_3RECT* _ptr;

	private bool _bFree;

	public unsafe NativeRect3DHandle()
	{
		this._ptr = null;
		this._bFree = true;
	}

	private unsafe void FreeNative()
	{
		if (this._bFree && this._ptr != null)
		{
			Module1.delete((void*)this._ptr);
			this._ptr = null;
		}
	}

	private void DisposeNative()
	{
		this.FreeNative();
	}

	public unsafe NativeRect3DHandle op_Assign(D_3RECT* t)
	{
		this.Attach(t);
		return this;
	}

	public static unsafe D_3RECT* op_MemberSelection(NativeRect3DHandle an)
	{
		return an._ptr;
	}

	public static unsafe implicit operator D_3RECT*(NativeRect3DHandle an)
	{
		return an._ptr;
	}

	public unsafe D_3RECT* Detach()
	{
		D_3RECT* ptr = this._ptr;
		this._ptr = null;
		return ptr;
	}

	/// <summary>
	/// Attaching a different pointer deletes the old one first, only when the free flag is on.
	/// Attaching the same pointer does nothing; null detaches without freeing.
	/// </summary>
	public unsafe void Attach(D_3RECT* t)
	{
		if (t != null)
		{
			if (this._ptr != t)
			{
				if (this._bFree)
					Module1.delete((void*)this._ptr);
				this._ptr = t;
				return;
			}
		}
		else
		{
			this.Detach();
		}
	}

	public void SetFreeFlag(bool bfree)
	{
		this._bFree = bfree;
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
}
