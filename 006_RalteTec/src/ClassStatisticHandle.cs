/*
 * Holds one native tagClassStatisticStrcT record by raw pointer, starting empty with the free flag
 * at 1. On Dispose it deletes the record through Module1.delete if the flag is still nonzero.
 * Attach replaces the held record and deletes the previous one, while a null argument only
 * detaches. Detach returns the record and clears the field, so the caller takes it over. The
 * operator methods only read the pointer.
 */
using System;
using System.Runtime.InteropServices;

internal class ClassStatisticHandle:IDisposable
{
	private unsafe tagClassStatisticStrcT* _ptr;
	private int _bFree;
	public unsafe ClassStatisticHandle()
	{
		this._ptr = null;
		this._bFree = 1;
	}
	private unsafe void FreePointer()
	{
		if (this._bFree != 0 && this._ptr != null)
		{
			Module1.delete((void*)this._ptr);
		}
	}
	private void ReleaseManaged()
	{
		this.FreePointer();
	}
	[System.Runtime.CompilerServices.SpecialName]
	public unsafe ClassStatisticHandle op_Assign(tagClassStatisticStrcT* t)
	{
		this.Attach(t);
		ClassStatisticHandle result = this;
		return result;
	}
	[System.Runtime.CompilerServices.SpecialName]
	public static unsafe tagClassStatisticStrcT* op_MemberSelection(ClassStatisticHandle an)
	{
		tagClassStatisticStrcT* ptr = an._ptr;
		return ptr;
	}
	/// <summary>
	/// Gives the same value as op_MemberSelection; ownership stays with this handle.
	/// </summary>
	public static unsafe implicit operator tagClassStatisticStrcT*(ClassStatisticHandle an)
	{
		tagClassStatisticStrcT* ptr = an._ptr;
		return ptr;
	}
	public unsafe tagClassStatisticStrcT* Detach()
	{
		tagClassStatisticStrcT* ptr;
		tagClassStatisticStrcT* ptr2 = this._ptr;
		this._ptr = null;
		ptr = ptr2;
		return ptr;
	}
	public unsafe void Attach(tagClassStatisticStrcT* t)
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
	/// Both branches end in FreePointer, so the flag alone decides whether the record is deleted.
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
