/*
 * Holds one native tagErrorCheckSetStrcT record by raw pointer and deletes it with Module1.delete
 * when disposed, unless SetFreeFlag has set the flag to zero. Attach takes a new record and
 * deletes a different one held before, and a null argument falls through to Detach. The
 * member-selection operator and the implicit conversion read the address but leave ownership here.
 */
using System;
using System.Runtime.InteropServices;

internal class ErrorCheckSetPointer:IDisposable
{
	private unsafe tagErrorCheckSetStrcT* _ptr;
	/// <summary>
	/// Starts at 1 from the constructor; zero stops FreePointer from deleting.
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
	public unsafe ErrorCheckSetPointer op_Assign(tagErrorCheckSetStrcT* t)
	{
		this.Attach(t);
		ErrorCheckSetPointer result = this;
		return result;
	}
	[System.Runtime.CompilerServices.SpecialName]
	public static unsafe tagErrorCheckSetStrcT* op_MemberSelection(ErrorCheckSetPointer an)
	{
		tagErrorCheckSetStrcT* ptr = an._ptr;
		return ptr;
	}
	public static unsafe implicit operator tagErrorCheckSetStrcT*(ErrorCheckSetPointer an)
	{
		tagErrorCheckSetStrcT* ptr = an._ptr;
		return ptr;
	}
	/// <summary>
	/// Hands back the record and leaves null, so a later Dispose frees nothing and the caller owns
	/// what was returned.
	/// </summary>
	public unsafe tagErrorCheckSetStrcT* Detach()
	{
		tagErrorCheckSetStrcT* ptr;
		tagErrorCheckSetStrcT* ptr2 = this._ptr;
		this._ptr = null;
		ptr = ptr2;
		return ptr;
	}
	public unsafe void Attach(tagErrorCheckSetStrcT* t)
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
	public unsafe ErrorCheckSetPointer()
	{
		this._ptr = null;
		this._bFree = 1;
	}
}
