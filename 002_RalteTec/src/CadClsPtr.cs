/*
 * Holds one native CAD class pointer and decides whether it is freed. The constructors and Attach
 * install the pointer, ReleaseNative passes it to Module1.delete only while the free flag is set,
 * and Detach hands it back without freeing. Both Dispose branches end in ReleaseNative, and CADCls
 * clears the flag for pointers it takes from the pool.
 */
using System;
using System.Runtime.CompilerServices;

internal partial class CadClsPtr : IDisposable
{
    private unsafe NativeCadCls* _ptr;
    private bool _bFree;

    public unsafe NativeCadCls* Detach()
    {
        NativeCadCls* sclsPtr2 = this._ptr;
        this._ptr = null;
        return sclsPtr2;
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            this.ReleaseOnDispose();
        }
        else
        {
            this.ReleaseNative();
        }
    }

    private void ReleaseOnDispose()
    {
        this.ReleaseNative();
    }

    public void SetFreeFlag(bool bfree)
    {
        this._bFree = bfree;
    }

    [SpecialName]
    public static unsafe NativeCadCls* op_MemberSelection(CadClsPtr an)
    {
        NativeCadCls* sclsPtr2 = an._ptr;
        return sclsPtr2;
    }

    [SpecialName]
    public unsafe CadClsPtr op_Assign(NativeCadCls* t)
    {
        this.Attach(t);
        return this;
    }

    public static unsafe implicit operator NativeCadCls*(CadClsPtr an)
    {
        NativeCadCls* sclsPtr2 = an._ptr;
        return sclsPtr2;
    }

    public unsafe CadClsPtr()
    {
        this._ptr = null;
        this._bFree = true;
    }

    public unsafe CadClsPtr(NativeCadCls* t)
    {
        this._ptr = t;
        this._bFree = true;
    }

    private unsafe void ReleaseNative()
    {
        // Nulling after the delete makes a second Dispose or Attach do nothing. With the flag
        // cleared the pointer is kept, and only Attach or Detach replaces it.
        if (this._bFree && this._ptr != null)
        {
            Module1.delete((void*)this._ptr);
            this._ptr = null;
        }
    }

    public unsafe void Attach(NativeCadCls* t)
    {
        if (t != null)
        {
            if (this._ptr != t)
            {
                this.ReleaseNative();
                this._ptr = t;
            }
        }
        else
        {
            // A null argument drops the held pointer without freeing it, and the returned pointer
            // is discarded.
            this.Detach();
        }
    }
}
