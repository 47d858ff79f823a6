/*
 * Holds the native object class pointer behind ObjectCls and decides whether it is freed.
 * op_Assign and Attach install it, ReleaseNative passes it to Module1.delete only while the free
 * flag is set, and Detach returns it unfreed. ObjectCls clears the flag for pool-opened classes,
 * and its Close calls op_Assign(null), which reaches Detach.
 */
using System;
using System.Runtime.CompilerServices;

internal partial class ObjectClsPtr : IDisposable
{
    private unsafe CObjectCls* _ptr;
    private bool _bFree;

    public unsafe CObjectCls* Detach()
    {
        CObjectCls* clsPtr2 = this._ptr;
        this._ptr = null;
        return clsPtr2;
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
    public static unsafe CObjectCls* op_MemberSelection(ObjectClsPtr an)
    {
        CObjectCls* clsPtr2 = an._ptr;
        return clsPtr2;
    }

    [SpecialName]
    public unsafe ObjectClsPtr op_Assign(CObjectCls* t)
    {
        this.Attach(t);
        return this;
    }

    public static unsafe implicit operator CObjectCls*(ObjectClsPtr an)
    {
        CObjectCls* clsPtr2 = an._ptr;
        return clsPtr2;
    }

    public unsafe ObjectClsPtr()
    {
        this._ptr = null;
        this._bFree = true;
    }

    private unsafe void ReleaseNative()
    {
        if (this._bFree && this._ptr != null)
        {
            Module1.delete((void*)this._ptr);
            this._ptr = null;
        }
    }

    public unsafe void Attach(CObjectCls* t)
    {
        if (t != null)
        {
            // Attaching the pointer already held is skipped, so that pointer is neither deleted
            // nor replaced. An owned old pointer is deleted and nulled by ReleaseNative before the
            // new one is stored.
            if (this._ptr != t)
            {
                this.ReleaseNative();
                this._ptr = t;
            }
        }
        else
        {
            this.Detach();
        }
    }
}
