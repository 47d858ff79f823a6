/*
 * Owns or borrows a pointer to a native PATTERN_INFOstruct and frees it through Module1.delete,
 * but only while the free flag is set; the constructor sets the flag and SetFreeFlag can clear it.
 * Attach and op_Assign swap in a new pointer and free the old one when it is owned. Detach hands
 * the pointer back and clears the field without freeing. The implicit conversion and
 * op_MemberSelection expose the raw pointer.
 */
using System;
using System.Runtime.InteropServices;

internal class PatternPointer : IDisposable
{
    private unsafe PATTERN_INFOstruct* _ptr;
    private bool _bFree;

    private unsafe void ReleasePointer()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete(_ptr);
            // Clearing the field turns a second Dispose into a no-op instead of freeing the same
            // memory twice.
            _ptr = (PATTERN_INFOstruct*) 0;
        }
    }

    private void ReleaseManaged()
    {
        ReleasePointer();
    }

    public static unsafe PATTERN_INFOstruct* op_MemberSelection(PatternPointer an)
    {
        PATTERN_INFOstruct* result = an._ptr;
        return result;
    }

    public static unsafe implicit operator PATTERN_INFOstruct*(PatternPointer an)
    {
        PATTERN_INFOstruct* result = an._ptr;
        return result;
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
    {
        if (b)
        {
            ReleaseManaged();
            return;
        }
        ReleasePointer();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    public unsafe PatternPointer()
    {
        _ptr = (PATTERN_INFOstruct*) 0;
        _bFree = true;
    }

    public unsafe PatternPointer op_Assign(PATTERN_INFOstruct* t)
    {
        Attach(t);
        PatternPointer result = this;
        return result;
    }

    public unsafe PATTERN_INFOstruct* Detach()
    {
        PATTERN_INFOstruct* result;
        PATTERN_INFOstruct* ptr = _ptr;
        _ptr = (PATTERN_INFOstruct*) 0;
        result = ptr;
        return result;
    }

    public unsafe void Attach(PATTERN_INFOstruct* t)
    {
        if (t != null)
        {
            // Attaching the pointer already held is skipped, so it is not freed while still in
            // use.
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

    public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
    {
        _bFree = bfree;
    }
}
