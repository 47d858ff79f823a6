/*
 * Owns at most one GSimpleChartInfo pointer at a time, the same way the chart-data holder does.
 * Attach swaps in a new pointer after passing the old one to Module1.delete. Detach returns the
 * pointer and clears the field, so the caller takes it over, and Dispose deletes whatever is still
 * held.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal class NativeChartInfo : IDisposable
{
    private unsafe GSimpleChartInfo* _ptr;
    private bool _bFree;

    public unsafe NativeChartInfo()
    {
        _ptr = null;
        _bFree = true;
    }

    private unsafe void ReleaseNative()
    {
        // Clearing _ptr after the delete turns repeated Dispose calls into no-ops.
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
    public unsafe NativeChartInfo op_Assign(GSimpleChartInfo* t)
    {
        Attach(t);
        return this;
    }

    [SpecialName]
    public static unsafe GSimpleChartInfo* op_MemberSelection(NativeChartInfo an)
    {
        return an._ptr;
    }

    public static unsafe implicit operator GSimpleChartInfo*(NativeChartInfo an)
    {
        return an._ptr;
    }

    /// <summary>
    /// After this call Dispose deletes nothing, so whoever receives the returned pointer must
    /// release it.
    /// </summary>
    public unsafe GSimpleChartInfo* Detach()
    {
        GSimpleChartInfo* ptr = _ptr;
        _ptr = null;
        return ptr;
    }

    public unsafe void Attach(GSimpleChartInfo* t)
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
