/*
 * Owns one GSnapDefParam pointer and hands it to Module1.delete when it is replaced, disposed or
 * finalized, as long as the free flag is set. Assign and Attach take ownership. Detach returns the
 * pointer without deleting it. SetFreeFlag(false) makes the wrapper borrow instead of own.
 */
using System;

/// <summary>
/// 管理非托管捕捉参数对象生命周期的智能指针
/// </summary>
internal class AutoCSharpPointer : IDisposable
{
    private unsafe GSnapDefParam* _ptr;
    /// <summary>
    /// Defaults to true, so a fresh wrapper owns whatever Assign gives it.
    /// </summary>
    private bool _bFree;

    public unsafe AutoCSharpPointer()
    {
        _ptr = null;
        _bFree = true;
    }

    private unsafe void FreePointer()
    {
        // Clearing _ptr after delete turns any later Dispose or finalizer pass into a no-op.
        if (_bFree && _ptr != null)
        {
            Module1.delete(_ptr);
            _ptr = null;
        }
    }

    private void Destruct()
    {
        FreePointer();
    }

    public unsafe AutoCSharpPointer Assign(GSnapDefParam* t)
    {
        Attach(t);
        return this;
    }

    public unsafe GSnapDefParam* ptr { get { return _ptr; } }

    /// <summary>
    /// SnapDefParam.Handle reads the pointer through this operator. It yields null once the pointer
    /// has been freed or detached.
    /// </summary>
    public static unsafe implicit operator GSnapDefParam*(AutoCSharpPointer an)
    {
        return an._ptr;
    }

    public unsafe GSnapDefParam* Detach()
    {
        GSnapDefParam* old = _ptr;
        _ptr = null;
        return old;
    }

    /// <summary>
    /// A different non-null pointer deletes the current one first, if the free flag is set;
    /// passing null only forgets the current pointer and leaves it undeleted.
    /// </summary>
    public unsafe void Attach(GSnapDefParam* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                if (_bFree)
                    Module1.delete(_ptr);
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
    /// Both paths free the same way. The finalizer reaches this method with disposing false.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            Destruct();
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

    ~AutoCSharpPointer() { Dispose(false); }
}
