/*
 * Owns one native tagERROR_DESCTBL record through a raw pointer, created empty with the free flag
 * at 1, and deletes it through Module1.delete on Dispose while that flag is nonzero. Detach passes
 * the record out and clears the field. The member-selection operator and the implicit conversion
 * expose the address without transferring it.
 */
using System;
using System.Runtime.InteropServices;

internal class ErrorDescTablePointer:IDisposable
{
	private unsafe tagERROR_DESCTBL* _ptr;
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
	public unsafe ErrorDescTablePointer op_Assign(tagERROR_DESCTBL* t)
	{
		this.Attach(t);
		ErrorDescTablePointer result = this;
		return result;
	}
	[System.Runtime.CompilerServices.SpecialName]
	public static unsafe tagERROR_DESCTBL* op_MemberSelection(ErrorDescTablePointer an)
	{
		tagERROR_DESCTBL* ptr = an._ptr;
		return ptr;
	}
	/// <summary>
	/// Reads the pointer only; the wrapper still deletes the record on Dispose.
	/// </summary>
	public static unsafe implicit operator tagERROR_DESCTBL*(ErrorDescTablePointer an)
	{
		tagERROR_DESCTBL* ptr = an._ptr;
		return ptr;
	}
	public unsafe tagERROR_DESCTBL* Detach()
	{
		tagERROR_DESCTBL* ptr;
		tagERROR_DESCTBL* ptr2 = this._ptr;
		this._ptr = null;
		ptr = ptr2;
		return ptr;
	}
	/// <summary>
	/// A null argument detaches without deleting; a new non-null one deletes the old record first,
	/// whatever _bFree is.
	/// </summary>
	public unsafe void Attach(tagERROR_DESCTBL* t)
	{
		if (t != null)
		{
			if (this._ptr != t)
			{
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
	public unsafe ErrorDescTablePointer()
	{
		this._ptr = null;
		this._bFree = 1;
	}
}
