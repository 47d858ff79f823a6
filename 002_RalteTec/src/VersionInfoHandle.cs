/*
 * Holds the VERSION_INFO pointer for VersionInfo and decides when Module1.delete receives it: on
 * replacement in Attach, on Dispose and on finalization. Each of these paths checks the free flag
 * first. SetFreeFlag(false) makes the holder keep the pointer without ever passing it to
 * Module1.delete.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal unsafe class VersionInfoHandle : IDisposable
{
    private VERSION_INFO* _ptr;

    /// <summary>
    /// True from the constructor; only SetFreeFlag changes it.
    /// </summary>
    private bool _bFree;

    public VersionInfoHandle()
    {
        this._ptr = null;
        this._bFree = true;
    }

    private void FreePointer()
    {
        if (this._bFree && this._ptr != null)
        {
            Module1.delete(this._ptr);
            // Clearing the field makes a second Dispose a no-op.
            this._ptr = null;
        }
    }

    private void Cleanup()
    {
        this.FreePointer();
    }

    [SpecialName]
    public VersionInfoHandle op_Assign(VERSION_INFO* t)
    {
        this.Attach(t);
        return this;
    }

    [SpecialName]
    public static VERSION_INFO* op_MemberSelection(VersionInfoHandle an)
    {
        return an._ptr;
    }

    public static implicit operator VERSION_INFO*(VersionInfoHandle an)
    {
        return an._ptr;
    }

    public VERSION_INFO* Detach()
    {
        // Ownership moves to the caller; the cleared field keeps Dispose from passing this pointer
        // to Module1.delete.
        VERSION_INFO* _ptr = this._ptr;
        this._ptr = null;
        return _ptr;
    }

    /// <summary>
    /// A new pointer replaces the old one after deleting it when the free flag is set. Passing
    /// null detaches without deleting.
    /// </summary>
    public void Attach(VERSION_INFO* t)
    {
        if (t != null)
        {
            if (this._ptr != t)
            {
                // Re-attaching the pointer already held skips this branch, so a live record is not
                // deleted and then kept.
                if (_bFree) Module1.delete(this._ptr);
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

    ~VersionInfoHandle()
    {
        this.Dispose(false);
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool flag)
    {
        // Both paths end in FreePointer; Dispose(true) reaches it through Cleanup.
        if (flag)
        {
            this.Cleanup();
            return;
        }
        this.FreePointer();
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
}
