/*
 * Owns one native tagViewLineParamStrcT pointer, used by both ViewLineParam_Stru and
 * ViewLineRectParam_Stru. Dispose deletes it through Module1.delete when _bFree is nonzero and
 * then nulls it; Attach and Assign replace it, Detach returns it without freeing, and the implicit
 * conversion and Target hand it out raw.
 */
using System;
using System.Runtime.InteropServices;

internal class ViewLineParamPtr : IDisposable
{
    private unsafe tagViewLineParamStrcT* _ptr;
    /// <summary>
    /// Ownership flag: 1 from the constructor, 0 after SetFreeFlag(0) to mark a borrowed record.
    /// </summary>
    private int _bFree;

    public unsafe ViewLineParamPtr()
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

    public static unsafe implicit operator tagViewLineParamStrcT*(ViewLineParamPtr source)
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

    public unsafe ViewLineParamPtr Assign(tagViewLineParamStrcT* target)
    {
        this.Attach(target);
        return this;
    }

    public static unsafe tagViewLineParamStrcT* Target(ViewLineParamPtr source)
    {
        return source._ptr;
    }

    public unsafe tagViewLineParamStrcT* Detach()
    {
        tagViewLineParamStrcT* old = this._ptr;
        this._ptr = null;
        return old;
    }

    public unsafe void Attach(tagViewLineParamStrcT* target)
    {
        if (target != null)
        {
            if (this._ptr != target)
            {
                // Deletion of the replaced pointer here does not consult _bFree, unlike
                // FreeNative.
                Module1.delete((void*)this._ptr);
                this._ptr = target;
            }
        }
        else
        {
            // A null target drops the current pointer without deleting it.
            this.Detach();
        }
    }

    public void SetFreeFlag(int bfree)
    {
        this._bFree = bfree;
    }
}
