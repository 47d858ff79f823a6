/*
 * Holds one pointer to a native trace-section record, together with a free flag that decides
 * whether disposal deletes it. Attach and op_Assign install a pointer, and Detach hands it back
 * without deleting it. The implicit conversion and op_MemberSelection expose the raw pointer so
 * callers can access its fields directly.
 */
using System;
using System.Runtime.InteropServices;

internal class TraceSectionHandle : IDisposable
{
    private unsafe tagTraceSectionStrcT* _ptr;
    private int _bFree;

    private unsafe void FreeNativeMemory()
    {
        // Deletes only a non-null pointer while the flag is set, then nulls it, so repeated
        // disposal does nothing further.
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

    public static unsafe implicit operator tagTraceSectionStrcT*(TraceSectionHandle handle)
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

    public unsafe TraceSectionHandle()
    {
        this._ptr = null;
        this._bFree = 1;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public unsafe TraceSectionHandle op_Assign(tagTraceSectionStrcT* t)
    {
        this.Attach(t);
        return this;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe tagTraceSectionStrcT* op_MemberSelection(TraceSectionHandle handle)
    {
        return handle._ptr;
    }

    /// <summary>
    /// Clears the pointer without deleting it, so the caller becomes responsible for the returned
    /// block.
    /// </summary>
    public unsafe tagTraceSectionStrcT* Detach()
    {
        tagTraceSectionStrcT* intPtrRet;
        intPtrRet = _ptr;
        _ptr = null;
        return intPtrRet;
    }

    public unsafe void Attach(tagTraceSectionStrcT* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                Module1.delete(_ptr);
                _ptr = t;

            }
        }
        else
        {
            this.Detach();
        }
    }
    /// <summary>
    /// Zero makes disposal leave the pointer undeleted, so the block outlives this handle.
    /// </summary>
    public void SetFreeFlag(int bfree)
    {
        this._bFree = bfree;
    }
}
