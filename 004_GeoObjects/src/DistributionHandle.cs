/*
 * Holds one native CMDDistribution pointer and decides whether to free it. Attach, also reached
 * through op_Assign, swaps the held pointer, and Detach hands it out without freeing it. Dispose
 * goes through Free to Clear, which calls Module1.DeleteDistribution. _bFree starts true;
 * SetFreeFlag(false) turns off every delete, so it should be called once a borrowed pointer is
 * attached.
 */
using System;
using System.Runtime.InteropServices;

internal class DistributionHandle : IDisposable
{
	private unsafe CMDDistribution* _ptr;
	private bool _bFree;
	public unsafe DistributionHandle()
	{
		this._ptr = null;
		this._bFree = true;
	}

	unsafe void Clear()
	{
		// A borrowed pointer is not deleted and not nulled here, so the handle still returns it
		// after Dispose.
		if (_bFree)
		{
			if ((null != _ptr))
			{
				CMDDistribution* temp = _ptr;
				if (temp != null)
				{
					Module1.DeleteDistribution(temp, 1u);
				}
				_ptr = null;
			}
		}
	}
	void Free()
	{

		Clear();

	}
	[System.Runtime.CompilerServices.SpecialName]
	public unsafe DistributionHandle op_Assign(CMDDistribution* t)
	{
		Attach(t);
		return this;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public unsafe static CMDDistribution* op_MemberSelection(DistributionHandle native)
	{
		return native._ptr;
	}
	public unsafe static implicit operator CMDDistribution* (DistributionHandle native)
	{
		return native._ptr;
	}
	/// <summary>
	/// Ownership goes with the returned pointer: nothing is deleted, and a later Clear finds null.
	/// </summary>
	public unsafe CMDDistribution* Detach()
	{
		CMDDistribution* ptr = this._ptr;
		this._ptr = null;
		return ptr;
	}
	/// <summary>
	/// Replacing with a different non-null pointer deletes the old one only when the free flag is on.
	/// The same pointer is a no-op. Null only detaches.
	/// </summary>
	public unsafe void Attach(CMDDistribution* t)
	{
		if ((null != t))
		{
			if (((IntPtr)this._ptr) != ((IntPtr)t))
			{
				CMDDistribution* temp = this._ptr;
				if (this._bFree && temp != null)
				{
					Module1.DeleteDistribution(temp, 1u);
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
	/// <summary>
	/// Both branches end in Clear, so only _bFree decides whether the record is deleted.
	/// </summary>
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
