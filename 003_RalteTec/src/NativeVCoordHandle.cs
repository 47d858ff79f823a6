/*
 * Keeps an SGVCoordInfo pointer and, while the free flag is set, deletes it through Module1.delete
 * on replacement or disposal. Both paths go through FreePointer, so SetFreeFlag(false) turns every
 * delete off. Detach releases the pointer to the caller undeleted.
 */
using System;
using System.Runtime.InteropServices;

internal unsafe partial class NativeVCoordHandle : IDisposable
{
	private SGVCoordInfo* _ptr;
	private bool _bFree;

	public NativeVCoordHandle(SGVCoordInfo* t)
	{
		_ptr = t;
		_bFree = true;
	}

	public NativeVCoordHandle()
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

	public NativeVCoordHandle Assign(SGVCoordInfo* t)
	{
		Attach(t);
		return this;
	}

	public SGVCoordInfo* Pointer
	{
		get { return _ptr; }
	}

	/// <summary>
	/// Lets the handle be passed straight to code taking an SGVCoordInfo pointer, with no change of
	/// ownership.
	/// </summary>
	public static implicit operator SGVCoordInfo*(NativeVCoordHandle handle)
	{
		return handle._ptr;
	}

	public SGVCoordInfo* Detach()
	{
		SGVCoordInfo* ptr = _ptr;
		_ptr = null;
		return ptr;
	}

	public void Attach(SGVCoordInfo* t)
	{
		if (t != null)
		{
			if (_ptr != t)
			{
				// Deletes the previous structure unless the free flag is cleared; a null pointer is a
				// no-op delete.
				FreePointer();
				// After a delete, FreePointer has already set the field to null; when the flag is
				// clear, the old pointer was left in place and is simply overwritten here.
				_ptr = t;
			}
		}
		else
		{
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
