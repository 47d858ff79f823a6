/*
 * Holds a native element select-set pointer and, by default, deletes it on disposal through
 * Module1.ElementSelectSet_real_delete, then clears the pointer so a second release does nothing.
 * SetFreeFlag(false) turns deletion off and leaves the pointer in place. Two operators expose the
 * raw pointer.
 */
using System;
using System.Runtime.InteropServices;

internal class SelectSetHandle : IDisposable
{
    unsafe private CGElementSelectSet* _ptr;

    private bool _bFree;

    unsafe public SelectSetHandle(CGElementSelectSet* t)
    {
        this._ptr = t;
        // Owns the pointer by default; call SetFreeFlag(false) before disposal to keep it from
        // being deleted.
        this._bFree = true;
    }

    unsafe private void ReleaseNative()
    {
        if (this._bFree && this._ptr != null)
        {
            CGElementSelectSet* ptr = this._ptr;
            if (ptr != null)
            {
                Module1.ElementSelectSet_real_delete(ptr, 1);
            }

            // Nulled only after deletion, so with the flag off the pointer survives disposal.
            this._ptr = null;
        }
    }

    private void ReleaseManaged()
    {
        ReleaseNative();
    }

    public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
    {
        _bFree = bfree;
    }

    unsafe protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool a)
    {
        if (a)
        {
            ReleaseManaged();
        }
        else
        {
            ReleaseNative();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #region 重载运算符

    unsafe public static CGElementSelectSet* op_MemberSelection(SelectSetHandle an)
    {
        CGElementSelectSet* pDom = an._ptr;
        return pDom;
    }

    unsafe public static implicit operator CGElementSelectSet*(SelectSetHandle an)
    {
        CGElementSelectSet* pDom = an._ptr;
        return pDom;
    }
    #endregion
}
