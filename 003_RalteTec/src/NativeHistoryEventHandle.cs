/*
 * Holds one raw CGHistoryEventArgs pointer for a managed wrapper and exposes it to native calls
 * through the implicit conversion. Pointers come in through op_Assign, which goes to Attach. They
 * leave through Detach, or through Release when the holder is disposed or finalized.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// 历史事件本机指针的持有者
/// </summary>
internal unsafe partial class NativeHistoryEventHandle : IDisposable
{
    /// <summary>
    /// Starts null. The implicit conversion hands this raw value to native calls.
    /// </summary>
    private CGHistoryEventArgs* _ptr;
    /// <summary>
    /// Defaults to true in the constructor. HistoryEventArgs sets it to false right after attaching
    /// a pointer.
    /// </summary>
    private bool _bFree;

    public NativeHistoryEventHandle()
    {
        _ptr = null;
        _bFree = true;
    }

    ~NativeHistoryEventHandle()
    {
        // The finalizer path also ends in Release.
        Dispose(false);
    }

    private void Destroy()
    {
        Release();
    }

    public NativeHistoryEventHandle op_Assign(CGHistoryEventArgs* t)
    {
        Attach(t);
        return this;
    }

    public static CGHistoryEventArgs* op_MemberSelection(NativeHistoryEventHandle an)
    {
        return an._ptr;
    }

    public static implicit operator CGHistoryEventArgs*(NativeHistoryEventHandle an)
    {
        return an._ptr;
    }

    /// <summary>
    /// Returns the held pointer and nulls _ptr, so the handle no longer refers to it afterwards.
    /// </summary>
    public CGHistoryEventArgs* Detach()
    {
        CGHistoryEventArgs* p = _ptr;
        _ptr = null;
        return p;
    }

    public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
    {
        _bFree = bfree;
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool a)
    {
        // Both branches end in Release, because Destroy only forwards to it.
        if (a)
            Destroy();
        else
            Release();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
