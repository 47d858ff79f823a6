/*
 * Owns one pointer to a native CAttRule record. Attach or op_Assign take a record and delete any
 * different one held before. Detach hands the record back without freeing it, and Dispose deletes
 * it through Module1.delete when _bFree is set.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal class AttRuleNative : IDisposable
{
	private unsafe void FreeNative()
	{
		if (this._bFree && this._ptr != null)
		{
			Module1.delete((void*)this._ptr);
			this._ptr = null;
		}
	}

	private void Destroy()
	{
		this.FreeNative();
	}

	/// <summary>
	/// Both branches end in FreeNative, so the flag does not change what is freed.
	/// </summary>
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

	public unsafe AttRuleNative()
	{
		this._ptr = null;
		this._bFree = true;
	}

	[SpecialName]
	public unsafe AttRuleNative op_Assign(CAttRule* t)
	{
		this.Attach(t);
		return this;
	}

	[SpecialName]
	public static unsafe CAttRule* op_MemberSelection(AttRuleNative an)
	{
		CAttRule* ptr = an._ptr;
		return ptr;
	}

	public static unsafe implicit operator CAttRule*(AttRuleNative an)
	{
		CAttRule* ptr = an._ptr;
		return ptr;
	}

	/// <summary>
	/// Clearing _ptr first means a later Dispose skips this record, and the caller then owns it.
	/// </summary>
	public unsafe CAttRule* Detach()
	{
		CAttRule* ptr = this._ptr;
		this._ptr = null;
		return ptr;
	}

	public unsafe void Attach(CAttRule* t)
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

	private unsafe CAttRule* _ptr;

	[MarshalAs(UnmanagedType.U1)]
	private bool _bFree;
}
