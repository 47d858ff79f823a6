/*
 * Owns one XClsSet pointer for a holder such as RecordSet. Attach and op_Assign take a pointer,
 * and a different pointer already held is first passed to Module1.bwp. Detach hands the pointer
 * back without that call. Dispose and FreeNative pass a held pointer to Module1.bwp once and then
 * clear it.
 */
using System;
using System.Runtime.CompilerServices;


// ReSharper disable All

#pragma warning disable 1591

internal unsafe class ClsSetHandle : IDisposable
{
	private XClsSet* _ptr;
	/// <summary>
	/// Set true by the constructor, and no member here changes it, so FreeNative releases the
	/// pointer whenever one is held.
	/// </summary>
	private bool _bFree;

	public ClsSetHandle()
	{
		_ptr = null;
		_bFree = true;
	}

	private unsafe void FreeNative()
	{
		if (_bFree && _ptr != null)
		{
			XClsSet* ptr = _ptr;
			if (ptr != null)
			{
				Module1.bwp(ptr, 1u);
			}
			_ptr = null;
		}
	}

	private void Release()
	{
		FreeNative();
	}

	[SpecialName]
	public ClsSetHandle op_Assign(XClsSet* t)
	{
		Attach(t);
		ClsSetHandle ret = this;
		return ret;
	}

	[SpecialName]
	public static XClsSet* op_MemberSelection(ClsSetHandle an)
	{
		return an._ptr;
	}

	public static implicit operator XClsSet*(ClsSetHandle an)
	{
		return an._ptr;
	}

	public XClsSet* Detach()
	{
		XClsSet* result = _ptr;
		_ptr = null;
		return result;
	}

	public void Attach(XClsSet* t)
	{
		if (t != null)
		{
			// Attaching the pointer already held does nothing. Any other pointer replaces the held
			// one only after the held one has gone to Module1.bwp, and that step does not check
			// _bFree.
			if (_ptr != t)
			{
				XClsSet* ptr = _ptr;
				if (ptr != null)
				{
					Module1.bwp(ptr, 1u);
				}
				_ptr = t;
			}
		}
		else
		{
			// A null argument drops the held pointer without releasing it, the same as Detach.
			Detach();
		}
	}

	protected virtual void Dispose(bool b)
	{
		if (b)
		{
			Release();
		}
		else
		{
			FreeNative();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
