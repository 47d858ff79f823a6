/*
 * Owns one native callback object through a raw pointer and deletes it when it is replaced or
 * disposed, as long as the free flag is set. Attach swaps in a new pointer, Detach hands the
 * pointer back without deleting it, and the implicit conversion passes the pointer straight to
 * native calls.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec;
using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Att;

internal partial class CallbackHandle : IDisposable
{
	private unsafe MPDCallbackNative* _ptr;

	private bool _bFree;

	public unsafe CallbackHandle()
	{
		_ptr = null;
		_bFree = true;
	}

	private unsafe void DisposeManaged()
	{
		ReleasePointer();
	}

	public unsafe CallbackHandle op_Assign(MPDCallbackNative* t)
	{
		Attach(t);
		CallbackHandle result;
		result = this;
		return result;
	}

	public unsafe static MPDCallbackNative* op_MemberSelection(CallbackHandle an)
	{
		return an._ptr;
	}

	public unsafe static implicit operator MPDCallbackNative*(CallbackHandle an)
	{
		return an._ptr;
	}

	/// <summary>
	/// Gives up the pointer without deleting it, so the caller becomes responsible for it.
	/// </summary>
	public unsafe MPDCallbackNative* Detach()
	{
		MPDCallbackNative* result;
		result = _ptr;
		_ptr =  (MPDCallbackNative*)0;
		return result;
	}

	protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
	{
		if (b)
		{
			DisposeManaged();
		}
		else
		{
			ReleasePointer();
		}
	}

	public unsafe void Dispose()
	{
		Dispose(b: true);
		GC.SuppressFinalize(this);
	}

	private unsafe void ReleasePointer()
	{
		if (this._bFree && this._ptr != null)
		{
			Module1.delete((void*)this._ptr);
			this._ptr = null;
		}
	}

	/// <summary>
	/// A null pointer detaches without freeing. Attaching the pointer already held does nothing, so
	/// it is not deleted while still in use.
	/// </summary>
	public unsafe void Attach(MPDCallbackNative* t)
	{
		if (t != null)
		{
			if (this._ptr != t)
			{
				this.ReleasePointer();
				this._ptr = t;
			}
		}
		else
		{
			this.Detach();
		}
	}
}
