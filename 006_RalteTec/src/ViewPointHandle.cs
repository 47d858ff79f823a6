/*
 * Holds a pointer to a native view-point record and deletes it on disposal when its free flag is
 * nonzero, which is the default the constructor sets. Attach or op_Assign install a pointer, and
 * Detach returns it undeleted. The implicit conversion and op_MemberSelection give callers the raw
 * pointer so they can read or write fields.
 */
using System;
using System.Runtime.InteropServices;

internal class ViewPointHandle : IDisposable
{
    private unsafe _ViewPntStrcT* _ptr;
    private int _bFree;

    private unsafe void FreeNativeMemory()
    {
        // Both disposal paths end here; the pointer is nulled after delete, so a second Dispose
        // deletes nothing.
        if (_bFree != 0 && _ptr != null)
        {
            Module1.delete(_ptr);
            _ptr = null;
        }
    }
    private void DisposeManaged()
    {
        FreeNativeMemory();
    }

    public static unsafe implicit operator _ViewPntStrcT*(ViewPointHandle handle)
    {
        return handle._ptr;
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            DisposeManaged();
        }
        else
        {
            FreeNativeMemory();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }

    public unsafe ViewPointHandle()
    {
        this._ptr = null;
        this._bFree = 1;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public unsafe ViewPointHandle op_Assign(_ViewPntStrcT* t)
    {
        this.Attach(t);
        return this;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe _ViewPntStrcT* op_MemberSelection(ViewPointHandle handle)
    {
        return handle._ptr;
    }

    public unsafe _ViewPntStrcT* Detach()
    {
        _ViewPntStrcT* intPtrRet;
        intPtrRet = _ptr;
        _ptr = null;
        return intPtrRet;
    }

    /// <summary>
    /// A different non-null pointer replaces the current one, which is deleted first when the free flag is set. The same
    /// pointer is a no-op. Null only detaches and does not delete the current block.
    /// </summary>
    public unsafe void Attach(_ViewPntStrcT* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                // Goes through FreeNativeMemory, so a block attached after SetFreeFlag(0) is
                // replaced without being deleted.
                FreeNativeMemory();
                _ptr = t;
            }
        }
        else
        {
            this.Detach();
        }
    }
    public void SetFreeFlag(int bfree)
    {
        // Takes effect at the next Attach or Dispose; zero keeps those calls from deleting the
        // current block.
        this._bFree = bfree;
    }
}
