/*
 * Holds one native LIN_INFO_3D pointer and deletes it through Module1.delete on dispose, on
 * finalization or when Attach replaces it, but only while the free flag is set. A new handle
 * starts empty and owning. SetFreeFlag(false) makes it a borrowing view that never deletes. Detach
 * returns the pointer without deleting it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal class LineHandle : IDisposable
{
	private unsafe LIN_INFO_3D* _ptr;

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
	public static unsafe LIN_INFO_3D* op_MemberSelection(LineHandle source)
	{
		LIN_INFO_3D* result = source._ptr;
		return result;
	}

	public static unsafe implicit operator LIN_INFO_3D*(LineHandle source)
	{
		LIN_INFO_3D* result = source._ptr;
		return result;
	}

	/// <summary>
	/// Both branches end in FreeNative, which nulls the pointer after deleting it, so a second
	/// Dispose deletes nothing.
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

	~LineHandle()
	{
		Dispose(false);
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	public unsafe LineHandle()
	{
		_ptr = null;
		_bFree = true;
	}

	[SpecialName]
	public unsafe LineHandle op_Assign(LIN_INFO_3D* t)
	{
		Attach(t);
		LineHandle result = this;
		return result;
	}

	/// <summary>
	/// Hands back the held pointer and forgets it, so nothing here deletes it later; the caller
	/// takes over its lifetime.
	/// </summary>
	public unsafe LIN_INFO_3D* Detach()
	{
		LIN_INFO_3D* result;
		LIN_INFO_3D* ptr = _ptr;
		_ptr = null;
		result = ptr;
		return result;
	}

	/// <summary>
	/// A different non-null pointer deletes the current one first only with the free flag true;
	/// null just detaches without deleting.
	/// </summary>
	public unsafe void Attach(LIN_INFO_3D* t)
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
