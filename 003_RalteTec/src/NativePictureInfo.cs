/*
 * Holds a raw pointer to a native GPictureInfo struct. Attach and op_Assign install it, the
 * implicit conversion and op_MemberSelection read it, and Detach returns it without freeing.
 * Clean, reached from both Dispose branches, passes it to Module1.delete only when _bFree is true.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

internal unsafe class NativePictureInfo : IDisposable
{
    private bool _bFree;
    private GPictureInfo* _ptr;

    public NativePictureInfo()
    {
        _ptr = (GPictureInfo*)null;

        _bFree = true;
    }

    private void Clean()
    {
        if (_bFree)
        {
            // The null check lets Clean run repeatedly, since the field is nulled after the first
            // delete.
            if (_ptr != null)
            {
                Module1.delete((void*)_ptr);
                _ptr = null;
            }
        }
    }

    private void _Cleanup()
    {
        Clean();
    }

    public static implicit operator GPictureInfo*(NativePictureInfo _this)
    {
        return _this._ptr;
    }

    public NativePictureInfo op_Assign(GPictureInfo* t)
    {
        Attach(t);
        return this;
    }

    public static GPictureInfo* op_MemberSelection(NativePictureInfo _this)
    {
        return _this._ptr;
    }

    /// <summary>
    /// Transfers ownership out: the caller receives the pointer, and this wrapper will not delete
    /// it later.
    /// </summary>
    public GPictureInfo* Detach()
    {
        GPictureInfo* p = _ptr;

        _ptr = null;

        return p;
    }

    public void Attach(GPictureInfo* t)
    {
        if (t != (GPictureInfo*)null)
        {
            if (_ptr != t)
            {
                // The old pointer is deleted only when _bFree is set, so a borrowed pointer is
                // left to its owner.
                if (_bFree)
                    Module1.delete((void*)_ptr);
                _ptr = t;
            }
        }
        else
        {
            // Null detaches without deleting, whatever _bFree holds.
            Detach();
        }
    }

    /// <summary>
    /// False makes this wrapper a borrower: neither Dispose nor Attach will delete the struct.
    /// </summary>
    public void SetFreeFlag(bool bfree)
    {
        _bFree = bfree;
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
    {
        if (disposing)
        {
            _Cleanup();
        }
        else
        {
            Clean();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

}
