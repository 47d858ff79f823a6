/*
 * Owns one native legend-layer enumerator pointer and controls its release. Attach and Assign swap
 * the pointer and free the previous one while the free flag is on. Detach returns it and leaves
 * the holder empty. Dispose and the finalizer release what is left, through ReleasePointer. The
 * implicit conversion and MemberSelection give callers read access to the raw pointer.
 */
using System;

// 图层项枚举器指针持有类
internal class LegendLayerEnumPointer : IDisposable
{
    private unsafe CGLegendLayerEnum* _ptr;
    /// <summary>
    /// Defaults to true; with false, no replace, Dispose or finalizer call hands the pointer to
    /// Module1.Delete.
    /// </summary>
    private bool _bFree;

    unsafe public LegendLayerEnumPointer()
    {
        _ptr = null;
        _bFree = true;
    }

    ~LegendLayerEnumPointer()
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
            CGLegendLayerEnum* pNative = _ptr;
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

    unsafe public LegendLayerEnumPointer Assign(CGLegendLayerEnum* t)
    {
        Attach(t);
        return this;
    }

    public static unsafe implicit operator CGLegendLayerEnum*(LegendLayerEnumPointer pointer)
    {
        return pointer._ptr;
    }

    /// <summary>
    /// Returns the pointer without freeing it and leaves the holder empty, so the caller takes over
    /// releasing it.
    /// </summary>
    unsafe public CGLegendLayerEnum* Detach()
    {
        CGLegendLayerEnum* pNative = _ptr;
        _ptr = null;
        return pNative;
    }

    /// <summary>
    /// Replacing the pointer deletes the old one only while the free flag is set; passing null
    /// only detaches.
    /// </summary>
    unsafe public void Attach(CGLegendLayerEnum* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                CGLegendLayerEnum* pNative = _ptr;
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
    /// Both paths release through ReleasePointer, and it nulls the field, so a later call has
    /// nothing left to free.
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

    public static unsafe CGLegendLayerEnum* MemberSelection(LegendLayerEnumPointer pointer)
    {
        return pointer._ptr;
    }
}
