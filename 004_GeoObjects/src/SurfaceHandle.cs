/*
 * Keeps one native MAT_INFOstruct pointer together with a free flag that is true by default.
 * FreeNative, run from Dispose or the finalizer, deletes the pointer only while the flag is true.
 * Attach deletes the old pointer before adopting a new one under the same condition. Detach
 * releases the pointer to the caller without deleting anything.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal class SurfaceHandle : IDisposable
{
	private unsafe MAT_INFOstruct* _ptr;

	private bool _bFree;

	private unsafe void FreeNative()
	{
		if (_bFree && _ptr != null)
		{
			Module1.delete(_ptr);
			_ptr = null;
		}
	}

	private void Release()
	{
		FreeNative();
	}

	[SpecialName]
	public static unsafe MAT_INFOstruct* op_MemberSelection(SurfaceHandle source)
	{
		MAT_INFOstruct* result = source._ptr;
		return result;
	}

	public static unsafe implicit operator MAT_INFOstruct*(SurfaceHandle source)
	{
		MAT_INFOstruct* result = source._ptr;
		return result;
	}

	/// <summary>
	/// Either path reaches FreeNative, and because the pointer is nulled once deleted, disposing
	/// twice does not delete twice.
	/// </summary>
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
	{
		if (bDisposing)
		{
			Release();
		}
		else
		{
			FreeNative();
		}
	}

	~SurfaceHandle()
	{
		Dispose(false);
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	public unsafe SurfaceHandle()
	{
		_ptr = null;
		_bFree = true;
	}

	[SpecialName]
	public unsafe SurfaceHandle op_Assign(MAT_INFOstruct* t)
	{
		Attach(t);
		SurfaceHandle result = this;
		return result;
	}

	/// <summary>
	/// The returned pointer is no longer tracked, so neither Dispose nor the finalizer will delete
	/// it.
	/// </summary>
	public unsafe MAT_INFOstruct* Detach()
	{
		MAT_INFOstruct* result;
		MAT_INFOstruct* ptr = _ptr;
		_ptr = null;
		result = ptr;
		return result;
	}

	/// <summary>
	/// Replacing a different pointer deletes the old one first, only when the free flag is true;
	/// assigning the same pointer keeps it, and null only detaches without deleting.
	/// </summary>
	public unsafe void Attach(MAT_INFOstruct* t)
	{
		if (t != null)
		{
			if (_ptr != t)
			{
				if (_bFree)
					Module1.delete(_ptr);
				_ptr = t;
			}
		}
		else
		{
			Detach();
		}
	}

	/// <summary>
	/// Can be changed at any time; it decides whether FreeNative and a later Attach delete the
	/// pointer currently held.
	/// </summary>
	public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
	{
		_bFree = bfree;
	}
}
