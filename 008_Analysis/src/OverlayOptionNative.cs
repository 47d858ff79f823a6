/*
 * Owns one native overlay-option block through a raw pointer and frees it with Module1.delete.
 * op_Assign and Attach take ownership of a new pointer. The implicit conversion and
 * op_MemberSelection lend the pointer out and keep ownership. Detach gives ownership up without
 * freeing the block.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal class OverlayOptionNative : IDisposable
{
	private unsafe tag_OVERLAY_OPTION* _ptr;

	/// <summary>
	/// Set true in the constructor and never changed in this class, so Dispose always frees a held
	/// pointer.
	/// </summary>
	private bool _bFree;

	public unsafe OverlayOptionNative()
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
	public unsafe OverlayOptionNative op_Assign(tag_OVERLAY_OPTION* t)
	{
		Attach(t);
		return this;
	}

	[SpecialName]
	public unsafe static tag_OVERLAY_OPTION* op_MemberSelection(OverlayOptionNative an)
	{
		tag_OVERLAY_OPTION* result = an._ptr;
		return result;
	}

	public unsafe static implicit operator tag_OVERLAY_OPTION*(OverlayOptionNative an)
	{
		return an._ptr;
	}

	public unsafe tag_OVERLAY_OPTION* Detach()
	{
		tag_OVERLAY_OPTION* ptr = default(tag_OVERLAY_OPTION*);
		ptr = null;
		tag_OVERLAY_OPTION* result = _ptr;
		_ptr = ptr;
		tag_OVERLAY_OPTION* result2 = result;
		return result2;
	}

	/// <summary>
	/// Deletes the old pointer before storing t. Passing the pointer already held does nothing, so
	/// it is never freed while still in use.
	/// </summary>
	public unsafe void Attach(tag_OVERLAY_OPTION* t)
	{
		if (t != null)
		{
			if (_ptr != t)
			{
				Module1.delete((void*)_ptr);
				_ptr = t;
			}
		}
		else
		{
			Detach();
		}
	}

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
	{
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
