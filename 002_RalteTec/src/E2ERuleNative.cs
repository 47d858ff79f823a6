/*
 * Holds a pointer to a native CE2eRule record and releases it through Module1.bwm with 1u rather
 * than Module1.delete. Attach swaps in a new record and releases the old one, Detach gives up
 * ownership without releasing, and Dispose releases the record when _bFree is set.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal class E2ERuleNative : IDisposable
{
	private unsafe void FreeNative()
	{
		if (this._bFree && this._ptr != null)
		{
			Module1.bwm(this._ptr, 1u);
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

	public unsafe E2ERuleNative()
	{
		this._ptr = null;
		this._bFree = true;
	}

	[SpecialName]
	public unsafe E2ERuleNative op_Assign(CE2eRule* t)
	{
		this.Attach(t);
		return this;
	}

	[SpecialName]
	public static unsafe CE2eRule* op_MemberSelection(E2ERuleNative an)
	{
		CE2eRule* ptr = an._ptr;
		return ptr;
	}

	/// <summary>
	/// Returns the raw pointer without passing ownership; it is null before Attach or after Detach.
	/// </summary>
	public static unsafe implicit operator CE2eRule*(E2ERuleNative an)
	{
		CE2eRule* ptr = an._ptr;
		return ptr;
	}

	public unsafe CE2eRule* Detach()
	{
		CE2eRule* ptr = this._ptr;
		this._ptr = null;
		return ptr;
	}

	public unsafe void Attach(CE2eRule* t)
	{
		if (t != null)
		{
			if (this._ptr != t)
			{
				// The null check keeps the first Attach, made while _ptr is still null, from
				// passing null to Module1.bwm.
				if (this._ptr != null)
				{
					Module1.bwm(this._ptr, 1u);
				}
				this._ptr = t;
			}
		}
		else
		{
			this.Detach();
		}
	}

	private unsafe CE2eRule* _ptr;

	[MarshalAs(UnmanagedType.U1)]
	private bool _bFree;
}
