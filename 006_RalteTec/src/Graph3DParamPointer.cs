/*
 * Keeps one native tagGraph3DParam record behind a raw pointer, starting empty with the free flag
 * at 1, and deletes it via Module1.delete on Dispose while the flag is nonzero. Attach and
 * op_Assign replace the record and delete a different one held before. Detach hands it out and
 * clears the field. The two pointer conversions only read the address.
 */
using System;
using System.Runtime.InteropServices;

internal class Graph3DParamPointer:IDisposable
{
	private unsafe tagGraph3DParam* _ptr;
	private int _bFree;
	public unsafe Graph3DParamPointer()
	{
		this._ptr = null;
		this._bFree = 1;
	}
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
	/// <summary>
	/// Goes through Attach, so its delete-old-then-take-new rules apply, and returns this same
	/// wrapper.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public unsafe Graph3DParamPointer op_Assign(tagGraph3DParam* t)
	{
		this.Attach(t);
		Graph3DParamPointer result = this;
		return result;
	}
	[System.Runtime.CompilerServices.SpecialName]
	public static unsafe tagGraph3DParam* op_MemberSelection(Graph3DParamPointer an)
	{
		tagGraph3DParam* ptr = an._ptr;
		return ptr;
	}
	public static unsafe implicit operator tagGraph3DParam*(Graph3DParamPointer an)
	{
		tagGraph3DParam* ptr = an._ptr;
		return ptr;
	}
	public unsafe tagGraph3DParam* Detach()
	{
		tagGraph3DParam* ptr;
		tagGraph3DParam* ptr2 = this._ptr;
		this._ptr = null;
		ptr = ptr2;
		return ptr;
	}
	public unsafe void Attach(tagGraph3DParam* t)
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
	/// <summary>
	/// Both paths reach FreePointer; disposing only picks the route through ReleaseManaged.
	/// </summary>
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
}
