/*
 * Holds one native legend-item enumerator pointer and decides when it is passed to Module1.Delete.
 * Attach and Assign replace the held pointer and free the old one first while _bFree is set;
 * Detach hands the pointer out and forgets it without freeing. Dispose and the finalizer both end
 * in ReleasePointer. SetFreeFlag(false) turns all of these frees off. The implicit conversion and
 * MemberSelection only read the pointer and never change who releases it.
 */
using System;

// 基本图例项枚举器指针持有类
internal class BaseLegendItemEnumPointer : IDisposable
{
    private unsafe CGBaseLegendItemEnum* _ptr;
    /// <summary>
    /// When true, which is the default, the holder frees its pointer on replace, Dispose and
    /// finalization; set it false when the native object is released elsewhere.
    /// </summary>
    private bool _bFree;

    unsafe public BaseLegendItemEnumPointer()
    {
        _ptr = null;
        _bFree = true;
    }

    ~BaseLegendItemEnumPointer()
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
            CGBaseLegendItemEnum* pNative = _ptr;
            if (pNative != null)
            {
                Module1.Delete(pNative);
            }

            // Clearing the field makes a repeated Dispose call do nothing.
            _ptr = null;
        }
    }

    private void DisposeManaged()
    {
        ReleasePointer();
    }

    unsafe public BaseLegendItemEnumPointer Assign(CGBaseLegendItemEnum* t)
    {
        Attach(t);
        return this;
    }

    public static unsafe implicit operator CGBaseLegendItemEnum*(BaseLegendItemEnumPointer pointer)
    {
        return pointer._ptr;
    }

    unsafe public CGBaseLegendItemEnum* Detach()
    {
        CGBaseLegendItemEnum* pNative = _ptr;
        // Only the field is cleared, so the caller now has to release the returned pointer.
        _ptr = null;
        return pNative;
    }

    /// <summary>
    /// Attaching a different pointer deletes the old one first, if the free flag is set.
    /// Attaching the same pointer again does nothing, and attaching null detaches without deleting.
    /// </summary>
    unsafe public void Attach(CGBaseLegendItemEnum* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                CGBaseLegendItemEnum* pNative = _ptr;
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

    public static unsafe CGBaseLegendItemEnum* MemberSelection(BaseLegendItemEnumPointer pointer)
    {
        return pointer._ptr;
    }
}
