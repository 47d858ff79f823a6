using System;

internal unsafe partial class NativeRecordHandle : IDisposable
{
    /// <summary>
    /// Owned CRecord pointer; the free flag starts true, so dispose releases it unless
    /// SetFreeFlag(false) is called.
    /// </summary>
    private CRecord* _ptr;
    private bool _bFree;

    public NativeRecordHandle()
    {
        _ptr = null;
        _bFree = true;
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

    /// <summary>
    /// Hands ownership to the caller; the handle forgets the pointer without deleting it.
    /// </summary>
    public CRecord* Detach()
    {
        CRecord* ptr = _ptr;
        _ptr = null;
        return ptr;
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
