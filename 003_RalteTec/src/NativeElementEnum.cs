/*
 * Holds one native element enumerator pointer and deletes it on Dispose while a free flag is set;
 * both constructors set the flag to true and only SetFreeFlag changes it. Attach swaps in a new
 * pointer and deletes the old one if owned, while Detach and Attach(null) give up the pointer
 * without deleting it. The implicit conversion and MemberSelection both read the pointer
 * unchanged.
 */
using System;

internal unsafe class NativeElementEnum : IDisposable
{
    private CGElementEnum* _ptr;
    private bool _bFree;

    public NativeElementEnum(CGElementEnum* t)
    {
        _ptr = t;
        _bFree = true;
    }

    public NativeElementEnum()
    {
        _ptr = null;
        _bFree = true;
    }

    private void FreePointer()
    {
        // The pointer is set to null after deletion, so a second Dispose finds nothing and does
        // not delete twice.
        if (_bFree && _ptr != null)
        {
            CGElementEnum* pEnum = _ptr;
            if (pEnum != null)
            {
                pEnum->DeletingDestructor(1u);
            }
            _ptr = null;
        }
    }

    private void ReleaseAll()
    {
        FreePointer();
    }

    public NativeElementEnum Assign(CGElementEnum* t)
    {
        Attach(t);
        return this;
    }

    public static implicit operator CGElementEnum*(NativeElementEnum an)
    {
        return an._ptr;
    }

    /// <summary>
    /// Clears the pointer without deleting it, so the caller takes over the enumerator even when
    /// the free flag is set.
    /// </summary>
    public CGElementEnum* Detach()
    {
        CGElementEnum* pEnum = _ptr;
        _ptr = null;
        return pEnum;
    }

    public void Attach(CGElementEnum* t)
    {
        if (t != null)
        {
            // Attaching the pointer already held does nothing, so the enumerator is not deleted
            // while it is being kept.
            if (_ptr != t)
            {
                CGElementEnum* pEnum = _ptr;
                if (_bFree && pEnum != null)
                {
                    // The old enumerator is freed only when the free flag is set.
                    pEnum->DeletingDestructor(1u);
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

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            ReleaseAll();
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

    public static CGElementEnum* MemberSelection(NativeElementEnum an)
    {
        return an._ptr;
    }
}
