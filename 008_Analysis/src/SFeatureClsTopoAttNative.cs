/*
 * Holds a native topology-attribute pointer and releases it with Module1.ReleaseTopoAttribute, not
 * delete. The release happens on Dispose and when Attach replaces the pointer. The free flag is on
 * by default and can be changed with SetFreeFlag. It decides whether this wrapper releases the
 * block at all, so the wrapper can also hold a block owned elsewhere. Detach hands the pointer
 * back without releasing it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal class SFeatureClsTopoAttNative : IDisposable
{
	private unsafe sfcls_Topo_Att* _ptr;

	private bool _bFree;

	public unsafe SFeatureClsTopoAttNative()
	{
		_ptr = null;
		_bFree = true;
	}

	private unsafe void ReleaseUnmanaged()
	{
		if (_bFree && _ptr != null)
		{
			sfcls_Topo_Att* ptr = _ptr;
			if (ptr != null)
			{
				Module1.ReleaseTopoAttribute(ptr, 1u);
			}
			_ptr = null;
		}
	}

	private void ReleaseManaged()
	{
		ReleaseUnmanaged();
	}

	[SpecialName]
	public unsafe SFeatureClsTopoAttNative op_Assign(sfcls_Topo_Att* t)
	{
		Attach(t);
		return this;
	}

	[SpecialName]
	public unsafe static sfcls_Topo_Att* op_MemberSelection(SFeatureClsTopoAttNative an)
	{
		sfcls_Topo_Att* result = an._ptr;
		return result;
	}

	public unsafe static implicit operator sfcls_Topo_Att*(SFeatureClsTopoAttNative an)
	{
		return an._ptr;
	}

	/// <summary>
	/// After Detach the caller must release the block, because Dispose no longer sees it.
	/// </summary>
	public unsafe sfcls_Topo_Att* Detach()
	{
		sfcls_Topo_Att* ptr = default(sfcls_Topo_Att*);
		ptr = null;
		sfcls_Topo_Att* result = _ptr;
		_ptr = ptr;
		sfcls_Topo_Att* result2 = result;
		return result2;
	}

	/// <summary>
	/// Releases the old block through ReleaseTopoAttribute before storing t, if the free flag is
	/// set. Null only detaches.
	/// </summary>
	public unsafe void Attach(sfcls_Topo_Att* t)
	{
		if (t != null)
		{
			if (_ptr != t)
			{
				sfcls_Topo_Att* ptr = _ptr;
				if (_bFree && ptr != null)
				{
					Module1.ReleaseTopoAttribute(ptr, 1u);
				}
				_ptr = t;
			}
		}
		else
		{
			Detach();
		}
	}

	/// <summary>
	/// Setting false before Dispose or Attach keeps the current block from being released. The flag
	/// stays until it is set again.
	/// </summary>
	public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
	{
		_bFree = bfree;
	}

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
	{
		if (p)
		{
			ReleaseManaged();
			return;
		}
		ReleaseUnmanaged();
	}

	public void Dispose()
	{
		Dispose(p: true);
		GC.SuppressFinalize((object)this);
	}
}
