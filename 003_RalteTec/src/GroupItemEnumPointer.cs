/*
 * Owns one native group-item enumerator pointer. Attach and Assign swap it, freeing the old
 * pointer through Module1.Delete while _bFree is set. Detach gives it up without freeing it.
 * Dispose or the finalizer releases whatever is still held, unless SetFreeFlag(false) was called.
 */
using System;

// 图例成组项枚举器指针持有类
internal class GroupItemEnumPointer : IDisposable
{
    private unsafe CGGroupItemEnum* _ptr;
    private bool _bFree;

    unsafe public GroupItemEnumPointer()
    {
        _ptr = null;
        _bFree = true;
    }

    ~GroupItemEnumPointer()
    {
        Dispose(false);
    }

    /// <summary>
    /// 释放所持有的非托管对象
    /// </summary>
    unsafe private void ReleasePointer()
    {
        if (_bFree && _ptr != null)
        {
            CGGroupItemEnum* pNative = _ptr;
            if (pNative != null)
            {
                Module1.Delete(pNative);
            }

            _ptr = null;
        }
    }

    private void DisposeManaged()
    {
        ReleasePointer();
    }

    unsafe public GroupItemEnumPointer Assign(CGGroupItemEnum* t)
    {
        Attach(t);
        return this;
    }

    public static unsafe implicit operator CGGroupItemEnum*(GroupItemEnumPointer pointer)
    {
        return pointer._ptr;
    }

    unsafe public CGGroupItemEnum* Detach()
    {
        CGGroupItemEnum* pNative = _ptr;
        _ptr = null;
        return pNative;
    }

    /// <summary>
    /// Trace with _bFree true: holding A, Attach(B) passes A to Module1.Delete and keeps B;
    /// Attach(B) again changes nothing; Attach(null) only detaches, so B is not freed.
    /// </summary>
    unsafe public void Attach(CGGroupItemEnum* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                CGGroupItemEnum* pNative = _ptr;
                if (_bFree && pNative != null)
                {
                    Module1.Delete(pNative);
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
    /// Both branches reach ReleasePointer, so disposing and finalizing free the pointer in the same
    /// way.
    /// </summary>
    protected virtual void Dispose(bool bDisposing)
    {
        if (bDisposing)
        {
            DisposeManaged();
        }
        else
        {
            ReleasePointer();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    public static unsafe CGGroupItemEnum* MemberSelection(GroupItemEnumPointer pointer)
    {
        return pointer._ptr;
    }
}
