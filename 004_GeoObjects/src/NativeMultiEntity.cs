using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class NativeMultiEntity : IDisposable
{
    /// <summary>
    /// Null until a native object is attached; _bFree starts true, so the holder frees what it
    /// holds unless told otherwise with SetFreeFlag.
    /// </summary>
    private unsafe CMultiEntity* _ptr;

    private bool _bFree;

	public unsafe NativeMultiEntity()
	{
		this._ptr = null;
		this._bFree = true;
	}

	private unsafe void ReleasePointer()
	{
		this.bta();
	}

	[SpecialName]
	public unsafe NativeMultiEntity op_Assign(CMultiEntity* t)
	{
		this.Attach(t);
		return this;
	}

	[SpecialName]
	public unsafe static CMultiEntity* op_MemberSelection(NativeMultiEntity an)
	{
		return an._ptr;
	}

	public unsafe static implicit operator CMultiEntity*(NativeMultiEntity an)
	{
		return an._ptr;
	}

	/// <summary>
	/// Hands the pointer to the caller and clears the field, so a later dispose of this holder no
	/// longer touches it.
	/// </summary>
	public unsafe CMultiEntity* Detach()
	{
		CMultiEntity* result;
		CMultiEntity* ptr = this._ptr;
		this._ptr = null;
		result = ptr;
		return result;
	}

	public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
	{
		this._bFree = bfree;
	}

	/// <summary>
	/// Both the disposing and the finalizer path end in bta, so the release runs either way.
	/// </summary>
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
	{
		if (b)
		{
			this.ReleasePointer();
		}
		else
		{
			this.bta();
		}
	}

	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}

	/// <summary>
	/// Deletes the native object, with everything it holds, only when this handle owns it; the
	/// pointer is cleared so a second call does nothing.
	/// </summary>
	private unsafe void bta()
	{
		if (this._bFree && this._ptr != null)
		{
			Module1.MultiEntity_Delete(this._ptr);
			this._ptr = null;
		}
	}

	/// <summary>
	/// Takes t, deleting a different object held before only when the free flag is on; attaching
	/// the held pointer again does nothing, and null detaches without deleting.
	/// </summary>
	public unsafe void Attach(CMultiEntity* t)
	{
		if (t != null)
		{
			if (this._ptr != t)
			{
				if (this._bFree && this._ptr != null)
				{
					Module1.MultiEntity_Delete(this._ptr);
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
