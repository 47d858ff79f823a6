/*
 * Holds a raw CGDBServer pointer and a free flag that decides whether this handle deletes it.
 * FreeNative deletes only when the flag is set and the pointer is non-null, then clears the
 * pointer, so a second Dispose does nothing. Attach frees the old pointer before taking a new one,
 * Detach hands the pointer out without freeing it, and the implicit conversion lets Server cast
 * the handle straight to CGDBServer*.
 */
using System;

internal unsafe partial class ServerHandle : IDisposable
{
    private CGDBServer* _ptr;
    private bool _bFree;

    public ServerHandle(CGDBServer* t)
    {
        _ptr = t;
        _bFree = true;
    }

    private void DisposeNative()
    {
        FreeNative();
    }

    public static CGDBServer* GetPointer(ServerHandle handle)
    {
        return handle._ptr;
    }

    public static implicit operator CGDBServer*(ServerHandle handle)
    {
        return handle._ptr;
    }

    public void SetFreeFlag(bool bfree)
    {
        _bFree = bfree;
    }

    protected virtual void Dispose(bool b)
    {
        if (b)
        {
            DisposeNative();
        }
        else
        {
            FreeNative();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    public ServerHandle()
    {
        _ptr = null;
        _bFree = true;
    }

    public ServerHandle Assign(CGDBServer* t)
    {
        Attach(t);
        return this;
    }

    public CGDBServer* Detach()
    {
        CGDBServer* ptr = _ptr;
        _ptr = null;
        return ptr;
    }

    private unsafe void FreeNative()
    {
        if (this._bFree && this._ptr != null)
        {
            Module1.delete((void*)this._ptr);
            this._ptr = null;
        }
    }

    /// <summary>
    /// Attaching the same pointer again does nothing, and a null argument detaches without freeing.
    /// </summary>
    public unsafe void Attach(CGDBServer* t)
    {
        if (t != null)
        {
            if (this._ptr != t)
            {
                this.FreeNative();
                this._ptr = t;
            }
        }
        else
        {
            this.Detach();
        }
    }
}
