/*
 * Owns a native NET_FCLS_EXT_stru pointer for NetFeatureExt and deletes it with Module1.delete on
 * dispose while the free flag is set. Callers reach the record through the implicit conversion or
 * op_MemberSelection, which both return the stored pointer. op_Assign is Attach returning the
 * handle itself.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// 要素类入网参数结构体指针的托管封装
/// </summary>
internal unsafe class NativeFeatureExtHandle : IDisposable
{
    private NET_FCLS_EXT_stru* _ptr;
    /// <summary>
    /// Defaults to true; calling SetFreeFlag(false) before Dispose leaves the record allocated.
    /// </summary>
    private bool _bFree;

    public NativeFeatureExtHandle()
    {
        _ptr = null;
        _bFree = true;
    }

    private void FreeNative()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete((void*)_ptr);
            _ptr = null;
        }
    }

    private void ReleaseManaged()
    {
        FreeNative();
    }

    public NativeFeatureExtHandle op_Assign(NET_FCLS_EXT_stru* t)
    {
        Attach(t);
        return this;
    }

    public static NET_FCLS_EXT_stru* op_MemberSelection(NativeFeatureExtHandle an)
    {
        return an._ptr;
    }

    public static implicit operator NET_FCLS_EXT_stru*(NativeFeatureExtHandle an)
    {
        return an._ptr;
    }

    public NET_FCLS_EXT_stru* Detach()
    {
        NET_FCLS_EXT_stru* ptr = _ptr;
        _ptr = null;
        return ptr;
    }

    /// <summary>
    /// Attaching a different non-null pointer deletes the current one only when the free flag
    /// is set; null behaves like Detach and leaks nothing here.
    /// </summary>
    public void Attach(NET_FCLS_EXT_stru* t)
    {
        if (t != null)
        {
            // Re-attaching the pointer already held does nothing, so it is never deleted out from
            // under itself.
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

    public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
    {
        _bFree = bfree;
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
    {
        if (b)
        {
            ReleaseManaged();
        }
        else
        {
            // Both Dispose paths end in FreeNative, so the free flag alone decides whether the
            // memory is released.
            FreeNative();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
