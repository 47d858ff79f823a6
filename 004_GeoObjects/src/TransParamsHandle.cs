/*
 * Owns or borrows one native CTRAN_PAR in the same way as the point handles, but deletes it with
 * Module1.CTransParam_Delete(ptr, 1u) instead of a plain delete. Attach releases the previous
 * pointer only when the free flag is set and that pointer is non-null. Detach hands the pointer
 * back unfreed.
 */
using System;

internal class TransParamsHandle : IDisposable
{
    private unsafe CTRAN_PAR* _ptr;
    /// <summary>
    /// True by default; SetFreeFlag(false) turns the handle into a non-owning view.
    /// </summary>
    private bool _bFree;

    public unsafe TransParamsHandle()
    {
        _ptr = null;
        _bFree = true;
    }

    private unsafe void ReleaseNative()
    {
        if (_bFree && _ptr != null)
        {
            CTRAN_PAR* ptr = _ptr;
            if (ptr != null)
                Module1.CTransParam_Delete(ptr, 1u);
            // Nulling the field keeps a repeated Dispose from deleting the block twice.
            _ptr = null;
        }
    }

    private void ReleaseManaged()
    {
        ReleaseNative();
    }

    public static unsafe CTRAN_PAR* MemberSelection(TransParamsHandle handle)
    {
        return handle._ptr;
    }

    public static unsafe implicit operator CTRAN_PAR*(TransParamsHandle handle)
    {
        return handle._ptr;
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

    public unsafe TransParamsHandle Assign(CTRAN_PAR* t)
    {
        Attach(t);
        return this;
    }

    /// <summary>
    /// The caller takes over the pointer, and a later Dispose will not free it.
    /// </summary>
    public unsafe CTRAN_PAR* Detach()
    {
        CTRAN_PAR* ptr = _ptr;
        _ptr = null;
        return ptr;
    }

    public unsafe void Attach(CTRAN_PAR* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                CTRAN_PAR* ptr = _ptr;
                if (_bFree && ptr != null)
                    Module1.CTransParam_Delete(ptr, 1u);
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
}
