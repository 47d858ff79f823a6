/*
 * Owns or borrows a native CLN_SVC_INFO pointer for SvcInfo, with a free flag that starts true.
 * Dispose frees it through FreeNative, which deletes only when the flag is set and the pointer is
 * non-null, then nulls the pointer so repeated disposal does nothing more; Detach returns the
 * pointer and forgets it without deleting it.
 */
using System;

internal unsafe class SvcInfoHandle : IDisposable
{
    private CLN_SVC_INFO* _ptr;
    private bool _bFree;

    public SvcInfoHandle()
    {
        _ptr = null;
        _bFree = true;
    }

    private void FreeNative()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete((void*)_ptr);
            _ptr = null;
        }
    }

    private void DisposeNative()
    {
        FreeNative();
    }

    public SvcInfoHandle Assign(CLN_SVC_INFO* t)
    {
        Attach(t);
        return this;
    }

    public static CLN_SVC_INFO* GetPointer(SvcInfoHandle handle)
    {
        return handle._ptr;
    }

    public static implicit operator CLN_SVC_INFO*(SvcInfoHandle handle)
    {
        return handle._ptr;
    }

    public CLN_SVC_INFO* Detach()
    {
        CLN_SVC_INFO* ptr = _ptr;
        _ptr = null;
        return ptr;
    }

    /// <summary>
    /// Attaching the current pointer again changes nothing, and a null argument only detaches,
    /// leaving the old object undeleted.
    /// </summary>
    public void Attach(CLN_SVC_INFO* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                // The old pointer is deleted here only while the free flag is set.
                if (_bFree) Module1.delete((void*)_ptr);
                _ptr = t;
            }
        }
        else
        {
            Detach();
        }
    }

    public void SetFreeFlag(bool bfree)
    {
        _bFree = bfree;
    }

    protected virtual void Dispose(bool b)
    {
        if (b)
        {
            DisposeNative();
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
