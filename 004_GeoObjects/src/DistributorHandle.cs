using System;
using System.Runtime.InteropServices;

/// <summary>
/// Owns a native distributor pointer. It deletes that pointer on Clear only while the free flag is
/// true, which is the default.
/// </summary>
internal class DistributorHandle : IDisposable
{
	private unsafe CMDDistributor* _ptr;
	private bool _bFree;
	public unsafe DistributorHandle()
	{
		this._ptr = null;
		this._bFree = true;
	}

	/// <summary>
	/// Sets the pointer to null after deletion, so a second Clear or Dispose does nothing.
	/// </summary>
	unsafe void Clear()
	{
		if (_bFree)
		{
			if ((null != _ptr))
			{
				CMDDistributor* temp = _ptr;
				if (temp != null)
				{
					Module1.DeleteDistributor(temp, 1u);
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
	public unsafe DistributorHandle op_Assign(CMDDistributor* t)
	{
		Attach(t);
		return this;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public unsafe static CMDDistributor* op_MemberSelection(DistributorHandle native)
	{
		return native._ptr;
	}
	public unsafe static implicit operator CMDDistributor* (DistributorHandle native)
	{
		return native._ptr;
	}
	/// <summary>
	/// Hands the pointer to the caller without deleting it, and leaves this handle empty.
	/// </summary>
	public unsafe CMDDistributor* Detach()
	{
		CMDDistributor* ptr = this._ptr;
		this._ptr = null;
		return ptr;
	}
	/// <summary>
	/// A non-null pointer that differs from the current one deletes the current one if the
	/// free flag says so. The same pointer is a no-op, so a record is never deleted and then kept.
	/// Null only detaches.
	/// </summary>
	public unsafe void Attach(CMDDistributor* t)
	{
		if ((null != t))
		{
			if (((IntPtr)this._ptr) != ((IntPtr)t))
			{
				CMDDistributor* temp = this._ptr;
				if (this._bFree && temp != null)
				{
					Module1.DeleteDistributor(temp, 1u);
				}
				this._ptr = t;
			}
		}
		else
		{
			Detach();
		}
	}

	/// <summary>
	/// Pass false when another owner frees the pointer, so that Dispose leaves it alone.
	/// </summary>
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
