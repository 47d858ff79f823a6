using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;


internal partial class NativePolygonHandle : IDisposable
{
	private unsafe CAnyPolygon* _ptr;

	private bool _bFree;

	/// <summary>
	/// Explicit disposal and the finalizer path both end in the same native release.
	/// </summary>
	private void Release()
	{
		brw();
	}

	[SpecialName]
	public unsafe static CAnyPolygon* op_MemberSelection(NativePolygonHandle an)
	{
		CAnyPolygon* ptr = an._ptr;
		return ptr;
	}

	public unsafe static implicit operator CAnyPolygon*(NativePolygonHandle an)
	{
		CAnyPolygon* ptr = an._ptr;
		return ptr;
	}

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
	{
		if (b)
		{
			Release();
		}
		else
		{
			brw();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	public unsafe NativePolygonHandle()
	{
		_ptr = (CAnyPolygon*)0;
		_bFree = true;
	}

	[SpecialName]
	public unsafe NativePolygonHandle op_Assign(CAnyPolygon* t)
	{
		Attach(t);
		NativePolygonHandle result = this;
		return result;
	}

	/// <summary>
	/// Returns the pointer and clears the field, so this handle no longer refers to it and the
	/// caller takes over.
	/// </summary>
	public unsafe CAnyPolygon* Detach()
	{
		CAnyPolygon* ptr = (CAnyPolygon*)0;
		CAnyPolygon* ptr2 = _ptr;
		_ptr = (CAnyPolygon*)0;
		ptr = ptr2;
		return ptr;
	}

	/// <summary>
	/// Records whether the native polygon should be freed by this handle.
	/// </summary>
	public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
	{
		_bFree = bfree;
	}

	/// <summary>
	/// Frees the native polygon while this handle owns it; the pointer is nulled so a second
	/// release does nothing.
	/// </summary>
	private unsafe void brw()
	{
		if (_bFree && _ptr != null)
		{
			Module1.DeleteAnyPolygon(_ptr);
			_ptr = null;
		}
	}

	/// <summary>
	/// A different non-null pointer deletes the current one first when the free flag is on; null only detaches.
	/// </summary>
	public unsafe void Attach(CAnyPolygon* t)
	{
		if (t != null)
		{
			if (_ptr != t)
			{
				if (_bFree)
					Module1.DeleteAnyPolygon(_ptr);
				_ptr = t;
			}
		}
		else
		{
			Detach();
		}
	}
}
