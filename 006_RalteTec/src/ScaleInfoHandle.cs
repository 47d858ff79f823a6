/*
 * Holds one pointer to a native scale-info record together with a free flag. It deletes the record
 * on Dispose when the flag is nonzero, and hands the raw pointer out through an implicit
 * conversion. Attach replaces the held pointer, Detach gives it up without deleting it, and
 * SetFreeFlag(0) marks a record as borrowed.
 */
using System;

internal class ScaleInfoHandle : IDisposable
{
    private unsafe tagScaleInfo* _ptr;
    private int _bFree;

    private unsafe void FreePointer()
    {
        if (_bFree != 0 && _ptr != null)
        {
            Module1.delete(_ptr);
            // Cleared after the delete so that a repeated Dispose finds nothing to free.
            _ptr = null;
        }
    }

    private void ReleaseNative()
    {
        FreePointer();
    }

    public static unsafe implicit operator tagScaleInfo*(ScaleInfoHandle handle)
    {
        return handle._ptr;
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            ReleaseNative();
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

    public unsafe ScaleInfoHandle()
    {
        _ptr = null;
        _bFree = 1;
    }

    public unsafe ScaleInfoHandle op_Assign(tagScaleInfo* t)
    {
        Attach(t);
        return this;
    }

    public static unsafe tagScaleInfo* op_MemberSelection(ScaleInfoHandle handle)
    {
        return handle._ptr;
    }

    public unsafe tagScaleInfo* Detach()
    {
        tagScaleInfo* old = _ptr;
        _ptr = null;
        // The returned pointer is no longer tracked, so the caller now decides when it is freed.
        return old;
    }

    public unsafe void Attach(tagScaleInfo* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                Module1.delete(_ptr);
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
