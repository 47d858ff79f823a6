/*
 * Holds an SGHCoordInfo pointer and deletes it through Module1.delete whenever Attach replaces it
 * or the handle is disposed, as long as the free flag is set. Detach passes the pointer out
 * without deleting it. The implicit conversion lets the handle stand wherever the raw pointer is
 * expected.
 */
using System;
using System.Runtime.InteropServices;

internal unsafe class NativeHCoordHandle : IDisposable
{
	private SGHCoordInfo* _ptr;
	private bool _bFree;

	public NativeHCoordHandle(SGHCoordInfo* t)
	{
		_ptr = t;
		_bFree = true;
	}

	public NativeHCoordHandle()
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

	public NativeHCoordHandle Assign(SGHCoordInfo* t)
	{
		Attach(t);
		return this;
	}

	public SGHCoordInfo* Pointer
	{
		get { return _ptr; }
	}

	public static implicit operator SGHCoordInfo*(NativeHCoordHandle handle)
	{
		return handle._ptr;
	}

	public SGHCoordInfo* Detach()
	{
		SGHCoordInfo* ptr = _ptr;
		_ptr = null;
		return ptr;
	}

	public void Attach(SGHCoordInfo* t)
	{
		if (t != null)
		{
			// Re-attaching the pointer already held does nothing, which keeps it from being
			// deleted and then kept.
			if (_ptr != t)
			{
				// Deletes the previous structure unless the free flag is cleared; a null pointer is a
				// no-op delete.
				if (_bFree)
					Module1.delete((void*)_ptr);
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
