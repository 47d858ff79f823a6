/*
 * Holds one CSpaRule pointer for SpaRule. op_Assign and Attach take a new pointer, passing the
 * previous one to Module1.delete. Dispose or the finalizer passes the held pointer to
 * Module1.delete once and clears it, and Detach hands it back to the caller instead.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal unsafe class SpaRuleHandle : IDisposable
{
    private CSpaRule* _ptr;

    /// <summary>
    /// Set true in the constructor and never changed in this class.
    /// </summary>
    private bool _bFree;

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

    ~SpaRuleHandle()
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

    public SpaRuleHandle()
    {
        this._ptr = null;
        this._bFree = true;
    }

    [SpecialName]
    public SpaRuleHandle op_Assign(CSpaRule* t)
    {
        this.Attach(t);
        return this;
    }

    [SpecialName]
    public static CSpaRule* op_MemberSelection(SpaRuleHandle an)
    {
        return an._ptr;
    }

    public static implicit operator CSpaRule*(SpaRuleHandle an)
    {
        return an._ptr;
    }

    public CSpaRule* Detach()
    {
        // The field is cleared so that a later Dispose or Attach does not pass the returned
        // pointer to Module1.delete.
        CSpaRule* _ptr = this._ptr;
        this._ptr = null;
        return _ptr;
    }

    public void Attach(CSpaRule* t)
    {
        if (t != null)
        {
            if (this._ptr != t)
            {
                Module1.delete(this._ptr);
                this._ptr = t;
            }
        }
        else
        {
            this.Detach();
        }
    }
}
