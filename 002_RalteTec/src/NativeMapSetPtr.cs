/*
 * Owns one native CMapSet through a raw pointer and a free flag, in the same shape as the
 * tagMS_DISP holder, with Destroy added to free the record early. The only delete call is in
 * FreePointer. So no path deletes while the flag is false or the pointer is null, and each delete
 * is followed by nulling the pointer.
 */
using System;
using System.Runtime.InteropServices;

partial class NativeMapSetPtr : IDisposable
{
    unsafe CMapSet* _ptr;
    bool _bFree;

    public unsafe NativeMapSetPtr()
    {
        _ptr = null;
        _bFree = true;
    }

    void DisposeCore()
    {
        FreePointer();
    }

    public unsafe NativeMapSetPtr op_Assign(CMapSet* t)
    {
        Attach(t);
        return this;
    }

    public static unsafe CMapSet* op_MemberSelection(NativeMapSetPtr an)
    {
        return an._ptr;
    }

    public static unsafe implicit operator CMapSet*(NativeMapSetPtr an)
    {
        return an._ptr;
    }

    public unsafe CMapSet* Detach()
    {
        var t = _ptr;
        _ptr = null;
        return t;
    }

    public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
    {
        _bFree = bfree;
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            DisposeCore();
        }
        else
        {
            FreePointer();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    private unsafe void FreePointer()
    {
        if (this._bFree && this._ptr != null)
        {
            Module1.delete((void*)this._ptr);
            this._ptr = null;
        }
    }

    public unsafe void Attach(CMapSet* t)
    {
        if (t != null)
        {
            if (this._ptr != t)
            {
                // Replacing goes through FreePointer, so the old record is deleted only when it is
                // owned (flag true) and otherwise just overwritten; passing the same pointer again
                // changes nothing.
                this.FreePointer();
                this._ptr = t;
            }
        }
        else
        {
            // Null detaches without deleting, which leaves the previous record to whoever else
            // holds it.
            this.Detach();
        }
    }

    /// <summary>
    /// Frees the held map set now (while the free flag is set), leaving the holder empty.
    /// </summary>
    public void Destroy()
    {
        FreePointer();
    }
}
