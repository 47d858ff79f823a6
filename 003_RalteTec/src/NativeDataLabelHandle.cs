/*
 * Wraps a native SGDataLabelInfo pointer and decides whether Module1.delete removes it when it is
 * replaced or the handle is disposed. The free flag is true after either constructor and marks
 * ownership. Detach hands the pointer out without deleting it, and SetFreeFlag(false) keeps both
 * Attach and Dispose from deleting a structure owned elsewhere.
 */
using System;
using System.Runtime.InteropServices;

internal unsafe class NativeDataLabelHandle : IDisposable
{
	private SGDataLabelInfo* _ptr;
	private bool _bFree;

	public NativeDataLabelHandle(SGDataLabelInfo* t)
	{
		_ptr = t;
		_bFree = true;
	}

	public NativeDataLabelHandle()
	{
		_ptr = null;
		_bFree = true;
	}

	private void FreePointer()
	{
		if (_bFree && _ptr != null)
		{
			Module1.delete((void*)_ptr);
			_ptr = null;
		}
	}

	private void ReleaseHandle()
	{
		FreePointer();
	}

	public NativeDataLabelHandle Assign(SGDataLabelInfo* t)
	{
		Attach(t);
		return this;
	}

	public SGDataLabelInfo* Pointer
	{
		get { return _ptr; }
	}

	public static implicit operator SGDataLabelInfo*(NativeDataLabelHandle handle)
	{
		return handle._ptr;
	}

	/// <summary>
	/// Clears the field without deleting anything, so the caller takes over the returned structure.
	/// </summary>
	public SGDataLabelInfo* Detach()
	{
		SGDataLabelInfo* ptr = _ptr;
		_ptr = null;
		return ptr;
	}

	public void Attach(SGDataLabelInfo* t)
	{
		if (t != null)
		{
			if (_ptr != t)
			{
				// The previous structure is deleted only when the free flag is set, so a pointer
				// owned elsewhere is not freed here.
				if (_bFree)
					Module1.delete((void*)_ptr);
				_ptr = t;
			}
		}
		else
		{
			// A null argument detaches rather than deletes, leaving the old structure alive for
			// whoever still holds it.
			Detach();
		}
	}

	public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
	{
		_bFree = bfree;
	}

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			ReleaseHandle();
		}
		else
		{
			FreePointer();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
