using System;

internal unsafe partial class NativeMultiLine : IDisposable
{
    private CMultiLine* _ptr;
    private bool _bFree;
    private void Free()
    {
        ReleasePointer();
    }
    /// <summary>
    /// This returns the raw pointer without changing ownership; the wrapper still controls its
    /// lifetime.
    /// </summary>
    public static CMultiLine* op_MemberSelection(NativeMultiLine an)
    {
        return an._ptr;
    }
    public static implicit operator CMultiLine*(NativeMultiLine an)
    {
        return an._ptr;
    }

    protected virtual void Dispose(bool flag)
    {
        if (flag)
        {
            Free();
        }
        else
        {
            ReleasePointer();
        }
    }
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    public NativeMultiLine()
    {
        _ptr = (CMultiLine*)0;
        // Freeing is on by default, so a pointer attached later is owned by this wrapper unless
        // SetFreeFlag(false) is called.
        _bFree = true;
    }
    public NativeMultiLine op_Assign(CMultiLine* t)
    {
        Attach(t);
        return this;
    }
    /// <summary>
    /// After Detach this wrapper holds null, so later disposal leaves the returned object alone and
    /// the caller owns it.
    /// </summary>
    public CMultiLine* Detach()
    {
        CMultiLine* result;
        CMultiLine* ptr = _ptr;
        _ptr = (CMultiLine*)0;
        result = ptr;
        return result;
    }
    public void SetFreeFlag(bool bfree)
    {
        _bFree = bfree;
    }

    /// <summary>
    /// Frees the native line set while this handle owns it; the pointer is nulled so a second
    /// release does nothing.
    /// </summary>
    private unsafe void ReleasePointer()
    {
        if (_bFree && _ptr != null)
        {
            Module1.DeleteMultiLine(_ptr);
            _ptr = null;
        }
    }

    /// <summary>
    /// A different non-null pointer deletes the current one first when the free flag is on; null only detaches.
    /// </summary>
    public unsafe void Attach(CMultiLine* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                if (_bFree)
                    Module1.DeleteMultiLine(_ptr);
                _ptr = t;
            }
        }
        else
        {
            Detach();
        }
    }
}
