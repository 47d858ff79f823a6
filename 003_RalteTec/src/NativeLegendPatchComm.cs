/*
 * Owns or borrows one native GLegPatchCommInfo record through a raw pointer. Attach or Assign
 * installs a pointer, and Detach hands it back without deleting it. Dispose or a replacing Attach
 * deletes the held record through Module1.delete, but only while the free flag is set. SetFreeFlag
 * clears that flag for records owned elsewhere.
 */
using System;

using RalteTec.GeoObjects;

/// <summary>
/// 托管对非托管图例公用间隔与尺寸描述信息指针的包装
/// </summary>
internal unsafe class NativeLegendPatchComm : IDisposable
{
    private GLegPatchCommInfo* _ptr;
    /// <summary>
    /// Starts as true, so a new wrapper owns whatever it is given. When it is false, neither
    /// FreePointer nor Attach deletes anything.
    /// </summary>
    private bool _bFree;

    public NativeLegendPatchComm()
    {
        _ptr = null;
        _bFree = true;
    }

    private void FreePointer()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete((void*)_ptr);
            _ptr = null;
        }
    }

    private void InnerDispose()
    {
        FreePointer();
    }

    public NativeLegendPatchComm Assign(GLegPatchCommInfo* t)
    {
        Attach(t);
        return this;
    }

    public static GLegPatchCommInfo* GetPointer(NativeLegendPatchComm instance)
    {
        return instance._ptr;
    }

    public static implicit operator GLegPatchCommInfo*(NativeLegendPatchComm instance)
    {
        return instance._ptr;
    }

    /// <summary>
    /// Gives up ownership. The caller now holds the only reference and must delete it, because a
    /// later Dispose sees null and frees nothing.
    /// </summary>
    public GLegPatchCommInfo* Detach()
    {
        GLegPatchCommInfo* ptr = _ptr;
        _ptr = null;
        return ptr;
    }

    public void Attach(GLegPatchCommInfo* t)
    {
        // A different non-null pointer replaces the current one, and the old one is deleted
        // when _bFree is set. Null detaches without deleting.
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

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            InnerDispose();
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
}
