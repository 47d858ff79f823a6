/*
 * Holds one native GCD_MATCHADDRINFOStru pointer for AddrInfo and deletes it through
 * Module1.delete on Dispose, unless SetFreeFlag(false) has switched ownership off. Attach and
 * op_Assign replace the held pointer, and Detach hands it back without deleting it. The implicit
 * conversion and op_MemberSelection expose the raw pointer for field access.
 */
using System;
using System.Runtime.InteropServices;

internal class AddrInfoPtr : IDisposable
{
	private unsafe GCD_MATCHADDRINFOStru* _ptr;

	private bool _bFree;

	public unsafe AddrInfoPtr()
	{
		this._ptr = null;
		this._bFree = true;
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

	public unsafe AddrInfoPtr op_Assign(GCD_MATCHADDRINFOStru* t)
	{
		this.Attach(t);
		return this;
	}

	public static unsafe GCD_MATCHADDRINFOStru* op_MemberSelection(AddrInfoPtr an)
	{
		GCD_MATCHADDRINFOStru* ptr = an._ptr;
		return ptr;
	}

	public unsafe static implicit operator GCD_MATCHADDRINFOStru*(AddrInfoPtr an)
	{
		GCD_MATCHADDRINFOStru* ptr = an._ptr;
		return ptr;
	}

	/// <summary>
	/// The caller takes over the returned pointer, and the holder is left null, so a later Dispose
	/// deletes nothing.
	/// </summary>
	public unsafe GCD_MATCHADDRINFOStru* Detach()
	{
		GCD_MATCHADDRINFOStru* ptr = this._ptr;
		this._ptr = null;
		return ptr;
	}

	public unsafe void Attach(GCD_MATCHADDRINFOStru* t)
	{
		// Null only empties the holder through Detach. Attaching the pointer already held changes
		// nothing, so that pointer is not deleted out from under itself.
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

	public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
	{
		this._bFree = bfree;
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
}
