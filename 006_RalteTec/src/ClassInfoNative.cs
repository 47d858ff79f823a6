/*
 * Keeps one pointer to a native tagClassInfo record, and the _bFree flag decides whether Dispose
 * hands it to Module1.delete. The implicit conversion and MemberSelection read the pointer without
 * changing ownership, and Detach gives it up unfreed. A caller that only borrows a record clears
 * the flag with SetFreeFlag before calling Attach.
 */
using System;

/// <summary>
/// 分级段值表（tagClassInfo）本地指针的持有者
/// </summary>
internal unsafe class ClassInfoNative : IDisposable
{
    private tagClassInfo* _ptr;
    /// <summary>
    /// Set to 1 by the constructor, so records are freed by default; 0 makes FreeTarget leave the
    /// record alone.
    /// </summary>
    private int _bFree;

    private void FreeTarget()
    {
        if (_bFree != 0 && _ptr != null)
        {
            Module1.delete((void*)_ptr);
            // Nulling the pointer makes a repeated Dispose find null and skip the delete.
            _ptr = null;
        }
    }

    private void ReleaseManaged()
    {
        FreeTarget();
    }

    public static implicit operator tagClassInfo*(ClassInfoNative an)
    {
        return an._ptr;
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            ReleaseManaged();
        }
        else
        {
            FreeTarget();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    public ClassInfoNative()
    {
        _ptr = null;
        _bFree = 1;
    }

    public ClassInfoNative Assign(tagClassInfo* t)
    {
        Attach(t);
        return this;
    }

    public static tagClassInfo* MemberSelection(ClassInfoNative an)
    {
        return an._ptr;
    }

    public tagClassInfo* Detach()
    {
        tagClassInfo* p = _ptr;
        _ptr = null;
        return p;
    }

    public void Attach(tagClassInfo* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                Module1.delete((void*)_ptr);
                _ptr = t;
            }
        }
        else
        {
            Detach();
        }
    }

    public void SetFreeFlag(int bfree)
    {
        _bFree = bfree;
    }
}
