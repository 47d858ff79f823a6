/*
 * Gives ownership of a native SGPieTeamInfo block to a disposable managed object. The block is set
 * by a constructor, op_Assign or Attach, and read raw through op_MemberSelection or the implicit
 * pointer conversion. It is deleted with Module1.delete on Dispose, or when a different non-null
 * pointer replaces it, in both cases only while the free flag is on.
 */
using System;

internal class NativePieTeamInfoPtr : IDisposable
{
    private unsafe SGPieTeamInfo* _ptr;

    private bool _bFree;

    public unsafe NativePieTeamInfoPtr(SGPieTeamInfo* t)
    {
        this._ptr = t;
        this._bFree = true;
    }

    public unsafe NativePieTeamInfoPtr()
    {
        this._ptr = null;
        this._bFree = true;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    public unsafe NativePieTeamInfoPtr op_Assign(SGPieTeamInfo* t)
    {
        // Replaces the held pointer; the previous block is deleted if the free flag is set.
        this.Attach(t);
        return this;
    }

    private unsafe void FreeNative()
    {
        if (this._bFree && this._ptr != null)
        {
            global::Module1.delete(this._ptr);
            this._ptr = null;
        }
    }

    private void Cleanup()
    {
        this.FreeNative();
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    public unsafe static SGPieTeamInfo* op_MemberSelection(NativePieTeamInfoPtr an)
    {
        return an._ptr;
    }

    /// <summary>
    /// Returns the raw pointer without transferring ownership; it stays usable only until this
    /// wrapper deletes it.
    /// </summary>
    public unsafe static implicit operator SGPieTeamInfo*(NativePieTeamInfoPtr an)
    {
        return an._ptr;
    }

    /// <summary>
    /// Clears the field without deleting, so the returned block becomes the caller's to free and a
    /// later Dispose has nothing to delete.
    /// </summary>
    public unsafe SGPieTeamInfo* Detach()
    {
        SGPieTeamInfo* ptr = this._ptr;
        this._ptr = null;
        return ptr;
    }

    public unsafe void Attach(SGPieTeamInfo* t)
    {
        if (t != null)
        {
            if (this._ptr != t)
            {
                if (this._bFree)
                    global::Module1.delete(this._ptr);
                this._ptr = t;
            }
        }
        else
        {
            // Attach(null) is routed to Detach, so a null assignment drops the old block without
            // deleting it.
            this.Detach();
        }
    }

    public void SetFreeFlag([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool bfree)
    {
        this._bFree = bfree;
    }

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
