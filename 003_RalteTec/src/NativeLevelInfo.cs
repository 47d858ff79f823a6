/*
 * Owns or borrows a raw pointer to a native GLevelInfo struct. The pointer starts null and is
 * installed by Attach or op_Assign, read through the implicit conversion or op_MemberSelection,
 * and returned unfreed by Detach. While _bFree is true, Clean and replacement pass the old struct
 * to Module1.delete.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

internal unsafe class NativeLevelInfo : IDisposable
{

    private bool _bFree;
    private GLevelInfo* _ptr;

    public NativeLevelInfo()
    {
        _ptr = (GLevelInfo*)null;

        _bFree = true;
    }

    private void Clean()
    {
        if (_bFree)
        {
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

    public static implicit operator GLevelInfo*(NativeLevelInfo _this)
    {
        return _this._ptr;
    }

    public NativeLevelInfo op_Assign(GLevelInfo* t)
    {
        Attach(t);
        return this;
    }

    public static GLevelInfo* op_MemberSelection(NativeLevelInfo _this)
    {
        return _this._ptr;
    }

    /// <summary>
    /// Hands the pointer back and nulls the field, so ownership moves to the caller and Dispose
    /// afterwards frees nothing.
    /// </summary>
    public GLevelInfo* Detach()
    {
        GLevelInfo* p = _ptr;

        _ptr = null;

        return p;
    }

    public void Attach(GLevelInfo* t)
    {
        if (t != (GLevelInfo*)null)
        {
            // Attaching a new pointer deletes the old one only when the free flag is on;
            // reattaching the same pointer is a no-op.
            if (_ptr != t)
            {
                if (_bFree)
                    Module1.delete((void*)_ptr);
                _ptr = t;
            }
        }
        else
        {
            // A null argument only clears the field, leaving the old struct undeleted regardless
            // of _bFree.
            Detach();
        }
    }

    /// <summary>
    /// Set to false before attaching a struct owned elsewhere, so that Dispose and Attach leave it
    /// undeleted.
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
