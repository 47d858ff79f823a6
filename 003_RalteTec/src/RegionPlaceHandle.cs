/*
 * Holds a raw CGRegionPlaceInfo pointer for RegionPlaceInfo, plus a free flag that decides whether
 * disposal and Attach pass the held pointer to Module1.delete. Callers read the pointer through
 * the implicit conversion or op_MemberSelection and use it directly. New handles own their pointer
 * until SetFreeFlag(false) marks it borrowed. Detach returns the pointer and nulls the field
 * without deleting, after which disposal has nothing to delete.
 */
using System;

internal class RegionPlaceHandle : IDisposable
{
    unsafe CGRegionPlaceInfo* _ptr;
    bool _bFree;

    unsafe void UpdateUnManagedResource()
    {
        DisposeUnmanaged();
    }

    unsafe void DisposeUnmanaged()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete(_ptr);
            // Nulling _ptr after deletion turns a repeated Dispose into a no-op.
            _ptr = null;
        }
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
            UpdateUnManagedResource();
        else
        {
            DisposeUnmanaged();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    public unsafe RegionPlaceHandle(CGRegionPlaceInfo* t)
    {
        _ptr = t;
        _bFree = true;
    }

    //从内部指针到外部智能指针对象
    public unsafe RegionPlaceHandle op_Assign(CGRegionPlaceInfo* t)
    {
        Attach(t);
        return this;
    }

    public static unsafe CGRegionPlaceInfo* op_MemberSelection(RegionPlaceHandle an)
    {
        CGRegionPlaceInfo* p = an._ptr;
        return p;
    }

    public static unsafe implicit operator CGRegionPlaceInfo*(RegionPlaceHandle an)
    {
        CGRegionPlaceInfo* p = an._ptr;
        return p;
    }

    public unsafe CGRegionPlaceInfo* Detach()
    {
        CGRegionPlaceInfo* p;
        p = _ptr;

        _ptr = null;
        return p;
    }

    /// <summary>
    /// The old pointer is deleted only when the free flag is set. Passing null detaches the old
    /// pointer and does not delete it.
    /// </summary>
    public unsafe void Attach(CGRegionPlaceInfo* t)
    {
        if (t != null)
        {
            // Attaching the pointer already held does nothing, so it is neither deleted nor
            // reassigned.
            if (_ptr != t)
            {
                if (_bFree)
                    Module1.delete(_ptr);
                _ptr = t;
            }
        }
        else
            Detach();
    }

    public void SetFreeFlag(bool bfree)
    {
        _bFree = bfree;
    }
}
