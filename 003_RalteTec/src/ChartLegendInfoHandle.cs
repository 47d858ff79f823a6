/*
 * Owns one SGChartLegendInfo pointer and, when its free flag is set, frees it with Module1.delete
 * on disposal. Callers reach the struct through the implicit conversion or op_MemberSelection,
 * swap it through op_Assign or Attach, and take it back unfreed through Detach. Both Dispose paths
 * end in FreeNative.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal class ChartLegendInfoHandle : IDisposable
{
    private unsafe SGChartLegendInfo* _ptr;
    private bool _bFree;

    public unsafe ChartLegendInfoHandle(SGChartLegendInfo* t)
    {
        this._ptr = t;
        this._bFree = true;
    }

    public unsafe ChartLegendInfoHandle()
    {
        this._ptr = (SGChartLegendInfo*) 0L;
        this._bFree = true;
    }

    /// <summary>
    /// Frees only an owned, non-null pointer and then nulls it, so a second Dispose does nothing.
    /// </summary>
    private unsafe void FreeNative()
    {
        if (this._bFree && (this._ptr != null))
        {
            Module1.delete((void*) this._ptr);
            this._ptr = (SGChartLegendInfo*) 0L;
        }
    }

    private void DisposeManaged()
    {
        this.FreeNative();
    }

    [SpecialName]
    public unsafe ChartLegendInfoHandle op_Assign(SGChartLegendInfo* t)
    {
        this.Attach(t);
        return this;
    }

    [SpecialName]
    public static unsafe SGChartLegendInfo* op_MemberSelection(ChartLegendInfoHandle an)
    {
        return an._ptr;
    }

    /// <summary>
    /// Reads the handle's field directly, so the handle itself must not be null; an empty handle
    /// yields a null pointer.
    /// </summary>
    public static unsafe implicit operator SGChartLegendInfo*(ChartLegendInfoHandle an)
    {
        return an._ptr;
    }

    /// <summary>
    /// Clears the pointer without deleting it, so the caller becomes responsible for the returned
    /// memory.
    /// </summary>
    public unsafe SGChartLegendInfo* Detach()
    {
        SGChartLegendInfo* infoPtr = this._ptr;
        this._ptr = (SGChartLegendInfo*) 0L;
        return infoPtr;
    }

    /// <summary>
    /// A new non-null pointer replaces the old one after deleting the old, only when _bFree is
    /// true; the same pointer is ignored; null only detaches.
    /// </summary>
    public unsafe void Attach(SGChartLegendInfo* t)
    {
        if (t != null)
        {
            if (this._ptr != t)
            {
                if (this._bFree)
                    Module1.delete((void*) this._ptr);
                this._ptr = t;
            }
        }
        else
        {
            this.Detach();
        }
    }

    /// <summary>
    /// With false, neither FreeNative nor Attach deletes the pointer, which leaves its memory to
    /// whoever else owns it.
    /// </summary>
    public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
    {
        this._bFree = bfree;
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            this.DisposeManaged();
        }
        else
        {
            this.FreeNative();
        }
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
}
