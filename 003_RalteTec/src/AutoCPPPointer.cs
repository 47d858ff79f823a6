/*
 * Owns one CGisEnvironment pointer and, while its free flag is set, passes it to Module1.cvy with
 * 1u when it is replaced, disposed or finalized. Assign and Attach take ownership. Detach hands
 * the pointer back unreleased. SetFreeFlag(false) turns the wrapper into a non-owning view.
 */
using System;

/// <summary>
/// 管理非托管环境对象生命周期的智能指针
/// </summary>
internal class AutoCPPPointer : IDisposable
{
    private unsafe CGisEnvironment* _ptr;
    /// <summary>
    /// Starts true. When false, FreePointer and Attach leave the native object to whoever else owns
    /// it.
    /// </summary>
    private bool _bFree;

    public unsafe AutoCPPPointer()
    {
        _ptr = null;
        _bFree = true;
    }

    private unsafe void FreePointer()
    {
        // _ptr is cleared after the first release, so a second Dispose or the finalizer does
        // nothing.
        if (_bFree && _ptr != null)
        {
            Module1.cvy(_ptr, 1u);
            _ptr = null;
        }
    }

    private void Destruct()
    {
        FreePointer();
    }

    public unsafe AutoCPPPointer Assign(CGisEnvironment* t)
    {
        Attach(t);
        return this;
    }

    public unsafe CGisEnvironment* ptr { get { return _ptr; } }

    /// <summary>
    /// Lets the wrapper be passed wherever a CGisEnvironment* is expected. A null wrapper reference
    /// throws NullReferenceException here.
    /// </summary>
    public static unsafe implicit operator CGisEnvironment*(AutoCPPPointer an)
    {
        return an._ptr;
    }

    /// <summary>
    /// The caller now owns the returned pointer, which is not released here even when the free flag
    /// is set.
    /// </summary>
    public unsafe CGisEnvironment* Detach()
    {
        CGisEnvironment* old = _ptr;
        _ptr = null;
        return old;
    }

    /// <summary>
    /// Replacing with a different non-null pointer releases the old one first, if the free flag
    /// is set; null detaches without releasing, and the same pointer is a no-op.
    /// </summary>
    public unsafe void Attach(CGisEnvironment* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                if (_bFree && _ptr != null)
                {
                    Module1.cvy(_ptr, 1u);
                }
                _ptr = t;
            }
        }
        else
        {
            Detach();
        }
    }

    public void SetFreeFlag(bool bfree)
    {
        _bFree = bfree;
    }

    /// <summary>
    /// Both branches end in FreePointer, so disposing and finalizing release the pointer the same
    /// way.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            Destruct();
        }
        else
        {
            FreePointer();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    ~AutoCPPPointer() { Dispose(false); }
}
