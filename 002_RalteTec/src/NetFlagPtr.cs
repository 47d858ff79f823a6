/*
 * Owns or borrows one native NET_FLGstruct pointer. Attach and op_Assign install it, the flag set
 * by SetFreeFlag decides whether ReleaseNative passes it to Module1.delete, and Detach returns it
 * without freeing. Dispose runs ReleaseNative with either argument, and ReleaseNative nulls the
 * pointer after deleting, so repeated disposal does nothing.
 */
using System;
using System.Runtime.CompilerServices;

internal class NetFlagPtr : IDisposable
{
    private unsafe NET_FLGstruct* _ptr;
    private bool _bFree;

    /// <summary>
    /// Null detaches without freeing. A different pointer deletes the old one only when the free
    /// flag is set. The same pointer is kept as is.
    /// </summary>
    public unsafe void Attach(NET_FLGstruct* t)
    {
        if (t == null)
        {
            this.Detach();
            return;
        }
        if (this._ptr != t)
        {
            if (_bFree) Module1.delete((void*) this._ptr);
            this._ptr = t;
        }
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool b)
    {
        if (b)
        {
            this.ReleaseOnDispose();
        }
        else
        {
            this.ReleaseNative();
        }
    }

    private unsafe void ReleaseNative()
    {
        if (this._bFree && (this._ptr != null))
        {
            Module1.delete((void*) this._ptr);
            this._ptr = null;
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

    /// <summary>
    /// Returns the raw pointer, which is null after Detach or an owned release. A null holder
    /// argument throws NullReferenceException.
    /// </summary>
    [SpecialName]
    public static unsafe NET_FLGstruct* op_MemberSelection(NetFlagPtr an)
    {
        NET_FLGstruct* structPtr2 = an._ptr;
        return structPtr2;
    }

    [SpecialName]
    public unsafe NetFlagPtr op_Assign(NET_FLGstruct* t)
    {
        this.Attach(t);
        return this;
    }

    public static unsafe implicit operator NET_FLGstruct*(NetFlagPtr an)
    {
        NET_FLGstruct* structPtr2 = an._ptr;
        return structPtr2;
    }

    /// <summary>
    /// A new holder owns whatever it is given until SetFreeFlag(false) is called.
    /// </summary>
    public unsafe NetFlagPtr()
    {
        this._ptr = null;
        this._bFree = true;
    }

    public unsafe NET_FLGstruct* Detach()
    {
        NET_FLGstruct* structPtr2 = this._ptr;
        this._ptr = null;
        return structPtr2;
    }
}
