/*
 * Holds one native X_CLS_3DFDS pointer for FDs3DInfo and deletes it through Module1.delete on
 * Dispose, or earlier when Attach replaces it with another non-null pointer. The implicit
 * conversion returns the raw pointer, which is null after Dispose or Detach.
 */
using System;
using System.Runtime.InteropServices;

internal class FDs3DPtr : IDisposable
{
	private unsafe X_CLS_3DFDS* _ptr;

	private bool _bFree;

	public unsafe FDs3DPtr()
	{
		this._ptr = null;
		this._bFree = true;
	}

	public unsafe static implicit operator X_CLS_3DFDS*(FDs3DPtr an)
	{
		X_CLS_3DFDS* ptr = an._ptr;
		return ptr;
	}

	/// <summary>
	/// Nulling _ptr after the delete lets Dispose run twice without a second delete.
	/// </summary>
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

	public unsafe FDs3DPtr op_Assign(X_CLS_3DFDS* t)
	{
		this.Attach(t);
		return this;
	}

	public unsafe X_CLS_3DFDS* Detach()
	{
		X_CLS_3DFDS* ptr = this._ptr;
		this._ptr = null;
		return ptr;
	}

	public unsafe void Attach(X_CLS_3DFDS* t)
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
