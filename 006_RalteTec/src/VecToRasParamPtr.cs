/*
 * Holds a pointer to a native VecToRas parameter record and deletes it on Dispose while the free
 * flag is non-zero. Callers can swap, take or read the pointer through Attach, op_Assign, Detach,
 * op_MemberSelection and the implicit conversion.
 */
using System;
using System.Runtime.InteropServices;

internal class VecToRasParamPtr : IDisposable
{
	private unsafe VecToRasPARAM* _ptr;

	/// <summary>
	/// Starts at 1 and is checked only by FreeNative, so a pointer replaced by Attach is deleted
	/// regardless.
	/// </summary>
	private int _bFree;

	private unsafe void FreeNative()
	{
		if (this._bFree != 0 && this._ptr != null)
		{
			Module1.delete(this._ptr);
			this._ptr = null;
		}
	}

	private void ReleaseManaged()
	{
		this.FreeNative();
	}

	public static unsafe implicit operator VecToRasPARAM*(VecToRasParamPtr an)
	{
		return an._ptr;
	}

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			this.ReleaseManaged();
		}
		else
		{
			this.FreeNative();
		}
	}

	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}

	public unsafe VecToRasParamPtr()
	{
		this._ptr = null;
		this._bFree = 1;
	}

	public unsafe VecToRasParamPtr op_Assign(VecToRasPARAM* t)
	{
		this.Attach(t);
		return this;
	}

	public static unsafe VecToRasPARAM* op_MemberSelection(VecToRasParamPtr an)
	{
		return an._ptr;
	}

	public unsafe VecToRasPARAM* Detach()
	{
		VecToRasPARAM* ptr = this._ptr;
		this._ptr = null;
		return ptr;
	}

	/// <summary>
	/// Deletes the current pointer whenever a different non-null one arrives, without checking
	/// _bFree. Null detaches without freeing.
	/// </summary>
	public unsafe void Attach(VecToRasPARAM* t)
	{
		if (t != null)
		{
			if (this._ptr != t)
			{
				Module1.delete(this._ptr);
				this._ptr = t;
			}
		}
		else
		{
			this.Detach();
		}
	}

	public void SetFreeFlag(int bfree)
	{
		this._bFree = bfree;
	}
}
