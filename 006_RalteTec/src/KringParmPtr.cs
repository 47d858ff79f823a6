/*
 * Manages one native tagKringParmStrcT pointer for KringParmStrcT_Stru: Dispose deletes it through
 * Module1.delete if _bFree is nonzero, then clears it. Attach and Assign replace it, Detach
 * releases it to the caller unfreed, and the implicit conversion and Target return it raw for
 * field access.
 */
using System;
using System.Runtime.InteropServices;

internal class KringParmPtr : IDisposable
{
    private unsafe tagKringParmStrcT* _ptr;
    /// <summary>
    /// 1 by default; 0 marks a pointer owned elsewhere, which FreeNative then leaves alone.
    /// </summary>
    private int _bFree;

    public unsafe KringParmPtr()
    {
        this._ptr = null;
        this._bFree = 1;
    }

    private unsafe void FreeNative()
    {
        if (this._bFree != 0 && this._ptr != null)
        {
            Module1.delete((void*)this._ptr);
            this._ptr = null;
        }
    }

    private void Release()
    {
        this.FreeNative();
    }

    public static unsafe implicit operator tagKringParmStrcT*(KringParmPtr source)
    {
        return source._ptr;
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            this.Release();
        }
        else
        {
            this.FreeNative();
        }
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }

    public unsafe KringParmPtr Assign(tagKringParmStrcT* target)
    {
        this.Attach(target);
        return this;
    }

    public static unsafe tagKringParmStrcT* Target(KringParmPtr source)
    {
        return source._ptr;
    }

    public unsafe tagKringParmStrcT* Detach()
    {
        tagKringParmStrcT* old = this._ptr;
        this._ptr = null;
        return old;
    }

    public unsafe void Attach(tagKringParmStrcT* target)
    {
        // A null target only detaches, leaving the old record allocated; a new, different target
        // first deletes the old one.
        if (target != null)
        {
            if (this._ptr != target)
            {
                Module1.delete((void*)this._ptr);
                this._ptr = target;
            }
        }
        else
        {
            this.Detach();
        }
    }

    public void SetFreeFlag(int bfree)
    {
        this._bFree = bfree;
    }
}
