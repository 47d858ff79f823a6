/*
 * Holds one pointer to a native relation class and decides whether to delete it. ReleasePointer
 * deletes only when the free flag is set and the pointer is non-null. Attach releases the old
 * pointer before storing a new one, and Detach drops the pointer without deleting it.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec;
using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Att;

internal partial class RelationClsHandle : IDisposable
{
	private unsafe CRelationCls* _ptr;

	private bool _bFree;

	private unsafe void DisposeManaged()
	{
		ReleasePointer();
	}

	public unsafe static CRelationCls* op_MemberSelection(RelationClsHandle an)
	{
		return an._ptr;
	}

	public unsafe static implicit operator CRelationCls*(RelationClsHandle an)
	{
		return an._ptr;
	}

	protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
	{
		if (b)
		{
			DisposeManaged();
		}
		else
		{
			ReleasePointer();
		}
	}

	public unsafe void Dispose()
	{
		Dispose(b: true);
		GC.SuppressFinalize(this);
	}

	public unsafe RelationClsHandle()
	{
		_ptr = null;
		_bFree = true;
	}

	public unsafe RelationClsHandle op_Assign(CRelationCls* t)
	{
		Attach(t);
		RelationClsHandle result;
		result = this;
		return result;
	}

	public unsafe CRelationCls* Detach()
	{
		CRelationCls* result;
		result = _ptr;
		_ptr =  (CRelationCls*)0;
		return result;
	}

	/// <summary>
	/// Pass false when another owner frees the relation class. ReleasePointer then deletes nothing,
	/// so Attach and Dispose leave the object alive.
	/// </summary>
	public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
	{
		_bFree = bfree;
	}

	private unsafe void ReleasePointer()
	{
		if (this._bFree && this._ptr != null)
		{
			Module1.delete((void*)this._ptr);
			// The field is cleared after the delete so that a second Dispose finds null and does
			// not delete the object again.
			this._ptr = null;
		}
	}

	public unsafe void Attach(CRelationCls* t)
	{
		if (t != null)
		{
			if (this._ptr != t)
			{
				this.ReleasePointer();
				this._ptr = t;
			}
		}
		else
		{
			this.Detach();
		}
	}
}
