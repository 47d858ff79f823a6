/*
 * Holds one CMDContact pointer. While the free flag is on, which is the default, the pointer is
 * handed to Module1.anm when Attach replaces it or when Dispose runs. Detach gives the pointer
 * back without that call, and SetFreeFlag(false) stops this wrapper from ever passing its pointer
 * to Module1.anm. Callers read the raw pointer through the implicit conversion or
 * op_MemberSelection.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal class NativeContact : IDisposable
{
    private unsafe CMDContact* _ptr;

    private bool _bFree;

	public unsafe NativeContact()
	{
		this._ptr = null;
		this._bFree = true;
	}

	private unsafe void FreePointer()
	{
		// Only a non-null pointer held while _bFree is set goes to Module1.anm. Clearing _ptr
		// afterwards makes a second call do nothing.
		if (this._bFree && this._ptr != null)
		{
			CMDContact* ptr = this._ptr;
            if (ptr != null)
            {
                Module1.anm(ptr, 1u);
            }
			this._ptr = null;
		}
	}

	private void ReleasePointer()
	{
		this.FreePointer();
	}

	[SpecialName]
	public unsafe NativeContact op_Assign(CMDContact* t)
	{
		this.Attach(t);
		return this;
	}

	[SpecialName]
	public unsafe static CMDContact* op_MemberSelection(NativeContact an)
	{
		return an._ptr;
	}

	/// <summary>
	/// A null wrapper throws NullReferenceException here. An empty or detached wrapper yields null.
	/// </summary>
	public unsafe static implicit operator CMDContact*(NativeContact an)
	{
		return an._ptr;
	}

	public unsafe CMDContact* Detach()
	{
		CMDContact* result;
		// The pointer is returned without calling Module1.anm, so this wrapper will not pass it on
		// later, even with _bFree set.
		CMDContact* ptr = this._ptr;
		this._ptr = null;
		result = ptr;
		return result;
	}

	/// <summary>
	/// Attaching a new pointer frees the old one first if _bFree says so; re-attaching the same
	/// pointer does nothing, and null only detaches.
	/// </summary>
	public unsafe void Attach(CMDContact* t)
	{
		if (t != null)
		{
			if (this._ptr != t)
			{
				CMDContact* ptr = this._ptr;
                if (this._bFree && ptr != null)
                {
                    Module1.anm(ptr, 1u);
                }
                this._ptr = t;
			}
		}
		else
		{
			this.Detach();
		}
	}

	public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
	{
		// With false, FreePointer and Attach leave the held pointer alone.
		this._bFree = bfree;
	}

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
	{
		// Both branches reach FreePointer, so the flag does not change what is released.
		if (b)
		{
			this.ReleasePointer();
		}
		else
		{
			this.FreePointer();
		}
	}

	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}
}
