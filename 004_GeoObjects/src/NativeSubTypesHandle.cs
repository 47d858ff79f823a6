/*
 * Holds one native subtype-list pointer and deletes it with Module1.DeleteSubTypes when disposed
 * or replaced, unless SetFreeFlag(false) was called. Attach keeps the current pointer when it is
 * given the same one, and only detaches when it is given null. Detach hands the pointer back
 * without deleting it. The implicit conversion exposes the raw pointer for native calls.
 */
using System;

internal unsafe partial class NativeSubTypesHandle : IDisposable
{
    private CSubTypes* _ptr;
    private bool _bFree;

    public NativeSubTypesHandle()
    {
        _ptr = null;
        _bFree = true;
    }

    private void FreeNative()
    {
        if (_bFree && _ptr != null)
        {
            Module1.DeleteSubTypes(_ptr, 1u);
            _ptr = null;
        }
    }

    private void DisposeNative()
    {
        FreeNative();
    }

    public NativeSubTypesHandle op_Assign(CSubTypes* t)
    {
        Attach(t);
        return this;
    }

    public static CSubTypes* op_MemberSelection(NativeSubTypesHandle an)
    {
        return an._ptr;
    }

    public static implicit operator CSubTypes*(NativeSubTypesHandle an)
    {
        return an._ptr;
    }

    /// <summary>
    /// After Detach the caller is responsible for the returned pointer, and the handle holds null.
    /// </summary>
    public CSubTypes* Detach()
    {
        CSubTypes* ptr = _ptr;
        _ptr = null;
        return ptr;
    }

    public void Attach(CSubTypes* t)
    {
        if (t == null)
        {
            Detach();
            return;
        }

        if (_ptr != t)
        {
            if (_bFree && _ptr != null)
                Module1.DeleteSubTypes(_ptr, 1u);
            _ptr = t;
        }
    }

    public void SetFreeFlag(bool bfree)
    {
        _bFree = bfree;
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
            DisposeNative();
        else
            FreeNative();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
