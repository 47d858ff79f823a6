/*
 * Owns one native topology option item and deletes it with Module1.delete, on Dispose or when
 * Attach swaps in a new item. SetFreeFlag can turn deletion off so a borrowed item is only held.
 * op_Assign and Attach take the pointer, and the implicit conversion lends it out.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal class TopoOptionItemNative : IDisposable
{
	private unsafe tagTopoOpItem* _ptr;

	private bool _bFree;

	public unsafe TopoOptionItemNative()
	{
		_ptr = null;
		_bFree = true;
	}

	private unsafe void ReleaseUnmanaged()
	{
		if (_bFree && _ptr != null)
		{
			Module1.delete((void*)_ptr);
			_ptr = null;
		}
	}

	private void ReleaseManaged()
	{
		ReleaseUnmanaged();
	}

	[SpecialName]
	public unsafe TopoOptionItemNative op_Assign(tagTopoOpItem* t)
	{
		Attach(t);
		return this;
	}

	[SpecialName]
	public unsafe static tagTopoOpItem* op_MemberSelection(TopoOptionItemNative an)
	{
		tagTopoOpItem* result = an._ptr;
		return result;
	}

	public unsafe static implicit operator tagTopoOpItem*(TopoOptionItemNative an)
	{
		return an._ptr;
	}

	/// <summary>
	/// Returns the item and clears the field without deleting it, so the caller takes over its
	/// release.
	/// </summary>
	public unsafe tagTopoOpItem* Detach()
	{
		tagTopoOpItem* ptr = default(tagTopoOpItem*);
		ptr = null;
		tagTopoOpItem* result = _ptr;
		_ptr = ptr;
		tagTopoOpItem* result2 = result;
		return result2;
	}

	/// <summary>
	/// Frees the current item before attaching t, if the free flag is set; null only detaches.
	/// </summary>
	public unsafe void Attach(tagTopoOpItem* t)
	{
		if (t != null)
		{
			if (_ptr != t)
			{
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

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
	{
		// Either branch ends in ReleaseUnmanaged, which clears the pointer, so repeated Dispose
		// calls do nothing.
		if (p)
		{
			ReleaseManaged();
			return;
		}
		ReleaseUnmanaged();
	}

	public void Dispose()
	{
		Dispose(p: true);
		GC.SuppressFinalize((object)this);
	}
}
