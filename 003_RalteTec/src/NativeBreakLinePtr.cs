/*
 * Holds one native SGBreakLineTeamInfo pointer and deletes it through Module1.delete when the free
 * flag is set. A pointer comes in through the constructor, op_Assign or Attach. Callers read it
 * through op_MemberSelection or the implicit conversion, and Detach hands it back without deleting
 * it. Dispose deletes whatever is still held and nulls the field, so a second Dispose does
 * nothing.
 */
using System;

internal class NativeBreakLinePtr : IDisposable
{
    private unsafe SGBreakLineTeamInfo* _ptr;

    /// <summary>
    /// True by default, so the wrapper owns its pointer; SetFreeFlag(false) turns it into a view
    /// that neither Attach nor Dispose deletes.
    /// </summary>
    private bool _bFree;

    public unsafe NativeBreakLinePtr(SGBreakLineTeamInfo* t)
    {
        this._ptr = t;
        this._bFree = true;
    }

    public unsafe NativeBreakLinePtr()
    {
        this._ptr = null;
        this._bFree = true;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    public unsafe NativeBreakLinePtr op_Assign(SGBreakLineTeamInfo* t)
    {
        // Assigning a new pointer deletes the one held before, if the free flag is set.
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
    public unsafe static SGBreakLineTeamInfo* op_MemberSelection(NativeBreakLinePtr an)
    {
        return an._ptr;
    }

    public unsafe static implicit operator SGBreakLineTeamInfo*(NativeBreakLinePtr an)
    {
        return an._ptr;
    }

    public unsafe SGBreakLineTeamInfo* Detach()
    {
        SGBreakLineTeamInfo* ptr = this._ptr;
        this._ptr = null;
        return ptr;
    }

    public unsafe void Attach(SGBreakLineTeamInfo* t)
    {
        if (t != null)
        {
            // Re-attaching the pointer already held skips the delete, so Attach(p) twice leaves p
            // alive; a null argument only detaches, without deleting.
            if (this._ptr != t)
            {
                if (this._bFree)
                    global::Module1.delete(this._ptr);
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
