/*
 * Owns at most one unmanaged ANSI buffer and frees it with Module1.FreeUnmanagedBuffer on Dispose
 * or when Set replaces it, so a native conversion can be paired with a using block.
 */
using System;

// 非托管字符串缓冲区的托管封装，释放时归还内存
internal class UnmanagedString : IDisposable
{
    private unsafe sbyte* m_ptr;

    public unsafe UnmanagedString(sbyte* ptr)
    {
        m_ptr = ptr;
    }

    private void OnDispose()
    {
        FreePointer();
    }

    private unsafe void FreePointer()
    {
        if (m_ptr != null)
        {
            Module1.FreeUnmanagedBuffer(m_ptr);
            m_ptr = null;
        }
    }

    /// <summary>
    /// Frees the old buffer before storing the new pointer; Assign and op_Assign do the same and
    /// return this.
    /// </summary>
    public unsafe void Set(sbyte* P)
    {
        if (m_ptr != null)
        {
            Module1.FreeUnmanagedBuffer(m_ptr);
            m_ptr = null;
        }
        m_ptr = P;
    }

    public unsafe UnmanagedString Assign(sbyte* ptr)
    {
        Set(ptr);
        return this;
    }

    public unsafe UnmanagedString op_Assign(sbyte* ptr)
    {
        Set(ptr);
        return this;
    }

    /// <summary>
    /// Hands out the raw pointer while keeping ownership, so it stays valid only until Dispose or
    /// the next Set.
    /// </summary>
    public static unsafe implicit operator sbyte*(UnmanagedString str)
    {
        return str.m_ptr;
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            OnDispose();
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

    public unsafe UnmanagedString()
    {
        m_ptr = null;
    }
}
