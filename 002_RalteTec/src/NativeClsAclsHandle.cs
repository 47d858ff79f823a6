/*
 * Owns a pointer to a native X_CLS_ACLS and deletes it through Module1.@delete on Dispose. Detach
 * hands the pointer out without freeing it, and Attach swaps in a new one. _bFree starts true, and
 * nothing in this class changes it.
 */
using System;
using System.Runtime.InteropServices;

internal class NativeClsAclsHandle : IDisposable
{
	private unsafe X_CLS_ACLS* _ptr;
	private bool _bFree;

	private unsafe void ReleaseNative ()
	{
		if (this._bFree && this._ptr != null)
		{
			Module1.@delete((void*)this._ptr);
			this._ptr = null;
		}
	}

	private void ReleaseResources ()
	{
		ReleaseNative();
	}

	protected virtual void Dispose ([MarshalAs(UnmanagedType.U1)] bool b)
	{
		if (b)
		{
			this.ReleaseResources();
		}
		else
		{
			ReleaseNative();
		}
	}

	public void Dispose ()
	{
		this.Dispose (true);
		GC.SuppressFinalize (this);
	}

	public unsafe NativeClsAclsHandle ()
	{
		this._ptr = null;
		this._bFree = true;
	}

	public unsafe NativeClsAclsHandle op_Assign (X_CLS_ACLS* t)
	{
		Attach(t);
		return this;
	}

	public static unsafe X_CLS_ACLS* op_MemberSelection (NativeClsAclsHandle handle)
	{
		return handle._ptr;
	}

	public static unsafe implicit operator X_CLS_ACLS* (NativeClsAclsHandle handle)
	{
		return handle._ptr;
	}

	/// <summary>
	/// The caller becomes responsible for freeing the returned pointer.
	/// </summary>
	public unsafe X_CLS_ACLS* Detach ()
	{
		X_CLS_ACLS* old = this._ptr;
		this._ptr = null;

		return old;
	}

	/// <summary>
	/// Attaching the pointer already held does nothing; passing null detaches without freeing.
	/// </summary>
	public unsafe void Attach (X_CLS_ACLS* t)
	{
		if (t != null)
		{
			if (this._ptr != t)
			{
				Module1.@delete((void*)this._ptr);
				this._ptr = t;
			}
		}
		else
		{
			Detach();
		}
	}
}
