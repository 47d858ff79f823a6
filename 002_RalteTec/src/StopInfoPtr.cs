using System;

/// <summary>
/// Owns a native ResStopInf_stru pointer and frees it with Module1.delete on dispose while the free
/// flag is set; Detach hands ownership back without freeing.
/// </summary>
internal class StopInfoPtr : IDisposable
{
    private unsafe ResStopInf_stru* _ptr;
    private bool _bFree;

    public unsafe StopInfoPtr()
    {
        _ptr = null;
        _bFree = true;
    }

    private unsafe void DeletePointer()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete((void*)_ptr);
            _ptr = null;
        }
    }

    private void DisposeManaged()
    {
        DeletePointer();
    }

    public unsafe StopInfoPtr op_Assign(ResStopInf_stru* t)
    {
        Attach(t);
        return this;
    }

    public static unsafe ResStopInf_stru* op_MemberSelection(StopInfoPtr an)
    {
        return an._ptr;
    }

    public static unsafe implicit operator ResStopInf_stru*(StopInfoPtr an)
    {
        return an._ptr;
    }

    public unsafe ResStopInf_stru* Detach()
    {
        ResStopInf_stru* old = _ptr;
        _ptr = null;
        return old;
    }

    /// <summary>
    /// Attaching a new non-null pointer deletes the old one while the free flag is on;
    /// attaching null only detaches, so the old pointer is kept, not freed.
    /// </summary>
    public unsafe void Attach(ResStopInf_stru* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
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
            DisposeManaged();
        else
            DeletePointer();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
