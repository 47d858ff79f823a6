/*
 * Owns one native tagMS_DISP record through a raw pointer and a free flag. The flag starts true
 * and decides whether FreePointer, Dispose and Attach delete the held record via Module1.delete.
 * Attach and op_Assign install a pointer, Detach hands it back without deleting it, and the
 * implicit conversion and op_MemberSelection expose the raw pointer for field access.
 */
using System;
using System.Runtime.InteropServices;

class NativeDspInfoPtr : IDisposable
{
    unsafe tagMS_DISP* _ptr;
    bool _bFree;

    public unsafe NativeDspInfoPtr()
    {
        _ptr = null;
        _bFree = true;
    }

    unsafe void FreePointer()
    {
        // Nulling the pointer after the delete makes a second Dispose call do nothing.
        if (_bFree && _ptr != null)
        {
            Module1.delete(_ptr);
            _ptr = null;
        }
    }

    void DisposeCore()
    {
        FreePointer();
    }


    public unsafe NativeDspInfoPtr op_Assign(tagMS_DISP* t)
    {
        Attach(t);
        return this;
    }

    public static unsafe tagMS_DISP* op_MemberSelection(NativeDspInfoPtr an)
    {
        return an._ptr;
    }


    public static unsafe implicit operator tagMS_DISP*(NativeDspInfoPtr an)
    {
        return an._ptr;
    }

    public unsafe tagMS_DISP* Detach()
    {
        // Ownership passes to the caller, and nothing is deleted whatever the free flag says.
        var t = _ptr;
        _ptr = null;
        return t;
    }

    public unsafe void Attach(tagMS_DISP* t)
    {
        if (t != null)
        {
            // Attaching a new record deletes the previous one only while the free flag is set, and
            // reattaching the same pointer deletes nothing.
            if (_ptr != t)
                if (_bFree) Module1.delete(_ptr);
            _ptr = t;
        }
        else
            Detach();
    }

    /// <summary>
    /// With false, FreePointer and Dispose leave the record alive for another owner.
    /// </summary>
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
}
