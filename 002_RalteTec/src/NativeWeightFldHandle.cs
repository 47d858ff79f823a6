/*
 * Holds a raw pointer to an unmanaged weight-field record and frees it with Module1.delete on
 * disposal while the free flag is set. Attach replaces the pointer and frees the old one under the
 * same flag. Detach returns the pointer and forgets it without freeing it. The implicit conversion
 * and op_MemberSelection hand out the raw pointer for field access.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

internal class NativeWeightFldHandle : IDisposable
{
    private unsafe NET_WEIGHTFLD_stru* _ptr;

    private bool _bFree;

    public unsafe NativeWeightFldHandle()
    {
        _ptr = (NET_WEIGHTFLD_stru*)0;
        _bFree = true;
    }

    private unsafe void IDis_Free()
    {
        // The pointer is zeroed after the delete, so a second Dispose finds nothing to free.
        if (_bFree && _ptr != null)
        {
            Module1.delete(_ptr);
            _ptr = (NET_WEIGHTFLD_stru*)0;

        }
    }

    private void IDis_Dispose()
    {
        IDis_Free();
    }

    [SpecialName]
    public unsafe NativeWeightFldHandle op_Assign(NET_WEIGHTFLD_stru* t)
    {
        Attach(t);
        return this;
    }

    [SpecialName]
    public static unsafe NET_WEIGHTFLD_stru* op_MemberSelection(NativeWeightFldHandle an)
    {
        return an._ptr;
    }

    public static unsafe implicit operator NET_WEIGHTFLD_stru*(NativeWeightFldHandle an)
    {
        return an._ptr;
    }

    public unsafe NET_WEIGHTFLD_stru* Detach()
    {
        var temp = _ptr;
        _ptr = (NET_WEIGHTFLD_stru*)0;
        return temp;
    }

    public unsafe void Attach(NET_WEIGHTFLD_stru* t)
    {
        // A null argument detaches without freeing. Passing the pointer already held changes
        // nothing, so the record is never freed while it is still attached.
        if (t != null)
        {
            if (_ptr != t)
            {
                if (_bFree) Module1.delete(_ptr);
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

    #region IDisposable interface
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
    {
        if (bDisposing)
        {
            IDis_Dispose();
        }
        else
        {
            IDis_Free();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion
}
