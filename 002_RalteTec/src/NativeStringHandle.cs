/*
 * Owns a native ANSI string pointer and releases it with Module1.dyb on Dispose or when Set
 * replaces it. TNSParser wraps the result of ManagedString2UnmanagedStringA in one inside a using
 * block, so the converted text is released even on an early return.
 */
using System;

/// <summary>
/// 封装非托管字符串，实现自动内存回收
/// </summary>
internal class NativeStringHandle : IDisposable
{
    /// <summary>
    /// There is no free flag here, so any non-null pointer held is released.
    /// </summary>
    private unsafe sbyte* m_ptr;

    public unsafe NativeStringHandle(sbyte* ptr)
    {
        m_ptr = ptr;
    }
    public unsafe NativeStringHandle()
    {
        m_ptr = null;
    }

    #region IDiposeable  成员
    protected virtual void Dispose(bool b)
    {
        //如果b是true的话, 这个方法被用户调用或显式dispose方法
        //如果b是false, 则运行时调用了析构函数
        if (b == true)
        {
            FreeResource();
        }
        else
        {
            ReleaseString();
        }
    }
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion

    private void FreeResource()
    {
        ReleaseString();
    }
    private unsafe void ReleaseString()
    {
        if (m_ptr != null)
        {
            Module1.dyb(m_ptr);
            m_ptr = null;
        }
    }

    /// <summary>
    /// Returns the pointer without giving up ownership; it stays valid only until Dispose or the
    /// next Set.
    /// </summary>
    public unsafe sbyte* Get()
    {
        sbyte* ptr = m_ptr;
        return ptr;
    }
    public unsafe void Set(sbyte* P)
    {
        if (m_ptr != null)
        {
            Module1.dyb(m_ptr);
            m_ptr = null;
        }
        m_ptr = P;
    }
    public unsafe NativeStringHandle op_Assign(sbyte* ptr)
    {
        Set(ptr);
        NativeStringHandle result = this;
        return result;
    }
    public static unsafe implicit operator sbyte*(NativeStringHandle handle)
    {
        sbyte* ptr = handle.m_ptr;
        return ptr;
    }
}
