/*
 * Owns one native tagDemInfoStrcT pointer and frees it through Module1.delete on Dispose, unless
 * SetFreeFlag(0) has marked it as borrowed. Attach swaps in a pointer, Detach gives one up without
 * freeing it, and the implicit conversion and Target let DemInfoStrcT_Stru reach the record.
 */
using System;
using System.Runtime.InteropServices;

internal class DemInfoPtr : IDisposable
{
    private unsafe tagDemInfoStrcT* _ptr;
    /// <summary>
    /// Nonzero means FreeNative deletes _ptr; it starts at 1, and SetFreeFlag(0) makes the holder a
    /// borrower.
    /// </summary>
    private int _bFree;

    public unsafe DemInfoPtr()
    {
        this._ptr = null;
        this._bFree = 1;
    }

    private unsafe void FreeNative()
    {
        if (this._bFree != 0 && this._ptr != null)
        {
            Module1.delete((void*)this._ptr);
            // Clearing _ptr after the delete turns a second Dispose into a no-op.
            this._ptr = null;
        }
    }

    private void Release()
    {
        this.FreeNative();
    }

    public static unsafe implicit operator tagDemInfoStrcT*(DemInfoPtr source)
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

    public unsafe DemInfoPtr Assign(tagDemInfoStrcT* target)
    {
        this.Attach(target);
        return this;
    }

    public static unsafe tagDemInfoStrcT* Target(DemInfoPtr source)
    {
        return source._ptr;
    }

    public unsafe tagDemInfoStrcT* Detach()
    {
        tagDemInfoStrcT* old = this._ptr;
        this._ptr = null;
        return old;
    }

    public unsafe void Attach(tagDemInfoStrcT* target)
    {
        if (target != null)
        {
            if (this._ptr != target)
            {
                // The old pointer goes to Module1.delete without the _bFree check FreeNative
                // makes, and only when the new target differs from it.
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
