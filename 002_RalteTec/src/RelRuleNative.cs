/*
 * Keeps one native CRelRule pointer and decides when it is deleted. Attach swaps in a different
 * record and deletes the old one with Module1.delete, and Detach returns the pointer without
 * deleting it. Dispose deletes the record when _bFree is true, then nulls the pointer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal class RelRuleNative : IDisposable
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

	public unsafe RelRuleNative()
	{
		this._ptr = null;
		this._bFree = true;
	}

	[SpecialName]
	public unsafe RelRuleNative op_Assign(CRelRule* t)
	{
		this.Attach(t);
		return this;
	}

	[SpecialName]
	public static unsafe CRelRule* op_MemberSelection(RelRuleNative an)
	{
		CRelRule* ptr = an._ptr;
		return ptr;
	}

	/// <summary>
	/// Borrowed pointer only; ownership stays with this object.
	/// </summary>
	public static unsafe implicit operator CRelRule*(RelRuleNative an)
	{
		CRelRule* ptr = an._ptr;
		return ptr;
	}

	public unsafe CRelRule* Detach()
	{
		CRelRule* ptr = this._ptr;
		this._ptr = null;
		return ptr;
	}

	public unsafe void Attach(CRelRule* t)
	{
		// Passing null just detaches; the previous record is neither deleted nor returned.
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

	private unsafe CRelRule* _ptr;

	[MarshalAs(UnmanagedType.U1)]
	private bool _bFree;
}
