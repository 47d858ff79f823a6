using System;

internal unsafe partial class NativeSubTypesHandle : IDisposable
{
    /// <summary>
    /// Owned CSubTypes pointer; the free flag starts true, so dispose releases it unless
    /// SetFreeFlag(false) is called.
    /// </summary>
    private CSubTypes* _ptr;
    private bool _bFree;

    public NativeSubTypesHandle()
    {
        _ptr = null;
        _bFree = true;
    }

    private void DisposeNative()
    {
        FreeNative();
    }

    public NativeSubTypesHandle op_Assign(CSubTypes* t)
    {
        Attach(t);
        return this;
    }

    public static CSubTypes* op_MemberSelection(NativeSubTypesHandle an)
    {
        return an._ptr;
    }

    public static implicit operator CSubTypes*(NativeSubTypesHandle an)
    {
        return an._ptr;
    }

    /// <summary>
    /// Hands ownership to the caller; the handle forgets the pointer without deleting it.
    /// </summary>
    public CSubTypes* Detach()
    {
        CSubTypes* ptr = _ptr;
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
