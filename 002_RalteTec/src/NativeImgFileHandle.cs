/*
 * Ownership wrapper for a CImgFile pointer, on the same pattern as the data store handle. The
 * pointer passed to the constructor is released on Dispose while _bFree is true, and SetFreeFlag
 * changes that.
 */
using System;
using System.Runtime.InteropServices;

internal partial class NativeImgFileHandle : IDisposable
{
	private unsafe CImgFile* _ptr;
	private bool _bFree;

	public unsafe NativeImgFileHandle (CImgFile* t)
	{
		this._ptr = t;
		this._bFree = true;
	}

	public unsafe NativeImgFileHandle ()
	{
		this._ptr = null;
		this._bFree = true;
	}

	private void ReleaseResources ()
	{
		ReleaseNative();
	}

	public unsafe NativeImgFileHandle op_Assign (CImgFile* t)
	{
		Attach(t);
		return this;
	}

	public static unsafe CImgFile* op_MemberSelection (NativeImgFileHandle handle)
	{
		return handle._ptr;
	}

	public static unsafe implicit operator CImgFile* (NativeImgFileHandle handle)
	{
		return handle._ptr;
	}

	/// <summary>
	/// Clearing _ptr before returning means a later Dispose will not free what the caller now owns.
	/// </summary>
	public unsafe CImgFile* Detach ()
	{
		CImgFile* old = this._ptr;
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
}
