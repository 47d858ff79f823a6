/*
 * Holds a raw pointer to an unmanaged connect-part record and destroys it with DestroyConnectPart
 * when disposed, as long as the free flag is set. Attach takes a new pointer and destroys the old
 * one. Detach hands the pointer back without freeing it. The implicit conversion and
 * op_MemberSelection give callers the raw pointer for direct field access. Disposal zeroes the
 * pointer, so a second Dispose finds nothing to destroy.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

internal class NativeConnectPartHandle : IDisposable
{
    private unsafe CONN_PARTstruct* _ptr;

    /// <summary>
    /// Starts out true. When cleared, disposal leaves the record alone, but Attach does not check
    /// this flag.
    /// </summary>
    private bool _bFree;

    public unsafe NativeConnectPartHandle()
    {
        _ptr = (CONN_PARTstruct*)0;
        _bFree = true;
    }

    private unsafe void IDis_Free()
    {
        // Zeroing the pointer after destroying the record makes repeated Dispose calls harmless.
        if (_bFree && _ptr != null)
        {
            Module1.DestroyConnectPart(_ptr, 1);
            _ptr = (CONN_PARTstruct*)0;

        }
    }

    private void IDis_Dispose()
    {
        IDis_Free();
    }

    [SpecialName]
    public unsafe NativeConnectPartHandle op_Assign(CONN_PARTstruct* t)
    {
        Attach(t);
        return this;
    }

    [SpecialName]
    public static unsafe CONN_PARTstruct* op_MemberSelection(NativeConnectPartHandle an)
    {
        return an._ptr;
    }

    public static unsafe implicit operator CONN_PARTstruct*(NativeConnectPartHandle an)
    {
        return an._ptr;
    }

    public unsafe CONN_PARTstruct* Detach()
    {
        var temp = _ptr;
        _ptr = (CONN_PARTstruct*)0;
        return temp;
    }

    public unsafe void Attach(CONN_PARTstruct* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                // The old record is destroyed whether or not the free flag is set. Attaching the
                // pointer already held changes nothing, and attaching null only drops the current
                // pointer without destroying it.
                if (_ptr != null)
                {
                    Module1.DestroyConnectPart(_ptr, 1);
                }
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
