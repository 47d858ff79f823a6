using System;

/// <summary>
/// Owns a native ResLineInf_stru pointer and frees it with Module1.delete on dispose while the free
/// flag is set; Detach hands ownership back without freeing.
/// </summary>
internal class LineInfoPtr : IDisposable
{
    private unsafe ResLineInf_stru* _ptr;
    private bool _bFree;

    public unsafe LineInfoPtr()
    {
        _ptr = null;
        _bFree = true;
    }

    private unsafe void DeletePointer()
    {
        // Clearing _bFree with SetFreeFlag(false) leaves the memory alone, for pointers owned
        // elsewhere.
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

    public unsafe LineInfoPtr op_Assign(ResLineInf_stru* t)
    {
        Attach(t);
        return this;
    }

    public static unsafe ResLineInf_stru* op_MemberSelection(LineInfoPtr an)
    {
        return an._ptr;
    }

    public static unsafe implicit operator ResLineInf_stru*(LineInfoPtr an)
    {
        return an._ptr;
    }

    public unsafe ResLineInf_stru* Detach()
    {
        ResLineInf_stru* old = _ptr;
        _ptr = null;
        return old;
    }

    /// <summary>
    /// Attaching a new non-null pointer deletes the old one while the free flag is on;
    /// attaching null only detaches, so the old pointer is kept, not freed.
    /// </summary>
    public unsafe void Attach(ResLineInf_stru* t)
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
