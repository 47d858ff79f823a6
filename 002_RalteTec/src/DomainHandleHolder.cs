/*
 * Holds one native DomainHandle pointer for a managed wrapper, which reads the raw pointer through
 * the implicit conversion. A pointer taken in through op_Assign or Attach goes to Module1.bwn when
 * another pointer replaces it. It also goes there on Dispose or finalization, unless
 * SetFreeFlag(false) was called. Detach hands the pointer back without that call.
 */
using RalteTec.GeoDataBase;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal unsafe class DomainHandleHolder : IDisposable
{
    private DomainHandle* _ptr;

    /// <summary>
    /// Set true by the constructor and changed only by SetFreeFlag; while false, Dispose and the
    /// finalizer leave the pointer alone.
    /// </summary>
    private bool _bFree;

    private void FreePointer()
    {
        if (this._bFree && this._ptr != null)
        {
            if (this._ptr != null)
            {
                Module1.bwn(this._ptr, 1u);
            }
            // Clearing the field makes a second Dispose a no-op.
            this._ptr = null;
        }
    }

    private void Cleanup()
    {
        this.FreePointer();
    }

    ~DomainHandleHolder()
    {
        this.Dispose(false);
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool flag)
    {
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

    public DomainHandleHolder()
    {
        this._ptr = null;
        this._bFree = true;
    }

    [SpecialName]
    public DomainHandleHolder op_Assign(DomainHandle* t)
    {
        this.Attach(t);
        return this;
    }

    [SpecialName]
    public static DomainHandle* op_MemberSelection(DomainHandleHolder an)
    {
        return an._ptr;
    }

    public static implicit operator DomainHandle*(DomainHandleHolder an)
    {
        return an._ptr;
    }

    public DomainHandle* Detach()
    {
        // Ownership moves to the caller: the field is cleared, so a later Attach or Dispose never
        // passes this pointer to Module1.bwn.
        DomainHandle* _ptr = this._ptr;
        this._ptr = null;
        return _ptr;
    }

    public void Attach(DomainHandle* t)
    {
        if (t != null)
        {
            // Attaching the pointer already held does nothing, so a live record is not sent to
            // Module1.bwn and then kept.
            if (this._ptr != t)
            {
                if (this._ptr != null)
                {
                    Module1.bwn(this._ptr, 1u);
                }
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
}
