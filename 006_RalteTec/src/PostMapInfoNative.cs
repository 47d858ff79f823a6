/*
 * Wraps one pointer to a native tagPostMapInfo record and frees it through Module1.delete, both on
 * Dispose and when Attach swaps in another pointer, but only while _bFree is nonzero. The implicit
 * conversion and op_MemberSelection hand out the raw pointer unchanged, and Detach takes it out
 * unfreed. SetFreeFlag(0) has to precede Attach for a record this holder must not delete.
 */
using System;

/// <summary>
/// 图斑专题属性（tagPostMapInfo）本地指针的持有者
/// </summary>
internal unsafe class PostMapInfoNative : IDisposable
{
    private tagPostMapInfo* _ptr;
    /// <summary>
    /// 1 from the constructor; FreeTarget reads it at the moment of freeing, so a later SetFreeFlag
    /// call still counts.
    /// </summary>
    private int _bFree;

    private void FreeTarget()
    {
        if (_bFree != 0 && _ptr != null)
        {
            Module1.delete((void*)_ptr);
            // Nulled so repeated calls skip the delete.
            _ptr = null;
        }
    }

    private void ReleaseManaged()
    {
        FreeTarget();
    }

    public static implicit operator tagPostMapInfo*(PostMapInfoNative an)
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

    public PostMapInfoNative()
    {
        _ptr = null;
        _bFree = 1;
    }

    public PostMapInfoNative Assign(tagPostMapInfo* t)
    {
        Attach(t);
        return this;
    }

    public static tagPostMapInfo* op_MemberSelection(PostMapInfoNative an)
    {
        return an._ptr;
    }

    public tagPostMapInfo* Detach()
    {
        tagPostMapInfo* p = _ptr;
        _ptr = null;
        return p;
    }

    /// <summary>
    /// Attaching a new non-null pointer deletes the previous record when the holder owns it.
    /// Attaching the same pointer is a no-op. Attaching null just detaches.
    /// </summary>
    public void Attach(tagPostMapInfo* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                FreeTarget();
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
