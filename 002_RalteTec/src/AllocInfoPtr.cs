/*
 * Keeps one native ALLOC_INFstruct pointer, null at first, whose release depends on a free flag
 * that starts on. Disposing frees the pointer only while that flag is set. Detach hands the
 * pointer back unfreed, and the conversions only read it.
 */
using System;

/// <summary>
/// Owns a native ALLOC_INFstruct pointer; unlike the other holders it releases through Module1.ctv with
/// 1u instead of Module1.delete.
/// </summary>
internal class AllocInfoPtr : IDisposable
{
    private unsafe ALLOC_INFstruct* _ptr;
    private bool _bFree;

    public unsafe AllocInfoPtr()
    {
        _ptr = null;
        _bFree = true;
    }

    private unsafe void DeletePointer()
    {
        if (_bFree && _ptr != null)
        {
            Module1.ctv(_ptr, 1u);
            _ptr = null;
        }
    }

    private void DisposeManaged()
    {
        DeletePointer();
    }

    public unsafe AllocInfoPtr op_Assign(ALLOC_INFstruct* t)
    {
        Attach(t);
        return this;
    }

    public static unsafe implicit operator ALLOC_INFstruct*(AllocInfoPtr an)
    {
        return an._ptr;
    }

    public unsafe ALLOC_INFstruct* Detach()
    {
        ALLOC_INFstruct* old = _ptr;
        _ptr = null;
        return old;
    }

    public unsafe void Attach(ALLOC_INFstruct* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                // Replacing a held pointer here releases the old one through Module1.ctv without
                // consulting the free flag, so SetFreeFlag(false) does not keep it across an
                // Attach.
                if (_ptr != null)
                    Module1.ctv(_ptr, 1u);
                _ptr = t;
            }
        }
        else
        {
            // Passing null drops the held pointer without releasing it, because Detach's return
            // value is discarded.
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
            DisposeManaged();
        else
            DeletePointer();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    public static unsafe ALLOC_INFstruct* op_MemberSelection(AllocInfoPtr an)
    {
        return an._ptr;
    }
}
