/*
 * Holds one pointer to a native ANN_ARC_INFO record and decides whether it gets deleted. With the
 * free flag on, which is the default, Dispose or attaching a different record deletes the held one
 * through Module1.delete. SetFreeFlag(false) makes the handle only borrow the record. Detach hands
 * the pointer back without deleting it, so ownership moves to the caller.
 */
using System;
using System.Runtime.InteropServices;

internal class ArcInfoHandle : IDisposable
{
    private unsafe ANN_ARC_INFO* _ptr;

    private bool _bFree;

    private unsafe void FreePointer()
    {
        // Setting the pointer to null after the delete means a second Dispose finds null and
        // deletes nothing.
        if (_bFree && _ptr != null)
        {
            Module1.delete(_ptr);
            _ptr = null;
        }

    }

    private void ReleasePointer()
    {
        FreePointer();
    }

    /// <summary>
    /// Returns the raw pointer. It is null before anything is attached and after Detach, so callers
    /// must check it.
    /// </summary>
    public static unsafe implicit operator ANN_ARC_INFO*(ArcInfoHandle an) { ANN_ARC_INFO* ptr = an._ptr; return ptr; }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
    {
        if (b)
        {
            ReleasePointer();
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

    public unsafe ArcInfoHandle()
    {
        _ptr = null;
        _bFree = true;
    }


    public unsafe ArcInfoHandle op_Assign(ANN_ARC_INFO* t)
    {
        Attach(t);
        return this;
    }

    public static unsafe ANN_ARC_INFO* op_MemberSelection(ArcInfoHandle an) { ANN_ARC_INFO* ptr = an._ptr; return ptr; }

    public unsafe ANN_ARC_INFO* Detach()
    {
        ANN_ARC_INFO* ptr;
        ptr = _ptr;
        _ptr = null;
        return ptr;
    }

    /// <summary>
    /// Deletes the old record, when the free flag is on and a different non-null pointer is
    /// attached; null detaches without deleting.
    /// </summary>
    public unsafe void Attach(ANN_ARC_INFO* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                if (_bFree)
                    Module1.delete(_ptr);
                _ptr = t;
            }
        }
        else
        {
            Detach();
        }
    }

    public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree) { _bFree = bfree; }


}
