/*
 * Owns one native MAPSET_INFO record through a raw pointer, which callers reach by implicit
 * conversion or op_MemberSelection. The _bFree flag is true after construction and can be changed
 * by SetFreeFlag. It decides whether Attach deletes a replaced record and whether Dispose frees
 * the current one. Detach clears the pointer and returns it, leaving the caller to free it.
 */
using System;

class MapSetInfoHandle : IDisposable
{
    unsafe MAPSET_INFO* _ptr;
    Boolean _bFree;

    private unsafe void FreeNative()
    {
        if (_bFree && _ptr != default(MAPSET_INFO*))
        {
            Module1.@delete(_ptr);
            _ptr = default(MAPSET_INFO*);
        }
    }

    //析构函数，也可以自己调用，但必须注意线程安全
    private void Destroy()
    {
        FreeNative();

    }

    //	Method: operator MAPSET_INFO*
    public static unsafe implicit operator MAPSET_INFO*(MapSetInfoHandle an)
    { return (an._ptr); }
    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool b)
    {
        if (b) Destroy(); else
            FreeNative();
    }
    public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }



    //构造函数：用于初始化内存指针
    public unsafe MapSetInfoHandle() { _ptr = default(MAPSET_INFO*); _bFree = true; }


    //初始化结构指针取消释放
    public unsafe MapSetInfoHandle op_Assign(MAPSET_INFO* t) { Attach(t); return this; }
    //重载->方法指向指针结构
    public static unsafe MAPSET_INFO* op_MemberSelection(MapSetInfoHandle an) { return (an._ptr); }
    //	Method: Detach 释放内存许可
    public unsafe MAPSET_INFO* Detach() { MAPSET_INFO* t; t = _ptr; _ptr = default(MAPSET_INFO*); return t; }
    //MethodAttach: 初始化内存指针
    public unsafe void Attach(MAPSET_INFO* t)
    {
        if (t != default(MAPSET_INFO*))
        { if (_ptr != t) { if (_bFree) Module1.@delete(_ptr); _ptr = t; } }
        else
        { Detach(); }
    }

    /// <summary>
    /// Pass false before attaching a record owned elsewhere, so that neither Attach nor Dispose
    /// deletes it.
    /// </summary>
    public void SetFreeFlag([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bfree) { _bFree = bfree; }

}
