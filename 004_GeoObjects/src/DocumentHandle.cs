/*
 * Wraps one native CMDDocument pointer with an ownership flag. Attach, also reached through
 * op_Assign, replaces the pointer, and Detach releases it without freeing. Dispose goes through
 * Free to Clear, which calls Module1.DeleteDocument only while _bFree is true, as it is after
 * construction. SetFreeFlag(false) marks the pointer as borrowed so that no path deletes it.
 */
using System;
using System.Runtime.InteropServices;

internal class DocumentHandle : IDisposable
{
	private unsafe CMDDocument* _ptr;
	private bool _bFree;
	public unsafe DocumentHandle()
	{
		this._ptr = null;
		this._bFree = true;
	}

	unsafe void Clear()
	{
		if (_bFree)
		{
			// With the flag off, _ptr stays set after Clear, so conversions still yield the old
			// address.
			if ((null != _ptr))
			{
				CMDDocument* temp = _ptr;
				if (temp != null)
				{
					Module1.DeleteDocument(temp, 1u);
				}
				_ptr = null;
			}
		}
	}
	void Free()
	{

		Clear();

	}
	/// <summary>
	/// Returns this so that construction and attach can be chained, as in m_native.op_Assign(...).
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public unsafe DocumentHandle op_Assign(CMDDocument* t)
	{
		Attach(t);
		return this;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public unsafe static CMDDocument* op_MemberSelection(DocumentHandle native)
	{
		return native._ptr;
	}
	public unsafe static implicit operator CMDDocument* (DocumentHandle native)
	{
		return native._ptr;
	}
	/// <summary>
	/// After this call the caller owns the pointer; Dispose will not delete it.
	/// </summary>
	public unsafe CMDDocument* Detach()
	{
		CMDDocument* ptr = this._ptr;
		this._ptr = null;
		return ptr;
	}
	/// <summary>
	/// A different non-null pointer deletes the current one only when the free flag is on. The same
	/// pointer is a no-op. Null only detaches.
	/// </summary>
	public unsafe void Attach(CMDDocument* t)
	{
		if ((null != t))
		{
			if (((IntPtr)this._ptr) != ((IntPtr)t))
			{
				CMDDocument* temp = this._ptr;
				if (this._bFree && temp != null)
				{
					Module1.DeleteDocument(temp, 1u);
				}
				this._ptr = t;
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
			Free();
		}
		else
		{
			Clear();
		}
	}
	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}
}
