using System;

/// <summary>
/// 多边形集合本地指针的托管包装
/// </summary>
internal partial class MultiPolygonHandle : IDisposable
{
    #region 成员变量

    /// <summary>
    /// 本地指针
    /// </summary>
    private unsafe CMultiPolygon* _ptr;

    /// <summary>
    /// 析构时是否释放指针
    /// </summary>
    private bool _bFree;

    #endregion

    #region 构造函数

    /// <summary>
    /// 构造函数
    /// </summary>
    public unsafe MultiPolygonHandle()
    {
        // A new handle wraps nothing and, by default, frees its pointer when released.
        _ptr = null;
        _bFree = true;
    }

    /// <summary>
    /// 析构函数
    /// </summary>
    ~MultiPolygonHandle()
    {
        // The finalizer only releases the pointer; it must not touch other managed objects, which
        // may already be collected.
        Dispose(false);
    }

    #endregion

    #region 运算符重载

    /// <summary>
    /// 返回包装的本地指针
    /// </summary>
    /// <param name="an">A <see cref="MultiPolygonHandle" /> instance.</param>
    /// <returns>The wrapped pointer.</returns>
    public static unsafe CMultiPolygon* op_MemberSelection(MultiPolygonHandle an)
    {
        // Returns the raw pointer without ownership change; the handle still decides whether to
        // free it.
        return an._ptr;
    }

    /// <summary>
    /// Implements the implicit operator CMultiPolygon*.
    /// </summary>
    /// <param name="an">A <see cref="MultiPolygonHandle" /> instance.</param>
    /// <returns>The result of the operator.</returns>
    public static unsafe implicit operator CMultiPolygon*(MultiPolygonHandle an)
    {
        return an._ptr;
    }

    #endregion

    #region 资源释放

    private void ReleaseOnDispose()
    {
        ReleasePointer();
    }

    #region Dispose

    /// <summary>
    /// Releases unmanaged and - optionally - managed resources.
    /// </summary>
    /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
    protected virtual void Dispose(bool disposing)
    {
        // Both branches end in ReleasePointer, so explicit dispose and finalization release the
        // pointer the same way.
        if (disposing)
        { 
            ReleaseOnDispose();
        }
        else
        {
            ReleasePointer();
        }
    }

    /// <summary>
    /// 释放所有使用资源
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion

    #endregion

    #region 公共方法

    /// <summary>
    /// 分离指针，调用后，该实例失效
    /// </summary>
    public unsafe CMultiPolygon* Detach()
    {
        // After Detach the handle holds null, so a later release has nothing to free and the
        // caller owns the pointer.
        CMultiPolygon* ret = _ptr;
        _ptr = null;

        return ret;
    }

    /// <summary>
    /// 附加指针
    /// </summary>
    /// <param name="t">The t.</param>
    public unsafe MultiPolygonHandle op_Assign(CMultiPolygon* t)
    {
        // Attach takes the given pointer; the free flag set by SetFreeFlag decides whether it is
        // released later.
        Attach(t);
        return this;
    }

    /// <summary>
    /// 设置析构时是否自己释放指针
    /// </summary>
    /// <param name="bfree">The bfree.</param>
    public void SetFreeFlag(bool bfree)
    {
        // Set to false when the native pointer is owned elsewhere, so this handle will not free
        // it.
        _bFree = bfree;
    } 

    #endregion

    /// <summary>
    /// Frees the native polygon set while this handle owns it; the pointer is nulled so a second
    /// release does nothing.
    /// </summary>
    private unsafe void ReleasePointer()
    {
        if (_bFree && _ptr != null)
        {
            Module1.DeleteMultiPolygon(_ptr);
            _ptr = null;
        }
    }

    /// <summary>
    /// A different non-null pointer deletes the current one first when the free flag is on; null only detaches.
    /// </summary>
    public unsafe void Attach(CMultiPolygon* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                if (_bFree)
                    Module1.DeleteMultiPolygon(_ptr);
                _ptr = t;
            }
        }
        else
        {
            Detach();
        }
    }
}
