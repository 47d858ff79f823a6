/*
 * Wraps a raw CSFeatureCls pointer together with a free flag, which both constructors set to true
 * and SetFreeFlag can change. Dispose, whatever its argument, ends in ReleasePointer, and Assign
 * passes the pointer to Attach. Detach instead hands the pointer out and clears the field, so this
 * holder no longer refers to it.
 */
using System;
using System.Runtime.InteropServices;

internal unsafe partial class SFeatureHandle : IDisposable
{
    private CSFeatureCls* _ptr;
    private bool _bFree;

    private void DisposeManaged()
    {
        ReleasePointer();
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
    {
        if (b)
        {
            DisposeManaged();
        }
        else
        {
            ReleasePointer();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    public SFeatureHandle(CSFeatureCls* t)
    {
        _ptr = t;
        _bFree = true;
    }

    public SFeatureHandle()
    {
        _ptr = null;
        _bFree = true;
    }

    public SFeatureHandle Assign(CSFeatureCls* t)
    {
        Attach(t);
        return this;
    }

    public static CSFeatureCls* GetPointer(SFeatureHandle handle)
    {
        return handle._ptr;
    }

    public static implicit operator CSFeatureCls*(SFeatureHandle handle)
    {
        return handle._ptr;
    }

    public CSFeatureCls* Detach()
    {
        CSFeatureCls* p = _ptr;
        _ptr = null;
        return p;
    }

    public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
    {
        _bFree = bfree;
    }
}
