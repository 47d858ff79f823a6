/*
 * Holds a raw pointer to an unmanaged weight record and frees it with Module1.delete on disposal
 * while the free flag is set. Attach swaps in a new pointer and frees the previous one under that
 * flag. Detach gives the pointer up without freeing it. The implicit conversion and
 * op_MemberSelection expose the pointer for reading and writing fields.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

internal class NativeWeightHandle : IDisposable
{
    private unsafe NET_WEIGHT_stru* _ptr;

    /// <summary>
    /// Set to true by the constructor. When cleared, neither disposal nor Attach frees the record.
    /// </summary>
    private bool _bFree;

    public unsafe NativeWeightHandle()
    {
        _ptr = (NET_WEIGHT_stru*)0;
        _bFree = true;
    }

    private unsafe void IDis_Free()
    {
        // Zeroing after the delete makes a repeated Dispose a no-op.
        if (_bFree && _ptr != null)
        {
            Module1.delete(_ptr);
            _ptr = (NET_WEIGHT_stru*)0;

        }
    }

    private void IDis_Dispose()
    {
        IDis_Free();
    }

    [SpecialName]
    public unsafe NativeWeightHandle op_Assign(NET_WEIGHT_stru* t)
    {
        Attach(t);
        return this;
    }

    [SpecialName]
    public static unsafe NET_WEIGHT_stru* op_MemberSelection(NativeWeightHandle an)
    {
        return an._ptr;
    }

    public static unsafe implicit operator NET_WEIGHT_stru*(NativeWeightHandle an)
    {
        return an._ptr;
    }

    public unsafe NET_WEIGHT_stru* Detach()
    {
        var temp = _ptr;
        _ptr = (NET_WEIGHT_stru*)0;
        return temp;
    }

    public unsafe void Attach(NET_WEIGHT_stru* t)
    {
        // Null means detach without freeing, and re-attaching the same pointer leaves it alone.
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
