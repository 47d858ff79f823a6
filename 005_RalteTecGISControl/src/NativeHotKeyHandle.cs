/*
 * Wraps a native hot-key pointer and destroys it only while the free flag is set, which the
 * constructor turns on. Attach swaps in a new pointer, and Detach hands the current one back to
 * the caller without destroying it. Dispose destroys an owned pointer once and nulls it.
 */
using System;
using System.Runtime.InteropServices;

class NativeHotKeyHandle : IDisposable
{
    unsafe private CGHotKey* _ptr;
    private bool _bFree;				    //是否需要释放这个句柄,如果这个句柄取自外部控件,不需要由这里释放
    #region 创建于释放

    unsafe private void DisposeUnmanagedResources()
    {
        // Clean up unmanaged resource
        if (_bFree && (_ptr != null))
        {
            Module1.DestroyHotKey(_ptr, 1U);
            // Nulling the pointer makes a second Dispose a no-op.
            _ptr = null;
        }
    }

    unsafe private void DisposeManagedResources()
    {
        DisposeUnmanagedResources();
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            // Clean up managed resource
            DisposeManagedResources();
        }
        else
        {
            // Finalize
            DisposeUnmanagedResources();
        }
    }
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion

    #region 构造

    unsafe public NativeHotKeyHandle()
    {
        _ptr = null;
        _bFree = true;
    }

    //这个构造函数是用来给智能指针赋值的
    [System.Runtime.CompilerServices.SpecialName]
    unsafe public NativeHotKeyHandle op_Assign(CGHotKey* t)
    {
        Attach(t);
        return this;
    }
    //运算符
    [System.Runtime.CompilerServices.SpecialName]
    unsafe static public CGHotKey* op_MemberSelection(NativeHotKeyHandle t)
    {
        return t._ptr;
    }
    //重载类型转换符
    unsafe static public implicit operator CGHotKey* (NativeHotKeyHandle t)
    {
        // A null handle makes this throw NullReferenceException rather than yield a null pointer.
        return t._ptr;
    }
    
    //从智能指针中取出内部的指针,指针的释放由这里控制
    unsafe public CGHotKey* Detach()
    {
        CGHotKey* ptr1 = _ptr;
        _ptr = null;
        return ptr1;

    }
    //将内部的指针交给智能指针.
    unsafe  public void Attach(CGHotKey* t)
    {
        if (t != null)
        {	//同一个指针,就没有必要删除两次
            if (_ptr != t)
            {
                if (_bFree && _ptr != null)
                {
                    //指针由自己控制,自己要删除
                    Module1.DestroyHotKey(_ptr, 1U);
                }
                // The new pointer falls under the current free flag; call SetFreeFlag(false) first
                // when it is owned elsewhere.
                _ptr = t;
            }
        }
        else
        {
            // A null argument drops the held pointer without destroying it, as Detach does.
            Detach();
        }
    }

    public void SetFreeFlag([MarshalAs(UnmanagedType.U1)]bool bfree)
    {
        _bFree = bfree;
    }
    #endregion
}
