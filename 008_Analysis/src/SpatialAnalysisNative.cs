/*
 * Owns one native SpatialAnalysis2 object and deletes it with Module1.delete, on Dispose or when
 * Attach swaps in another object. The free flag is true by default. SetFreeFlag can turn it off so
 * a borrowed object is held without being deleted. Detach returns the pointer and clears it
 * without deleting.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal class SpatialAnalysisNative : IDisposable
{
	private unsafe SpatialAnalysis2* _ptr;

	private bool _bFree;

	public unsafe SpatialAnalysisNative()
	{
		_ptr = null;
		_bFree = true;
	}

	private unsafe void ReleaseUnmanaged()
	{
		// Clearing the pointer after deletion makes a second Dispose do nothing.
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
	public unsafe SpatialAnalysisNative op_Assign(SpatialAnalysis2* t)
	{
		Attach(t);
		return this;
	}

	[SpecialName]
	public unsafe static SpatialAnalysis2* op_MemberSelection(SpatialAnalysisNative an)
	{
		SpatialAnalysis2* result = an._ptr;
		return result;
	}

	public unsafe static implicit operator SpatialAnalysis2*(SpatialAnalysisNative an)
	{
		return an._ptr;
	}

	public unsafe SpatialAnalysis2* Detach()
	{
		SpatialAnalysis2* ptr = default(SpatialAnalysis2*);
		ptr = null;
		SpatialAnalysis2* result = _ptr;
		_ptr = ptr;
		SpatialAnalysis2* result2 = result;
		return result2;
	}

	/// <summary>
	/// Replaces the held object and frees the old one only when the free flag is on. Null detaches
	/// the object without freeing it.
	/// </summary>
	public unsafe void Attach(SpatialAnalysis2* t)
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
		// Both branches end in ReleaseUnmanaged, so the object is freed whether or not p is set.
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
