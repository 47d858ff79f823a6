/*
 * Holds a pointer to a native RASImgDispInfo record and uses _bFree to decide whether disposing
 * deletes it. The pointer starts null and owned. op_Assign and Attach install a pointer, while the
 * implicit conversion and op_MemberSelection return it unchanged. Detach takes the pointer back
 * out so Dispose leaves it alone. Calling SetFreeFlag(false) before attaching memory freed
 * elsewhere turns the holder into a borrower.
 */
using System;
using System.Runtime.InteropServices;

class MSRASImgDispInfo : IDisposable
{
    #region 字段
    unsafe RASImgDispInfo* _ptr;
    #endregion
    bool _bFree;

    #region 资源
    /// <summary>
    /// Runs only when the holder owns a non-null pointer, and nulls the field afterwards so a
    /// second Dispose does nothing.
    /// </summary>
    private unsafe void Release()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete(_ptr);
            _ptr = null;
        }
    }

    #endregion

    #region IDisposable
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool b)
    {
        if (b)
        {
            Release();
        }
        else
        {
            Release();
        }
    }
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion

    #region 重载
    /// <summary>
    /// 友元函数运算符重载
    /// </summary>
    public unsafe static implicit operator RASImgDispInfo* (MSRASImgDispInfo an)
    {
        RASImgDispInfo* ptr = an._ptr;
        return ptr;
    }
    #endregion

    #region 构造

    public unsafe MSRASImgDispInfo()
    {
        _ptr = null;
        // Ownership is on by default, so a pointer attached later is deleted on Dispose unless
        // SetFreeFlag(false) is called first.
        _bFree = true;
    }
    #endregion

    #region 操作符
    [System.Runtime.CompilerServices.SpecialName]
    public unsafe MSRASImgDispInfo op_Assign(RASImgDispInfo* t)
    {
        Attach(t); return this;
    }
    /// <summary>
    /// 具体成员选择
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe RASImgDispInfo* op_MemberSelection(MSRASImgDispInfo an)
    {
        RASImgDispInfo* ptr = an._ptr;
        return ptr;
    }
    #endregion

    #region interface
    /// <summary>
    /// 设置释放控制权限
    /// </summary>
    public unsafe RASImgDispInfo* Detach()
    {
        // The field is cleared before the old value is returned, so the caller now holds the
        // pointer and Release will skip it.
        RASImgDispInfo* t;
        RASImgDispInfo* _temp = _ptr;
        _ptr = null;
        t = _temp;
        return t;
    }
    /// <summary>
    /// 判断设置控制权限
    /// </summary>
    public unsafe void Attach(RASImgDispInfo* t)
    {
        // A new non-null pointer replaces the old one, deleting it only when this holder owns
        // it; null detaches without deleting.
        if (t != null)
        {
            // Attaching the pointer already held is a no-op, so the record is not deleted out from
            // under the holder.
            if (_ptr != t)
            {
                if (_bFree) Module1.delete(_ptr);
                _ptr = t;
            }
        }
        else
        {
            Detach();
        }
    }
    /// <summary>
    /// 设置标签，说明该类是否对资源拥有控制权
    /// </summary>
    public void SetFreeFlag([MarshalAs(UnmanagedType.U1)]bool bfree)
    {
        this._bFree = bfree;
    }
    #endregion
}
