/*
 * Wraps one raw GLegItemInfo pointer and decides whether the wrapper deletes it. Attach or
 * op_Assign install a pointer, and the implicit conversion and op_MemberSelection read it without
 * changing ownership. Detach hands the pointer out without deleting it. Dispose deletes it through
 * Module1.delete while the free flag, which the constructor sets to true, is still set.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal class NativeLegendItemPtr : IDisposable
{
    private unsafe GLegItemInfo* _ptr;

    private bool _bFree;

    public unsafe NativeLegendItemPtr()
    {
        _ptr = null;
        _bFree = true;
    }

    /// <summary>
    /// Deletes only an owned, non-null record and then clears the field, so a second call, such as
    /// a repeated Dispose, does nothing.
    /// </summary>
    private unsafe void FreePointer()
    {
        if (_bFree && (GLegItemInfo*)_ptr != null)
        {
            Module1.delete(_ptr);
            _ptr = null;
        }
    }

    private void Release()
    {
        FreePointer();
    }

    [SpecialName]
    public unsafe NativeLegendItemPtr op_Assign(GLegItemInfo* t)
    {
        Attach(t);
        return this;
    }

    [SpecialName]
    public static unsafe GLegItemInfo* op_MemberSelection(NativeLegendItemPtr an)
    {
        GLegItemInfo* result = an._ptr;
        return result;
    }

    public static unsafe implicit operator GLegItemInfo*(NativeLegendItemPtr an)
    {
        GLegItemInfo* result = an._ptr;
        return result;
    }

    /// <summary>
    /// Clears the field without deleting the record, so the caller owns the returned record from
    /// then on.
    /// </summary>
    public unsafe GLegItemInfo* Detach()
    {
        GLegItemInfo* ptr = null;
        GLegItemInfo* result = _ptr;
        _ptr = null;
        ptr = result;
        return result;
    }

    /// <summary>
    /// Replacing the pointer deletes the old record only when the free flag is set, whereas
    /// attaching the same pointer again keeps it; a null argument detaches without freeing.
    /// </summary>
    public unsafe void Attach(GLegItemInfo* t)
    {
        if (t != null)
        {
            if ((IntPtr)_ptr != (IntPtr)t)
            {
                if (_bFree)
                    Module1.delete(_ptr);
            }
            _ptr = t;
        }
        else
        {
            Detach();
        }
    }

    /// <summary>
    /// With false, later Attach and Dispose calls leave records undeleted, for some other owner to
    /// free.
    /// </summary>
    public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
    {
        _bFree = bfree;
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            Release();
            return;
        }
        FreePointer();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
