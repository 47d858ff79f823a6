/*
 * Holds one native metadata pointer and deletes it with Module1.DeleteGeoMetadata when the free
 * flag is set, as it is from construction. Attach swaps in a new pointer and deletes the old one
 * if it is owned, Detach hands the pointer back without deleting it, and Dispose frees it. The
 * implicit conversion and op_MemberSelection let callers use the handle wherever a raw
 * CGeoMetadata pointer is expected.
 */
using System;

internal unsafe class NativeMetadataHandle : IDisposable
{
    private CGeoMetadata* _ptr;
    /// <summary>
    /// One flag covers whichever pointer is held, including pointers attached later.
    /// </summary>
    private bool _bFree;

    public NativeMetadataHandle()
    {
        _ptr = null;
        _bFree = true;
    }

    private void FreeNative()
    {
        if (_bFree && _ptr != null)
        {
            Module1.DeleteGeoMetadata(_ptr, 1u);
            _ptr = null;
        }
    }

    private void DisposeNative()
    {
        FreeNative();
    }

    public NativeMetadataHandle op_Assign(CGeoMetadata* t)
    {
        Attach(t);
        return this;
    }

    public static CGeoMetadata* op_MemberSelection(NativeMetadataHandle an)
    {
        return an._ptr;
    }

    public static implicit operator CGeoMetadata*(NativeMetadataHandle an)
    {
        return an._ptr;
    }

    public CGeoMetadata* Detach()
    {
        CGeoMetadata* ptr = _ptr;
        _ptr = null;
        return ptr;
    }

    public void Attach(CGeoMetadata* t)
    {
        if (t == null)
        {
            Detach();
            return;
        }

        if (_ptr != t)
        {
            // This delete follows the free flag.
            if (_bFree && _ptr != null)
                Module1.DeleteGeoMetadata(_ptr, 1u);
            _ptr = t;
        }
    }

    public void SetFreeFlag(bool bfree)
    {
        _bFree = bfree;
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
            DisposeNative();
        else
            FreeNative();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
