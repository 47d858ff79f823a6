/*
 * Holds a CDataStore pointer for a managed wrapper and frees it through ReleaseNative on Dispose,
 * provided _bFree is set. SetFreeFlag(false) turns the handle into a borrowed reference. Detach
 * gives the pointer away without freeing it, and Attach replaces it, releasing the old one under
 * the same flag.
 */
using System;
using System.Runtime.InteropServices;

internal partial class NativeDataStoreHandle : IDisposable
{
	private unsafe CDataStore* _ptr;
	private bool _bFree;

	public unsafe NativeDataStoreHandle (CDataStore* t)
	{
		this._ptr = t;
		this._bFree = true;
	}

	public unsafe NativeDataStoreHandle ()
	{
		this._ptr = null;
		this._bFree = true;
	}

	private void ReleaseResources ()
	{
		ReleaseNative();
	}

	public static unsafe CDataStore* op_MemberSelection (NativeDataStoreHandle handle)
	{
		return handle._ptr;
	}

	public static unsafe implicit operator CDataStore* (NativeDataStoreHandle handle)
	{
		return handle._ptr;
	}

	public unsafe NativeDataStoreHandle op_Assign (CDataStore* t)
	{
		Attach(t);
		return this;
	}

	public unsafe CDataStore* Detach ()
	{
		CDataStore* old = this._ptr;
		this._ptr = null;

		return old;
	}

	public void SetFreeFlag ([MarshalAs(UnmanagedType.U1)] bool bfree)
	{
		this._bFree = bfree;
	}

	protected virtual void Dispose ([MarshalAs(UnmanagedType.U1)] bool b)
	{
		if (b)
		{
			this.ReleaseResources();
		}
		else
		{
			ReleaseNative();
		}
	}

	public void Dispose ()
	{
		this.Dispose (true);
		GC.SuppressFinalize (this);
	}

	/// <summary>
	/// Nulling _ptr after the delete makes a second Dispose do nothing.
	/// </summary>
	private unsafe void ReleaseNative()
	{
		if (this._bFree && this._ptr != null)
		{
			Module1.delete((void*)this._ptr);
			this._ptr = null;
		}
	}

	public unsafe void Attach(CDataStore* t)
	{
		if (t != null)
		{
			if (this._ptr != t)
			{
				// With _bFree false, the old pointer is only dropped, not deleted.
				this.ReleaseNative();
				this._ptr = t;
			}
		}
		else
		{
			this.Detach();
		}
	}
}
