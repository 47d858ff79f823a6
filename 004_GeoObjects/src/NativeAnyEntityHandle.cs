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
}
