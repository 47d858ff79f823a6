using System;

internal unsafe partial class NativeArgsWrapper : IDisposable
{
	/// <summary>
	/// Holds the native event arguments; Detach hands the pointer to the caller and leaves this
	/// wrapper null.
	/// </summary>
	private CGCommonEventArgs* _ptr;
	private bool _bFree;

	public NativeArgsWrapper()
	{
		_ptr=null;
		_bFree=true;
	}

	private void ReleaseManaged()
	{
		bsf();
	}

	protected virtual void Dispose(bool bRelease)
	{
		if (bRelease)
		{
			ReleaseManaged();
		}
		else
		{
			bsf();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		System.GC.SuppressFinalize(this);
	}

	public NativeArgsWrapper Assign(CGCommonEventArgs* t)
	{
		Attach(t);
		return this;
	}

	public static CGCommonEventArgs* MemberSelection(NativeArgsWrapper wrapper)
	{
		return wrapper._ptr;
	}

	/// <summary>
	/// Lets the wrapper be compared to null or dereferenced as a raw pointer.
	/// </summary>
	public static implicit operator CGCommonEventArgs*(NativeArgsWrapper wrapper)
	{
		return wrapper._ptr;
	}

	public CGCommonEventArgs* Detach()
	{
		CGCommonEventArgs* tmp=_ptr;
		_ptr=null;
		return tmp;
	}

	public void SetFreeFlag(bool bfree)
	{
		_bFree=bfree;
	}

	/// <summary>
	/// Takes the native arguments; those held before are released first (when this wrapper owns
	/// them). A null pointer only detaches.
	/// </summary>
	public void Attach(CGCommonEventArgs* t)
	{
		if (t != null)
		{
			if (_ptr != t)
			{
				bsf();
				_ptr = t;
			}
		}
		else
		{
			Detach();
		}
	}

	/// <summary>
	/// Releases the native arguments when this wrapper owns them, and forgets them, so a second
	/// call does nothing.
	/// </summary>
	private void bsf()
	{
		if (_bFree && _ptr != null)
		{
			Module1.DestroyCommonEventArgs(_ptr);
		}
		_ptr = null;
	}
}
