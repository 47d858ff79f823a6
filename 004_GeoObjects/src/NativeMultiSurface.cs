using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class NativeMultiSurface : IDisposable
{
    /// <summary>
    /// Null until a native object is attached; _bFree starts true, so the holder frees what it
    /// holds unless SetFreeFlag says otherwise.
    /// </summary>
    private unsafe CMultiSurface* _ptr;

    private bool _bFree;

	public unsafe NativeMultiSurface()
	{
		this._ptr = null;
		this._bFree = true;
	}

	private unsafe void ReleasePointer()
	{
		this.btd();
	}

	[SpecialName]
	public unsafe NativeMultiSurface op_Assign(CMultiSurface* t)
	{
		this.Attach(t);
		return this;
	}

	[SpecialName]
	public unsafe static CMultiSurface* op_MemberSelection(NativeMultiSurface an)
	{
		return an._ptr;
	}

	public unsafe static implicit operator CMultiSurface*(NativeMultiSurface an)
	{
		return an._ptr;
	}

	/// <summary>
	/// Takes the pointer out of the holder and clears the field, so disposing this holder later
	/// leaves it alone.
	/// </summary>
	public unsafe CMultiSurface* Detach()
	{
		CMultiSurface* result;
		CMultiSurface* ptr = this._ptr;
		this._ptr = null;
		result = ptr;
		return result;
	}

	public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
	{
		this._bFree = bfree;
	}

	/// <summary>
	/// Disposing and finalizer paths both end in btd, so the release runs either way.
	/// </summary>
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
	{
		if (b)
		{
			this.ReleasePointer();
		}
		else
		{
			this.btd();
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
	private unsafe void btd()
	{
		if (this._bFree && this._ptr != null)
		{
			Module1.MultiSurface_Delete(this._ptr);
			this._ptr = null;
		}
	}

	/// <summary>
	/// Takes t, deleting a different object held before only when the free flag is on; attaching
	/// the held pointer again does nothing, and null detaches without deleting.
	/// </summary>
	public unsafe void Attach(CMultiSurface* t)
	{
		if (t != null)
		{
			if (this._ptr != t)
			{
				if (this._bFree && this._ptr != null)
				{
					Module1.MultiSurface_Delete(this._ptr);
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
