/*
 * Holds a single pointer to a native tagLabelFont record, and the _bFree flag decides whether
 * Dispose passes it to Module1.delete. Conversion to tagLabelFont* and MemberSelection only read
 * the pointer, and Detach returns it and forgets it without freeing. A borrowing caller calls
 * SetFreeFlag(0) before Attach.
 */
using System;

/// <summary>
/// 字体信息（tagLabelFont）本地指针的持有者
/// </summary>
internal unsafe class LabelFontNative : IDisposable
{
    private tagLabelFont* _ptr;
    /// <summary>
    /// Starts at 1; any nonzero value lets FreeTarget delete the record, while 0 keeps it.
    /// </summary>
    private int _bFree;

    private void FreeTarget()
    {
        if (_bFree != 0 && _ptr != null)
        {
            Module1.delete((void*)_ptr);
            // Cleared after the delete so a second Dispose sees null and does nothing.
            _ptr = null;
        }
    }

    private void ReleaseManaged()
    {
        FreeTarget();
    }

    public static implicit operator tagLabelFont*(LabelFontNative an)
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

    public LabelFontNative()
    {
        _ptr = null;
        _bFree = 1;
    }

    public LabelFontNative Assign(tagLabelFont* t)
    {
        Attach(t);
        return this;
    }

    public static tagLabelFont* MemberSelection(LabelFontNative an)
    {
        return an._ptr;
    }

    public tagLabelFont* Detach()
    {
        tagLabelFont* p = _ptr;
        _ptr = null;
        return p;
    }

    public void Attach(tagLabelFont* t)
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
