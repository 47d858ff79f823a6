internal partial class NativeAnyEntityHandle : global::System.IDisposable
{
	private unsafe CAnyEntity* _ptr;

	private bool _bFree;

	/// <summary>
	/// A new handle holds no pointer and frees on dispose until SetFreeFlag(false) is called.
	/// </summary>
	public unsafe NativeAnyEntityHandle()
	{
		this._ptr = null;
		this._bFree = true;
	}

	private void DisposeNative()
	{
		this.FreeNative();
	}

	public unsafe NativeAnyEntityHandle op_Assign(CAnyEntity* t)
	{
		this.Attach(t);
		return this;
	}

	public static unsafe CAnyEntity* op_MemberSelection(NativeAnyEntityHandle an)
	{
		return an._ptr;
	}

	public static unsafe implicit operator CAnyEntity*(NativeAnyEntityHandle an)
	{
		return an._ptr;
	}

	/// <summary>
	/// Hands back the pointer without freeing it, so the caller becomes its owner.
	/// </summary>
	public unsafe CAnyEntity* Detach()
	{
		CAnyEntity* ptr = this._ptr;
		this._ptr = null;
		return ptr;
	}

	/// <summary>
	/// Pass false when the pointer belongs to other native code, so that Dispose leaves it alone.
	/// </summary>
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

	/// <summary>
	/// Deletes the native object, with everything it holds, only when this handle owns it; the
	/// pointer is cleared so a second call does nothing.
	/// </summary>
	private unsafe void FreeNative()
	{
		if (this._bFree && this._ptr != null)
		{
			Module1.AnyEntity_Delete(this._ptr);
			this._ptr = null;
		}
	}

	/// <summary>
	/// Takes t, deleting a different object held before only when the free flag is on; attaching
	/// the held pointer again does nothing, and null detaches without deleting.
	/// </summary>
	public unsafe void Attach(CAnyEntity* t)
	{
		if (t != null)
		{
			if (this._ptr != t)
			{
				if (this._bFree && this._ptr != null)
				{
					Module1.AnyEntity_Delete(this._ptr);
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
