using System;

internal partial class NativeLineHandle : IDisposable
{
	private void Destroy()
	{
		FreeNative();
	}

	unsafe CAnyLine * _ptr;
	bool _bFree;

	/// <summary>
	/// Both paths free the native line, so it is released whether it is disposed or finalized.
	/// </summary>
	protected virtual void Dispose(bool disposing)
	{
		if (disposing)
		{
			Destroy();
		}
		else
		{
			FreeNative();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		// The native line is already freed, so finalization is skipped to avoid a second release.
		GC.SuppressFinalize(this);
	}

	public  unsafe NativeLineHandle ()	// ctor
	{
		_ptr = null;
		_bFree = true;
	}

	// encapsulate native pointer
	public static unsafe implicit operator CAnyLine *(NativeLineHandle an)
	{
		return an._ptr;
	}

	// auto_ptr-like semantics only for assignment
	unsafe public  NativeLineHandle op_Assign(CAnyLine* t)
	{
		// Attaching a new pointer hands it to this handle, which frees it according to _bFree.
		Attach(t);
		return this;
	}

	// the same native line seen as the common geometry base
	public static unsafe implicit operator CGeomBase *(NativeLineHandle an)
	{
		return (CGeomBase*)an._ptr;
	}

	// encapsulate member selection
	public static unsafe CAnyLine * op_MemberSelection(NativeLineHandle an)
	{
		return an._ptr;
	}

	// explicit passage of ownership
	public unsafe CAnyLine * Detach()
	{
		CAnyLine* temp = _ptr;
		// The pointer is cleared so this handle no longer frees it; the caller now owns it.
		_ptr = null;
		return temp;
	}

	public void SetFreeFlag(bool bfree)
	{
		_bFree=bfree;
	}

	/// <summary>
	/// Frees the native line while this handle owns it; the pointer is nulled so a second
	/// release does nothing.
	/// </summary>
	private unsafe void FreeNative()
	{
		if (_bFree && _ptr != null)
		{
			Module1.DeleteAnyLine(_ptr);
			_ptr = null;
		}
	}

	/// <summary>
	/// A different non-null pointer deletes the current one first when the free flag is on; null only detaches.
	/// </summary>
	public unsafe void Attach(CAnyLine* t)
	{
		if (t != null)
		{
			if (_ptr != t)
			{
				if (_bFree)
					Module1.DeleteAnyLine(_ptr);
				_ptr = t;
			}
		}
		else
		{
			Detach();
		}
	}
};
