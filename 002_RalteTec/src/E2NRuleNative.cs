/*
 * Wraps a single native CE2jRule pointer with ownership. Attach replaces the held record and
 * deletes the previous one with Module1.delete, Detach releases ownership to the caller, and
 * Dispose deletes the record when _bFree is true.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal class E2NRuleNative : IDisposable
{
	private unsafe void FreeNative()
	{
		if (this._bFree && this._ptr != null)
		{
			Module1.delete((void*)this._ptr);
			// Nulling _ptr after the delete means a second Dispose finds nothing to free and
			// deletes the record only once.
			this._ptr = null;
		}
	}

	private void Destroy()
	{
		this.FreeNative();
	}

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool flag)
	{
		if (flag)
		{
			this.Destroy();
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

	public unsafe E2NRuleNative()
	{
		this._ptr = null;
		this._bFree = true;
	}

	[SpecialName]
	public unsafe E2NRuleNative op_Assign(CE2jRule* t)
	{
		this.Attach(t);
		return this;
	}

	[SpecialName]
	public static unsafe CE2jRule* op_MemberSelection(E2NRuleNative an)
	{
		CE2jRule* ptr = an._ptr;
		return ptr;
	}

	public static unsafe implicit operator CE2jRule*(E2NRuleNative an)
	{
		CE2jRule* ptr = an._ptr;
		return ptr;
	}

	public unsafe CE2jRule* Detach()
	{
		CE2jRule* ptr = this._ptr;
		this._ptr = null;
		return ptr;
	}

	public unsafe void Attach(CE2jRule* t)
	{
		// A null argument only detaches, so the held record is dropped without being deleted.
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

	private unsafe CE2jRule* _ptr;

	[MarshalAs(UnmanagedType.U1)]
	private bool _bFree;
}
