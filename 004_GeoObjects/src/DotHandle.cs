/*
 * Holds a raw pointer to one native D_DOT and decides whether this handle deletes it. Assign and
 * Attach replace the pointer, and they delete the old one through Module1.delete while the free
 * flag is set. Detach hands the pointer back unfreed. Dot reaches its coordinates through the
 * implicit pointer conversion.
 */
using System;

internal class DotHandle : IDisposable
{
    private unsafe D_DOT* _ptr;
    private bool _bFree;

    public unsafe DotHandle()
    {
        _ptr = null;
        _bFree = true;
    }

    private unsafe void ReleaseNative()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete((void*)_ptr);
            _ptr = null;
        }
    }

    private void ReleaseManaged()
    {
        ReleaseNative();
    }

    public unsafe DotHandle Assign(D_DOT* t)
    {
        Attach(t);
        return this;
    }

    public static unsafe D_DOT* MemberSelection(DotHandle handle)
    {
        return handle._ptr;
    }

    public static unsafe implicit operator D_DOT*(DotHandle handle)
    {
        return handle._ptr;
    }

    /// <summary>
    /// Forgets the pointer without freeing it, so the caller takes over the native point and a
    /// later Dispose leaves it alone.
    /// </summary>
    public unsafe D_DOT* Detach()
    {
        D_DOT* ptr = _ptr;
        _ptr = null;
        return ptr;
    }

    /// <summary>
    /// When a different pointer is attached, the previous one is deleted only if the free flag is
    /// true.
    /// </summary>
    public unsafe void Attach(D_DOT* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                if (_bFree)
                    Module1.delete((void*)_ptr);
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
    /// Both branches end in ReleaseNative, so the point is deleted the same way in either case.
    /// </summary>
    protected virtual void Dispose(bool b)
    {
        if (b)
            ReleaseManaged();
        else
            ReleaseNative();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
