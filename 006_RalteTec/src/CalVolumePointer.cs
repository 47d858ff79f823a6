/*
 * Owns one native tagCalVolumeStrcT record through a raw pointer and deletes it with
 * Module1.delete on Dispose, as long as the free flag is nonzero, which is how the constructor
 * leaves it. Attach swaps in a new record and deletes the one held before. Detach gives the record
 * away and leaves null behind. The member-selection operator and the implicit conversion both lend
 * the address without giving up ownership.
 */
using System;
using System.Runtime.InteropServices;

internal class CalVolumePointer:IDisposable
{
	private unsafe tagCalVolumeStrcT* _ptr;
	/// <summary>
	/// Nonzero lets FreePointer delete the record; SetFreeFlag(0) makes Dispose leave it allocated.
	/// </summary>
	private int _bFree;
	private unsafe void FreePointer()
	{
		// Freeing clears the pointer, so disposing twice frees once.
		if (this._bFree != 0 && this._ptr != null)
		{
			Module1.delete((void*)this._ptr);
			this._ptr = null;
		}
	}
	private void ReleaseManaged()
	{
		this.FreePointer();
	}
	[System.Runtime.CompilerServices.SpecialName]
	public unsafe CalVolumePointer op_Assign(tagCalVolumeStrcT* t)
	{
		this.Attach(t);
		CalVolumePointer result = this;
		return result;
	}
	[System.Runtime.CompilerServices.SpecialName]
	public static unsafe tagCalVolumeStrcT* op_MemberSelection(CalVolumePointer an)
	{
		tagCalVolumeStrcT* ptr = an._ptr;
		return ptr;
	}
	public static unsafe implicit operator tagCalVolumeStrcT*(CalVolumePointer an)
	{
		tagCalVolumeStrcT* ptr = an._ptr;
		return ptr;
	}
	public unsafe tagCalVolumeStrcT* Detach()
	{
		tagCalVolumeStrcT* ptr;
		tagCalVolumeStrcT* ptr2 = this._ptr;
		this._ptr = null;
		ptr = ptr2;
		return ptr;
	}
	public unsafe void Attach(tagCalVolumeStrcT* t)
	{
		if (t != null)
		{
			if (this._ptr != t)
			{
				// Deletes the old record regardless of _bFree; attaching the pointer already held
				// skips this.
				Module1.delete((void*)this._ptr);
				this._ptr = t;
			}
		}
		else
		{
			this.Detach();
		}
	}
	public void SetFreeFlag(int bfree)
	{
		this._bFree = bfree;
	}
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			this.ReleaseManaged();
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
	public unsafe CalVolumePointer()
	{
		this._ptr = null;
		this._bFree = 1;
	}
}
