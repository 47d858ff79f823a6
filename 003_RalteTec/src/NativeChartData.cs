/*
 * Holds one GSimpleChartData pointer for managed code. Attach takes in a new pointer and passes
 * the old one to Module1.delete. Detach hands the pointer back without deleting it, and the
 * conversion operators expose it for direct field access. Because _bFree starts true, Dispose
 * passes any pointer still held to Module1.delete and leaves the field null.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal class NativeChartData : IDisposable
{
    private unsafe GSimpleChartData* _ptr;
    private bool _bFree;

    public unsafe NativeChartData()
    {
        _ptr = null;
        _bFree = true;
    }

    private unsafe void ReleaseNative()
    {
        // Nulling _ptr after the delete makes a second Dispose call do nothing.
        if (_bFree && _ptr != null)
        {
            Module1.delete((void*)_ptr);
            _ptr = null;
        }
    }

    private void DisposeManaged()
    {
        ReleaseNative();
    }

    [SpecialName]
    public unsafe NativeChartData op_Assign(GSimpleChartData* t)
    {
        Attach(t);
        return this;
    }

    [SpecialName]
    public static unsafe GSimpleChartData* op_MemberSelection(NativeChartData an)
    {
        return an._ptr;
    }

    public static unsafe implicit operator GSimpleChartData*(NativeChartData an)
    {
        return an._ptr;
    }

    public unsafe GSimpleChartData* Detach()
    {
        GSimpleChartData* ptr = _ptr;
        _ptr = null;
        return ptr;
    }

    /// <summary>
    /// A null t only clears the field through Detach, without deleting. Passing the pointer already
    /// held changes nothing, so it is never deleted while it is still in use.
    /// </summary>
    public unsafe void Attach(GSimpleChartData* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                Module1.delete((void*)_ptr);
                _ptr = t;
            }
        }
        else
        {
            Detach();
        }
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            DisposeManaged();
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
}
