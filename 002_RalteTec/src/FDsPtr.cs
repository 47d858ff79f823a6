/*
 * Holds one native X_CLS_FDS pointer for FDsInfo and deletes it through Module1.delete on Dispose.
 * op_MemberSelection and the implicit conversion both return the raw pointer, which FDsInfo
 * offsets into to read and write record fields. Detach gives the pointer away undeleted.
 */
using System;
using System.Runtime.InteropServices;

internal class FDsPtr : IDisposable
{
	private unsafe X_CLS_FDS* _ptr;

	/// <summary>
	/// Only the constructor sets this flag, always to true, so FreePointer deletes whatever is
	/// still held at Dispose.
	/// </summary>
	private bool _bFree;

	public unsafe FDsPtr()
	{
		this._ptr = null;
		this._bFree = true;
	}

	public unsafe static implicit operator X_CLS_FDS*(FDsPtr an)
	{
		X_CLS_FDS* ptr = an._ptr;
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

	public unsafe FDsPtr op_Assign(X_CLS_FDS* t)
	{
		this.Attach(t);
		return this;
	}

	public static unsafe X_CLS_FDS* op_MemberSelection(FDsPtr an)
	{
		X_CLS_FDS* ptr = an._ptr;
		return ptr;
	}

	public unsafe X_CLS_FDS* Detach()
	{
		X_CLS_FDS* ptr = this._ptr;
		this._ptr = null;
		return ptr;
	}

	public unsafe void Attach(X_CLS_FDS* t)
	{
		if (t != null)
		{
			if (this._ptr != t)
			{
				Module1.delete((void*)this._ptr);
				this._ptr = t;
			}
		}
		else
		{
			this.Detach();
		}
	}
}
