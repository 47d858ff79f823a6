/*
 * Holds one pointer to a native extended field head and decides whether it is deleted. The free
 * flag starts true, so the handle deletes what it holds through Module1.DeleteExtField on Dispose
 * or when Attach replaces it. Once SetFreeFlag(false) is called, the pointer is only borrowed and
 * is never deleted. Detach hands the pointer back without deleting it, and the implicit conversion
 * and MemberSelection only read it.
 */
using System;
using RalteTec.GeoObjects.Att;

// 可扩展字段头结构指针的托管封装
internal partial class ExtFieldHandle : IDisposable
{
    private unsafe CExtFIELD_HEAD* _ptr;
    private bool _bFree;

    public unsafe ExtFieldHandle()
    {
        _ptr = null;
        _bFree = true;
    }

    private unsafe void ReleasePointer()
    {
        // With the free flag cleared the pointer belongs to another owner and is never deleted here.
        if (_bFree && _ptr != null)
        {
            Module1.DeleteExtField(_ptr, 1u);
            _ptr = null;
        }
    }

    private void OnDispose()
    {
        ReleasePointer();
    }

    public unsafe ExtFieldHandle Assign(CExtFIELD_HEAD* t)
    {
        Attach(t);
        return this;
    }

    public static unsafe CExtFIELD_HEAD* MemberSelection(ExtFieldHandle handle)
    {
        return handle._ptr;
    }

    public static unsafe implicit operator CExtFIELD_HEAD*(ExtFieldHandle handle)
    {
        return handle._ptr;
    }

    public unsafe CExtFIELD_HEAD* Detach()
    {
        CExtFIELD_HEAD* ptr = _ptr;
        _ptr = null;
        return ptr;
    }

    public unsafe void Attach(CExtFIELD_HEAD* t)
    {
        // A null argument only clears the held pointer, as Detach does, without deleting it.
        if (t == null)
        {
            Detach();
            return;
        }

        // Reattaching the pointer already held does nothing, so an owned head is not deleted and
        // then kept.
        if (_ptr != t)
        {
            if (_bFree && _ptr != null)
                Module1.DeleteExtField(_ptr, 1u);
            _ptr = t;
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
            OnDispose();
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
}
