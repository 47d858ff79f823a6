/*
 * Holds one native X_CLS_3DFCLS pointer for FCls3DInfo and deletes it through Module1.delete on
 * Dispose, or when Attach swaps in a different non-null pointer. Detach hands the pointer out
 * undeleted and leaves the holder empty.
 */
using System;
using System.Runtime.InteropServices;

internal class FCls3DPtr : IDisposable
{
	private unsafe X_CLS_3DFCLS* _ptr;

	/// <summary>
	/// Only the constructor sets this flag, always to true, so FreePointer deletes whatever is
	/// still held.
	/// </summary>
	private bool _bFree;

	public unsafe FCls3DPtr()
	{
		this._ptr = null;
		this._bFree = true;
	}

	public unsafe static implicit operator X_CLS_3DFCLS*(FCls3DPtr an)
	{
		X_CLS_3DFCLS* ptr = an._ptr;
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

	public unsafe FCls3DPtr op_Assign(X_CLS_3DFCLS* t)
	{
		this.Attach(t);
		return this;
	}

	public unsafe X_CLS_3DFCLS* Detach()
	{
		X_CLS_3DFCLS* ptr = this._ptr;
		this._ptr = null;
		return ptr;
	}

	public unsafe void Attach(X_CLS_3DFCLS* t)
	{
		if (t != null)
		{
			if (this._ptr != t)
			{
				this.FreePointer();
				this._ptr = t;
			}
		}
		else
		{
			this.Detach();
		}
	}
}
