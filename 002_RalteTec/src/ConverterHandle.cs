/*
 * Wraps a raw pointer to a native converter. op_Assign attaches a pointer, Detach returns it and
 * clears the field, and the implicit conversion lets callers pass the handle directly to native
 * functions.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec;
using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Att;

internal partial class ConverterHandle : IDisposable
{
	private unsafe CMPDConv* _ptr;

	private bool _bFree;

	public unsafe ConverterHandle()
	{
		_ptr = null;
		_bFree = true;
	}

	private unsafe void DisposeManaged()
	{
		ReleasePointer();
	}

	public unsafe ConverterHandle op_Assign(CMPDConv* t)
	{
		Attach(t);
		ConverterHandle result;
		result = this;
		return result;
	}

	public unsafe static CMPDConv* op_MemberSelection(ConverterHandle an)
	{
		return an._ptr;
	}

	public unsafe static implicit operator CMPDConv*(ConverterHandle an)
	{
		return an._ptr;
	}

	/// <summary>
	/// Clears the field without deleting, so the handle no longer refers to the converter and the
	/// caller takes it over.
	/// </summary>
	public unsafe CMPDConv* Detach()
	{
		CMPDConv* result;
		result = _ptr;
		_ptr =  (CMPDConv*)0;
		return result;
	}

	public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
	{
		_bFree = bfree;
	}

	protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
	{
		if (b)
		{
			DisposeManaged();
		}
		else
		{
			ReleasePointer();
		}
	}

	/// <summary>
	/// Finalization is suppressed because the pointer has already been released here.
	/// </summary>
	public unsafe void Dispose()
	{
		Dispose(b: true);
		GC.SuppressFinalize(this);
	}
}
