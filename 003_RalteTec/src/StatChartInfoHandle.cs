/*
 * Owns a GStatChartInfo pointer for StatChartInfo and deletes it with Module1.delete when
 * disposed, unless SetFreeFlag(false) has handed ownership elsewhere. The pointer is read through
 * the implicit conversion or op_MemberSelection, replaced through op_Assign or Attach, and taken
 * back unfreed through Detach.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal class StatChartInfoHandle : IDisposable
{
    private unsafe GStatChartInfo* _ptr;
    private bool _bFree;

    public unsafe StatChartInfoHandle(GStatChartInfo* t)
    {
        this._ptr = t;
        this._bFree = true;
    }

    public unsafe StatChartInfoHandle()
    {
        this._ptr = (GStatChartInfo*) 0L;
        this._bFree = true;
    }

    /// <summary>
    /// Checks both ownership and null, then clears the pointer, so repeated Dispose calls and a
    /// later implicit conversion see an empty handle.
    /// </summary>
    private unsafe void FreeNative()
    {
        if (this._bFree && (this._ptr != null))
        {
            Module1.delete((void*) this._ptr);
            this._ptr = (GStatChartInfo*) 0L;
        }
    }

    private void DisposeManaged()
    {
        this.FreeNative();
    }

    [SpecialName]
    public unsafe StatChartInfoHandle op_Assign(GStatChartInfo* t)
    {
        this.Attach(t);
        return this;
    }

    public static unsafe implicit operator GStatChartInfo*(StatChartInfoHandle an)
    {
        return an._ptr;
    }

    /// <summary>
    /// Clears the pointer without deleting it, so the caller becomes responsible for the returned
    /// memory.
    /// </summary>
    public unsafe GStatChartInfo* Detach()
    {
        GStatChartInfo* infoPtr = this._ptr;
        this._ptr = (GStatChartInfo*) 0L;
        return infoPtr;
    }

    /// <summary>
    /// A different non-null pointer causes the current one to be deleted if _bFree is set; null
    /// just detaches without deleting.
    /// </summary>
    public unsafe void Attach(GStatChartInfo* t)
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

    public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
    {
        this._bFree = bfree;
    }

    /// <summary>
    /// Both branches reach FreeNative, so the struct is released the same way whether or not
    /// managed disposal is under way.
    /// </summary>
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

    [SpecialName]
    public static unsafe GStatChartInfo* op_MemberSelection(StatChartInfoHandle an)
    {
        return an._ptr;
    }
}
