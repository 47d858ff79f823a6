/*
 * Owning holder for a native CTopRule pointer. op_Assign and Attach replace the held record and
 * delete the previous one, and Detach transfers the pointer to the caller. Dispose deletes the
 * record through Module1.delete when _bFree is set.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal class TopRuleNative : IDisposable
{
	private unsafe void FreeNative()
	{
		if (this._bFree && this._ptr != null)
		{
			Module1.delete((void*)this._ptr);
			// Nulling after the delete makes a second Dispose skip the delete.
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

	public unsafe TopRuleNative()
	{
		this._ptr = null;
		this._bFree = true;
	}

	[SpecialName]
	public unsafe TopRuleNative op_Assign(CTopRule* t)
	{
		this.Attach(t);
		return this;
	}

	[SpecialName]
	public static unsafe CTopRule* op_MemberSelection(TopRuleNative an)
	{
		CTopRule* ptr = an._ptr;
		return ptr;
	}

	public static unsafe implicit operator CTopRule*(TopRuleNative an)
	{
		CTopRule* ptr = an._ptr;
		return ptr;
	}

	public unsafe CTopRule* Detach()
	{
		CTopRule* ptr = this._ptr;
		this._ptr = null;
		return ptr;
	}

	public unsafe void Attach(CTopRule* t)
	{
		if (t != null)
		{
			// Re-attaching the pointer already held does nothing, so the record is not deleted
			// while it is still in use.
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

	private unsafe CTopRule* _ptr;

	[MarshalAs(UnmanagedType.U1)]
	private bool _bFree;
}
