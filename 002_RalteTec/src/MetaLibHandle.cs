/*
 * Holds one native X_CLS_METALIB record behind a raw pointer, exposed by implicit conversion.
 * op_Assign forwards to Attach, which replaces the record and deletes the old one while _bFree is
 * set; a null argument only detaches. Dispose frees the record through FreeNative and then nulls
 * the pointer, so a second Dispose does nothing.
 */
using System;

class MetaLibHandle:IDisposable
{
    unsafe X_CLS_METALIB* _ptr;
    Boolean _bFree;

    private unsafe void FreeNative()
    {
        if (_bFree && _ptr != default(X_CLS_METALIB*))
        {
            Module1.@delete(_ptr);
            _ptr = default(X_CLS_METALIB*);
        }
    }

    //析构函数，也可以自己调用，但必须注意线程安全

    private void Destroy()
    {
        FreeNative();

    }

    //	Method: operator X_CLS_METALIB*
    public static unsafe implicit operator X_CLS_METALIB*(MetaLibHandle an)
    { return (an._ptr); }
    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool b)
    {
        if (b) Destroy(); else
            FreeNative();
    }
    public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }



    //构造函数：用于初始化内存指针
    public unsafe MetaLibHandle() { _ptr = default(X_CLS_METALIB*); _bFree = true; }


    //初始化结构指针取消释放
    public unsafe MetaLibHandle op_Assign(X_CLS_METALIB* t) { Attach(t); return this; }

    //	Method: Detach 释放内存许可
    public unsafe X_CLS_METALIB* Detach() { X_CLS_METALIB* t; t = _ptr; _ptr = default(X_CLS_METALIB*); return t; }
    //MethodAttach: 初始化内存指针
    public unsafe void Attach(X_CLS_METALIB* t)
    {
        if (t != default(X_CLS_METALIB*))
        { if (_ptr != t) { if (_bFree) Module1.@delete(_ptr); _ptr = t; } }
        else
        { Detach(); }
    }

    /// <summary>
    /// Setting false marks the record as borrowed, so Attach and FreeNative leave its deletion to
    /// the real owner.
    /// </summary>
    public void SetFreeFlag([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bfree) { _bFree = bfree; }
}
