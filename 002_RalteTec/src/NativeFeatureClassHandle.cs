/*
 * Wraps a raw NET_FEATURECLS_stru pointer and decides whether disposing it deletes the native
 * memory through Module1.delete. Attach and op_Assign hand a pointer in. Detach takes it back out
 * without freeing it. SetFreeFlag switches ownership off or on before Dispose runs FreeNative.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// 网络要素类结构体指针的托管封装
/// </summary>
internal unsafe class NativeFeatureClassHandle : IDisposable
{
    private NET_FEATURECLS_stru* _ptr;
    /// <summary>
    /// Starts true; while it is false, neither Attach nor Dispose deletes the memory, which is left
    /// to another owner.
    /// </summary>
    private bool _bFree;

    public NativeFeatureClassHandle()
    {
        _ptr = null;
        _bFree = true;
    }

    private void FreeNative()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete((void*)_ptr);
            // Clearing the pointer makes a second Dispose a no-op instead of deleting the same
            // memory twice.
            _ptr = null;
        }
    }

    private void ReleaseManaged()
    {
        FreeNative();
    }

    public NativeFeatureClassHandle op_Assign(NET_FEATURECLS_stru* t)
    {
        Attach(t);
        return this;
    }

    public static NET_FEATURECLS_stru* op_MemberSelection(NativeFeatureClassHandle an)
    {
        return an._ptr;
    }

    public static implicit operator NET_FEATURECLS_stru*(NativeFeatureClassHandle an)
    {
        return an._ptr;
    }

    /// <summary>
    /// Hands the pointer back without deleting it, so the caller takes over freeing it.
    /// </summary>
    public NET_FEATURECLS_stru* Detach()
    {
        NET_FEATURECLS_stru* ptr = _ptr;
        _ptr = null;
        return ptr;
    }

    /// <summary>
    /// Replacing the pointer with a different non-null one deletes the old pointer only while the
    /// free flag is set; null only detaches.
    /// </summary>
    public void Attach(NET_FEATURECLS_stru* t)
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
