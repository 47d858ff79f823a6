/*
 * Holds one native X_CLS_MDS pointer for MetaDSInfo and deletes it with Module1.delete on Dispose,
 * or when Attach switches to another pointer. SetFreeFlag(false) turns it into a borrowing holder,
 * and the pointer is then left for its real owner to free.
 */
using System;
using System.Runtime.InteropServices;

internal class MetaDsPtr : IDisposable
{
	private unsafe X_CLS_MDS* _ptr;

	private bool _bFree;

	public unsafe MetaDsPtr()
	{
		this._ptr = null;
		this._bFree = true;
	}

	public unsafe static implicit operator X_CLS_MDS*(MetaDsPtr an)
	{
		X_CLS_MDS* ptr = an._ptr;
		return ptr;
	}

	private unsafe void FreePointer()
	{
		if (this._bFree && this._ptr != null)
		{
			Module1.delete((void*)this._ptr);
			this._ptr = null;
		}
	}

	private void ReleasePointer()
	{
		this.FreePointer();
	}

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
	{
		if (b)
		{
			this.ReleasePointer();
		}
		else
		{
			this.FreePointer();
		}
	}

	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}

	public unsafe MetaDsPtr op_Assign(X_CLS_MDS* t)
	{
		this.Attach(t);
		return this;
	}

	public unsafe X_CLS_MDS* Detach()
	{
		X_CLS_MDS* ptr = this._ptr;
		this._ptr = null;
		return ptr;
	}

	public unsafe void Attach(X_CLS_MDS* t)
	{
		if (t != null)
		{
			if (this._ptr != t)
			{
				if (_bFree) Module1.delete((void*)this._ptr);
				this._ptr = t;
			}
		}
		else
		{
			this.Detach();
		}
	}

	/// <summary>
	/// Takes effect at the next Dispose or Attach, which read the flag when they run.
	/// </summary>
	public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
	{
		this._bFree = bfree;
	}
}
