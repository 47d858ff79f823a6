using System;

/// <summary>
/// Owns a native ResCenterInf_stru pointer and frees it with Module1.delete on dispose while the free
/// flag is set; Detach hands ownership back without freeing.
/// </summary>
internal class CenterInfoPtr : IDisposable
{
    private unsafe ResCenterInf_stru* _ptr;
    private bool _bFree;

    public unsafe CenterInfoPtr()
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

    public unsafe CenterInfoPtr op_Assign(ResCenterInf_stru* t)
    {
        Attach(t);
        return this;
    }

    public static unsafe ResCenterInf_stru* op_MemberSelection(CenterInfoPtr an)
    {
        return an._ptr;
    }

    public static unsafe implicit operator ResCenterInf_stru*(CenterInfoPtr an)
    {
        return an._ptr;
    }

    public unsafe ResCenterInf_stru* Detach()
    {
        ResCenterInf_stru* old = _ptr;
        _ptr = null;
        return old;
    }

    /// <summary>
    /// Attaching a new non-null pointer deletes the old one while the free flag is on;
    /// attaching null only detaches, so the old pointer is kept, not freed.
    /// </summary>
    public unsafe void Attach(ResCenterInf_stru* t)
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
