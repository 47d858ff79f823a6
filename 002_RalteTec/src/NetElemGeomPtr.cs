/*
 * Owns or borrows one native net element geometry record for NetElemGeom. Attach and op_Assign
 * install the pointer, the free flag decides whether it is passed to Module1.delete, and Detach
 * returns it without freeing. Both Dispose branches end in ReleaseNative, which clears the pointer
 * after deleting so a second call does nothing.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal class NetElemGeomPtr : IDisposable
{
    private unsafe NetElem_Geom_stru* _ptr;
    private bool _bFree;

    /// <summary>
    /// A null argument detaches without freeing. Replacing the pointer deletes the old one only
    /// when the free flag is set. Attaching the pointer already held does nothing, so the held
    /// pointer is never deleted.
    /// </summary>
    public unsafe void Attach(NetElem_Geom_stru* t)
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

    /// <summary>
    /// The U1 attribute marshals the flag as a one-byte bool for native callers, and both values
    /// release through ReleaseNative.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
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

    public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
    {
        this._bFree = bfree;
    }

    [SpecialName]
    public static unsafe NetElem_Geom_stru* op_MemberSelection(NetElemGeomPtr an)
    {
        NetElem_Geom_stru* stru2 = an._ptr;
        return stru2;
    }

    /// <summary>
    /// C# gives this name no operator syntax, so callers invoke it as a method. It returns the
    /// holder so a call can be chained.
    /// </summary>
    [SpecialName]
    public unsafe NetElemGeomPtr op_Assign(NetElem_Geom_stru* t)
    {
        this.Attach(t);
        return this;
    }

    public static unsafe implicit operator NetElem_Geom_stru*(NetElemGeomPtr an)
    {
        NetElem_Geom_stru* stru2 = an._ptr;
        return stru2;
    }

    public unsafe NetElemGeomPtr()
    {
        this._ptr = null;
        this._bFree = true;
    }

    public unsafe NetElem_Geom_stru* Detach()
    {
        NetElem_Geom_stru* stru2 = this._ptr;
        this._ptr = null;
        return stru2;
    }
}
