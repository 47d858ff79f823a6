/*
 * Owns a native CMPStatTable pointer on behalf of managed code and releases it through
 * Module1.ReleaseStatTable. A pointer enters through op_Assign or Attach and leaves without
 * release through Detach. It is released on Dispose or when a different pointer replaces it, in
 * each case only while the free flag is true. Both dispose paths reach Release, which clears the
 * field so a second dispose does nothing.
 */
using System;
using RalteTec.Analysis.SpatialAnalysis;
using System.Runtime.InteropServices;

/// <summary>
/// CMPStatTable 句柄管理类
/// </summary>
internal class TablePointer : IDisposable
{
    private unsafe CMPStatTable* _ptr;

    private bool _bFree;

    public unsafe TablePointer()
    {
        this._ptr = null;
        this._bFree = true;
    }
    /// <summary>
    /// Checks the flag and the pointer before calling ReleaseStatTable; the call's result is not
    /// used.
    /// </summary>
    private unsafe void Release()
    {
        if (this._bFree && this._ptr != null)
        {
            CMPStatTable* ptr = this._ptr;
            void* freed;
            if (ptr != null)
            {
                freed = Module1.ReleaseStatTable(ptr, 1u);
            }
            else
            {
                freed = null;
            }
            this._ptr = null;
        }
    }
    private void ReleaseManaged()
    {
        this.Release();
    }
    public unsafe TablePointer op_Assign(CMPStatTable* t)
    {
        this.Attach(t);
        return this;
    }

    /// <summary>
    /// Returns the raw pointer without a null check; callers test it for null before use.
    /// </summary>
    public static unsafe CMPStatTable* op_MemberSelection(TablePointer an)
    {
        return an._ptr;
    }

    public unsafe static implicit operator CMPStatTable*(TablePointer an)
    {
        return an._ptr;
    }

    public unsafe CMPStatTable* Detach()
    {
        CMPStatTable* result;
        CMPStatTable* ptr = this._ptr;
        this._ptr = null;
        try
        {
            result = ptr;
        }
        catch
        {
            throw;
        }
        return result;
    }

    /// <summary>
    /// Attaching a different table frees the current one if _bFree is set; null only detaches,
    /// leaving the old table to its caller.
    /// </summary>
    public unsafe void Attach(CMPStatTable* t)
    {
        if (t != null)
        {
            if (this._ptr != t)
            {
                CMPStatTable* ptr = this._ptr;
                void* freed;
                if (this._bFree && ptr != null)
                {
                    freed = Module1.ReleaseStatTable(ptr, 1u);
                }
                else
                {
                    freed = null;
                }
                this._ptr = t;
            }
        }
        else
        {
            this.Detach();
        }
    }

    /// <summary>
    /// Set false when another owner will release the table, so neither Release nor Attach frees it.
    /// </summary>
    public void SetFreeFlag([MarshalAs(UnmanagedType.I1), In] bool bfree)
    {
        this._bFree = bfree;
    }
    protected virtual void Dispose([MarshalAs(UnmanagedType.I1)] bool p)
    {
        if (p)
        {
            this.ReleaseManaged();
            return;
        }
        this.Release();
    }
    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
}
