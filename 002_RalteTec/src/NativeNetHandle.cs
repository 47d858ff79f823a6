/*
 * Holds one native network-class pointer for NetCls. op_Assign attaches a pointer, the implicit
 * conversion and op_MemberSelection read it, and Detach hands it out and leaves null. Both Dispose
 * and the finalizer end in FreeNative.
 */
using System;
using System.Runtime.InteropServices;

internal partial class NativeNetHandle : IDisposable
{
    private unsafe CGeomNetCls* _ptr;
    /// <summary>
    /// Starts true; SetFreeFlag is its only other writer.
    /// </summary>
    private bool _bFree;

    public unsafe NativeNetHandle()
    {
        _ptr = null;
        _bFree = true;
    }

    ~NativeNetHandle()
    {
        Dispose(false);
    }

    private void DisposeManaged()
    {
        FreeNative();
    }

    public unsafe NativeNetHandle op_Assign(CGeomNetCls* t)
    {
        Attach(t);
        return this;
    }

    public static unsafe CGeomNetCls* op_MemberSelection(NativeNetHandle handle)
    {
        return handle._ptr;
    }

    public static unsafe implicit operator CGeomNetCls*(NativeNetHandle handle)
    {
        return handle._ptr;
    }

    public unsafe CGeomNetCls* Detach()
    {
        // After Detach the handle reads as null, so NetCls methods that check m_native against
        // null return early.
        CGeomNetCls* ptr = _ptr;
        _ptr = null;
        return ptr;
    }

    public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
    {
        _bFree = bfree;
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
    {
        if (b)
        {
            DisposeManaged();
        }
        else
        {
            FreeNative();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
