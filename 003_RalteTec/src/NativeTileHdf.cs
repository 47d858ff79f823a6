/*
 * Holds one pointer to a native CTileHDF object and decides when that pointer is passed to
 * Module1.crw with the argument 1u. That happens when the wrapper is disposed, or when Attach
 * replaces the pointer with a different one. Detach hands the pointer back and clears the field,
 * so no later step touches it. The implicit conversion and op_MemberSelection let callers such as
 * GeoTileHDF pass the raw pointer to native calls. _bFree is set to true by the constructor and
 * nothing in this class changes it.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// 分块缓存非托管对象的指针包装
/// </summary>
internal class NativeTileHdf : IDisposable
{
    /// <summary>
    /// 非托管对象指针
    /// </summary>
    private unsafe CTileHDF* _ptr;

    /// <summary>
    /// 是否负责释放非托管对象
    /// </summary>
    private bool _bFree;

    /// <summary>
    /// 构造函数
    /// </summary>
    public unsafe NativeTileHdf()
    {
        _ptr = null;
        _bFree = true;
    }

    /// <summary>
    /// 释放非托管对象
    /// </summary>
    private unsafe void FreeNative()
    {
        if (_bFree && _ptr != null)
        {
            CTileHDF* ptr = _ptr;
            if (ptr != null)
            {
                Module1.crw(ptr, 1u);
            }
            // Clearing the field makes a second Dispose, or a Dispose after Detach, find null and
            // skip the call.
            _ptr = null;
        }
    }

    /// <summary>
    /// 释放资源
    /// </summary>
    private void ReleaseResources()
    {
        FreeNative();
    }

    /// <summary>
    /// Reading _ptr from a null wrapper throws NullReferenceException; a wrapper that holds nothing
    /// converts to a null pointer.
    /// </summary>
    public static unsafe implicit operator CTileHDF*(NativeTileHdf tileHdf)
    {
        CTileHDF* ptr = tileHdf._ptr;
        return ptr;
    }

    /// <summary>
    /// 释放资源
    /// </summary>
    /// <param name="disposing">释放标记</param>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            ReleaseResources();
        }
        else
        {
            FreeNative();
        }
    }

    /// <summary>
    /// 释放内存
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }

    /// <summary>
    /// 接管指定的非托管对象
    /// </summary>
    /// <param name="t">非托管对象指针</param>
    public unsafe NativeTileHdf op_Assign(CTileHDF* t)
    {
        Attach(t);
        NativeTileHdf result = this;
        return result;
    }

    /// <summary>
    /// 获取非托管对象指针
    /// </summary>
    /// <param name="tileHdf">指针包装</param>
    public static unsafe CTileHDF* op_MemberSelection(NativeTileHdf tileHdf)
    {
        CTileHDF* ptr = tileHdf._ptr;
        return ptr;
    }

    /// <summary>
    /// 分离非托管对象，不释放
    /// </summary>
    /// <returns>原非托管对象指针</returns>
    public unsafe CTileHDF* Detach()
    {
        CTileHDF* ptr = _ptr;
        _ptr = null;
        return ptr;
    }

    /// <summary>
    /// 接管非托管对象，并释放原对象
    /// </summary>
    /// <param name="t">非托管对象指针</param>
    public unsafe void Attach(CTileHDF* t)
    {
        if (t != null)
        {
            // Attaching the pointer already held does nothing; without this check that object
            // would be handed to Module1.crw and then kept.
            if (_ptr != t)
            {
                CTileHDF* old = _ptr;
                if (old != null)
                {
                    Module1.crw(old, 1u);
                }
                _ptr = t;
            }
        }
        else
        {
            // A null argument drops the current pointer through Detach without passing it to
            // Module1.crw.
            Detach();
        }
    }
}
