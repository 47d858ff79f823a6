/*
 * Manages one native CGStatData pointer but frees it by calling Module1.ctj with the pointer and
 * 1u rather than Module1.delete. Ownership follows the free flag. Attach to a different non-null
 * pointer and Dispose both free the held pointer through ctj, while Detach and Attach(null) clear
 * it without freeing.
 */
using System;

internal class NativeStatDataPtr : IDisposable
{
    private unsafe CGStatData* _ptr;

    private bool _bFree;

    public unsafe NativeStatDataPtr(CGStatData* t)
    {
        this._ptr = t;
        this._bFree = true;
    }

    public unsafe NativeStatDataPtr()
    {
        this._ptr = null;
        this._bFree = true;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    public unsafe NativeStatDataPtr op_Assign(CGStatData* t)
    {
        this.Attach(t);
        return this;
    }

    private unsafe void FreeNative()
    {
        // Nulling the field after ctj means a repeated Dispose finds null and does not call ctj a
        // second time.
        if (this._bFree && this._ptr != null)
        {
            CGStatData* ptr = this._ptr;
            if (ptr != null)
            {
                global::Module1.ctj(ptr, 1u);
            }
            this._ptr = null;
        }
    }

    private void Cleanup()
    {
        this.FreeNative();
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    public unsafe static CGStatData* op_MemberSelection(NativeStatDataPtr an)
    {
        return an._ptr;
    }

    public unsafe static implicit operator CGStatData*(NativeStatDataPtr an)
    {
        return an._ptr;
    }

    public unsafe CGStatData* Detach()
    {
        CGStatData* ptr = this._ptr;
        this._ptr = null;
        return ptr;
    }

    public unsafe void Attach(CGStatData* t)
    {
        if (t != null)
        {
            // Assigning a different pointer frees the old one through ctj, when the free
            // flag is set.
            if (this._ptr != t)
            {
                CGStatData* ptr = this._ptr;
                // The null test keeps ctj from being called when the wrapper was empty, e.g. after
                // the parameterless constructor or a Detach.
                if (this._bFree && ptr != null)
                {
                    global::Module1.ctj(ptr, 1u);
                }
                this._ptr = t;
            }
        }
        else
        {
            this.Detach();
        }
    }

    public void SetFreeFlag([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool bfree)
    {
        this._bFree = bfree;
    }

    /// <summary>
    /// Both branches reach FreeNative, so the disposing argument does not change what is freed.
    /// </summary>
    protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            this.Cleanup();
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
