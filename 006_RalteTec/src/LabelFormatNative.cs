/*
 * Wraps one pointer to a native tagLabelFormat record, with _bFree choosing whether Dispose frees
 * it through Module1.delete. The implicit conversion and MemberSelection hand out the raw pointer,
 * and Detach takes it back out unfreed. A wrapper that borrows its record calls SetFreeFlag(0)
 * before Attach so that Dispose will not delete it.
 */
using System;

/// <summary>
/// 注记格式输出控制（tagLabelFormat）本地指针的持有者
/// </summary>
internal unsafe class LabelFormatNative : IDisposable
{
    private tagLabelFormat* _ptr;
    /// <summary>
    /// 1 after construction; FreeTarget deletes only while it is nonzero.
    /// </summary>
    private int _bFree;

    private void FreeTarget()
    {
        if (_bFree != 0 && _ptr != null)
        {
            Module1.delete((void*)_ptr);
            // Reset to null so disposing twice never deletes the same block twice.
            _ptr = null;
        }
    }

    private void ReleaseManaged()
    {
        FreeTarget();
    }

    public static implicit operator tagLabelFormat*(LabelFormatNative an)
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

    public LabelFormatNative()
    {
        _ptr = null;
        _bFree = 1;
    }

    public LabelFormatNative Assign(tagLabelFormat* t)
    {
        Attach(t);
        return this;
    }

    public static tagLabelFormat* MemberSelection(LabelFormatNative an)
    {
        return an._ptr;
    }

    public tagLabelFormat* Detach()
    {
        tagLabelFormat* p = _ptr;
        _ptr = null;
        return p;
    }

    public void Attach(tagLabelFormat* t)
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
