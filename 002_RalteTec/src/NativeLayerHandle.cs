/*
 * Holds a NET_LAYER_stru pointer for NetLayer, together with a flag saying whether this handle
 * owns it. Ownership moves in through Attach or op_Assign and out through Detach. Dispose deletes
 * the record only if a pointer is still attached and the flag is set.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// 网络图层结构体指针的托管封装
/// </summary>
internal unsafe class NativeLayerHandle : IDisposable
{
    private NET_LAYER_stru* _ptr;
    private bool _bFree;

    public NativeLayerHandle()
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

    public NativeLayerHandle op_Assign(NET_LAYER_stru* t)
    {
        Attach(t);
        return this;
    }

    public static NET_LAYER_stru* op_MemberSelection(NativeLayerHandle an)
    {
        return an._ptr;
    }

    /// <summary>
    /// Gives the raw pointer, which is null when nothing is attached, so callers must check before
    /// dereferencing, as the NetLayer properties do.
    /// </summary>
    public static implicit operator NET_LAYER_stru*(NativeLayerHandle an)
    {
        return an._ptr;
    }

    /// <summary>
    /// After Detach, Dispose frees nothing, whatever the flag says.
    /// </summary>
    public NET_LAYER_stru* Detach()
    {
        NET_LAYER_stru* ptr = _ptr;
        _ptr = null;
        return ptr;
    }

    /// <summary>
    /// A new non-null pointer replaces the old one, deleting it while the free flag is set; null
    /// only detaches and does not delete.
    /// </summary>
    public void Attach(NET_LAYER_stru* t)
    {
        if (t != null)
        {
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

    /// <summary>
    /// Changes only who frees the memory; the pointer stays attached.
    /// </summary>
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
            FreeNative();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
