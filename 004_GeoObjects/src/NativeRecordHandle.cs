/*
 * Holds one native record pointer and frees it with Module1.DeleteRecord on dispose, or when it is
 * replaced, while the free flag is true. Record calls SetFreeFlag(false) when it wraps a record it
 * does not own, so Dispose then leaves that record alone. Detach returns the pointer and clears
 * the handle without deleting anything.
 */
using System;

internal unsafe partial class NativeRecordHandle : IDisposable
{
    private CRecord* _ptr;
    private bool _bFree;

    public NativeRecordHandle()
    {
        _ptr = null;
        _bFree = true;
    }

    private void FreeNative()
    {
        // The pointer is cleared after deletion, so a second Dispose does nothing.
        if (_bFree && _ptr != null)
        {
            Module1.DeleteRecord(_ptr, 1u);
            _ptr = null;
        }
    }

    private void DisposeNative()
    {
        FreeNative();
    }

    public NativeRecordHandle op_Assign(CRecord* t)
    {
        Attach(t);
        return this;
    }

    public static CRecord* op_MemberSelection(NativeRecordHandle an)
    {
        return an._ptr;
    }

    public static implicit operator CRecord*(NativeRecordHandle an)
    {
        return an._ptr;
    }

    public CRecord* Detach()
    {
        CRecord* ptr = _ptr;
        _ptr = null;
        return ptr;
    }

    public void Attach(CRecord* t)
    {
        if (t == null)
        {
            Detach();
            return;
        }

        if (_ptr != t)
        {
            if (_bFree && _ptr != null)
                Module1.DeleteRecord(_ptr, 1u);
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
