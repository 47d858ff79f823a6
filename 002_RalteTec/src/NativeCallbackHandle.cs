/*
 * Owns one native CBaseCallbackNative pointer and releases it through Module1.bwo when disposed or
 * when Attach replaces it with a different pointer. The pointer is installed with op_Assign or
 * Attach and read through the implicit conversion or op_MemberSelection. Detach hands it back
 * without releasing it, and after that disposal no longer touches it.
 */
using System;


/// <summary>
/// 封装回调对象，实现自动内存回收
/// </summary>
internal class NativeCallbackHandle : IDisposable
{
    /// <summary>
    /// Null until Attach installs a pointer, and cleared after each release or Detach, so a second
    /// Dispose finds null and does nothing.
    /// </summary>
    private unsafe CBaseCallbackNative* _ptr;
    private bool _bFree;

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
            ReleaseCallback();
        }
    }
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion

    public unsafe NativeCallbackHandle()
    {
        _ptr = null;
        _bFree = true;
    }
    private void FreeResource()
    {
        ReleaseCallback();
    }
    private unsafe void ReleaseCallback()
    {
        if (_bFree && _ptr != null)
        {
            Module1.bwo(_ptr, 1u);
            _ptr = null;
        }
    }

    public unsafe NativeCallbackHandle op_Assign(CBaseCallbackNative* t)
    {
        Attach(t);
        NativeCallbackHandle result = this;
        return result;
    }
    public static unsafe CBaseCallbackNative* op_MemberSelection(NativeCallbackHandle an)
    {
        CBaseCallbackNative* t = an._ptr;
        return t;
    }
    public static unsafe implicit operator CBaseCallbackNative*(NativeCallbackHandle an)
    {
        CBaseCallbackNative* t = an._ptr;
        return t;
    }
    public unsafe CBaseCallbackNative* Detach()
    {
        CBaseCallbackNative* ptr;
        CBaseCallbackNative* ptr2 = this._ptr;
        this._ptr = null;
        ptr = ptr2;
        return ptr;
    }
    /// <summary>
    /// Installing the pointer already held does nothing. A different non-null pointer first sends
    /// the held one, if any, to Module1.bwo. Null detaches the held pointer without releasing it.
    /// </summary>
    public unsafe void Attach(CBaseCallbackNative* t)
    {
        if (t != null)
        {
            if (this._ptr != t)
            {
                if (this._ptr != null)
                    Module1.bwo(this._ptr, 1u);
                this._ptr = t;
            }
        }
        else
        {
            this.Detach();
        }
    }
}
