/*
 * Holds a raw pointer to one native D_3DOT and decides whether this handle deletes it. Assign and
 * Attach swap in a new pointer, and they delete the previous one through Module1.delete while the
 * free flag is set. Detach returns the pointer and forgets it without freeing it. Wrapper classes
 * read and write the point through the implicit pointer conversion or MemberSelection.
 */
using System;

internal class Dot3DHandle : IDisposable
{
    private unsafe D_3DOT* _ptr;
    /// <summary>
    /// True by default; once it is cleared, neither Attach nor disposal deletes the pointer.
    /// </summary>
    private bool _bFree;

    public unsafe Dot3DHandle()
    {
        _ptr = null;
        _bFree = true;
    }

    private unsafe void ReleaseNative()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete((void*)_ptr);
            // Nulling the field makes a second Dispose do nothing.
            _ptr = null;
        }
    }

    private void ReleaseManaged()
    {
        ReleaseNative();
    }

    public unsafe Dot3DHandle Assign(D_3DOT* t)
    {
        Attach(t);
        return this;
    }

    public static unsafe D_3DOT* MemberSelection(Dot3DHandle handle)
    {
        return handle._ptr;
    }

    public static unsafe implicit operator D_3DOT*(Dot3DHandle handle)
    {
        return handle._ptr;
    }

    public unsafe D_3DOT* Detach()
    {
        D_3DOT* ptr = _ptr;
        _ptr = null;
        return ptr;
    }

    /// <summary>
    /// When a different pointer is attached, the old one is deleted only if the free flag is true.
    /// </summary>
    public unsafe void Attach(D_3DOT* t)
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
