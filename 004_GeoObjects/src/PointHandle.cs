/*
 * Wraps a single native PNT_INFO_3D pointer with an ownership flag that starts true. While the
 * flag is true, FreeNative deletes the pointer on Dispose or finalization, and Attach deletes it
 * before swapping in a different one. With the flag false, the pointer is only read and never
 * deleted here. Detach gives the pointer up without deleting it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal class PointHandle : IDisposable
{
	private unsafe PNT_INFO_3D* _ptr;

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
	public static unsafe PNT_INFO_3D* op_MemberSelection(PointHandle source)
	{
		PNT_INFO_3D* result = source._ptr;
		return result;
	}

	public static unsafe implicit operator PNT_INFO_3D*(PointHandle source)
	{
		PNT_INFO_3D* result = source._ptr;
		return result;
	}

	/// <summary>
	/// Release only forwards to FreeNative, so explicit disposal and finalization free the record
	/// the same way; the pointer is nulled afterwards, so repeat calls are harmless.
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

	~PointHandle()
	{
		Dispose(false);
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	public unsafe PointHandle()
	{
		_ptr = null;
		_bFree = true;
	}

	[SpecialName]
	public unsafe PointHandle op_Assign(PNT_INFO_3D* t)
	{
		Attach(t);
		PointHandle result = this;
		return result;
	}

	/// <summary>
	/// The handle is empty afterwards, and disposing it then leaves the returned record alone.
	/// </summary>
	public unsafe PNT_INFO_3D* Detach()
	{
		PNT_INFO_3D* result;
		PNT_INFO_3D* ptr = _ptr;
		_ptr = null;
		result = ptr;
		return result;
	}

	/// <summary>
	/// A different non-null pointer deletes the current one first only when the free flag is on;
	/// null only detaches without deleting.
	/// </summary>
	public unsafe void Attach(PNT_INFO_3D* t)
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

	public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
	{
		_bFree = bfree;
	}
}
