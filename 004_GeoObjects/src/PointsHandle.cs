using System;

#pragma warning disable 0169
#pragma warning disable 1591

partial class PointsHandle : IDisposable
{
    unsafe CPoints* _ptr;
    bool _bFree;

    /// <summary>
    /// Both branches free memory, so native points are released both on Dispose and from
    /// finalization.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            FreeMemory();
        }
        else
        {
            FreeMemory();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    
    unsafe public static implicit operator CPoints*(PointsHandle ptr)
    {
        // Returns the raw pointer without transferring ownership; the handle still frees it.
        return ptr._ptr;
    }
    unsafe public static CPoints* op_MemberSelection(PointsHandle ptr)
    {
        return ptr._ptr;
    }

    unsafe public PointsHandle()
    {
        _ptr = null;
        _bFree = true;
    }
    unsafe public PointsHandle op_Assign(CPoints* t)
    {
        Attach(t);
        return this;
    }
    unsafe public CPoints* Detach()
    {
        // Detach clears _ptr so that this handle no longer frees the returned pointer; the caller
        // owns it afterwards.
        CPoints* t = _ptr;
        _ptr = null;
        return t;
    }
    /// <summary>
    /// _bFree starts true; passing false marks the pointer as not to be freed by this handle.
    /// </summary>
    unsafe public void SetFreeFlag(bool bfree)
    {
        _bFree = bfree;
    }

    /// <summary>
    /// Frees the native point set while this handle owns it; the pointer is nulled so a second
    /// release does nothing.
    /// </summary>
    private unsafe void FreeMemory()
    {
        if (_bFree && _ptr != null)
        {
            Module1.DeletePoints(_ptr);
            _ptr = null;
        }
    }

    /// <summary>
    /// A different non-null pointer deletes the current one first when the free flag is on; null only detaches.
    /// </summary>
    public unsafe void Attach(CPoints* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                if (_bFree)
                    Module1.DeletePoints(_ptr);
                _ptr = t;
            }
        }
        else
        {
            Detach();
        }
    }
}
