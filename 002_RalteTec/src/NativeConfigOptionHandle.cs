/*
 * Owns one native CONFIG_OPTION pointer and frees it with Module1.delete on Dispose, or when
 * Attach installs a different one, as long as the free flag is set. SetFreeFlag(false) turns the
 * handle into a non-owning view, so neither disposal nor replacement deletes anything. Detach
 * hands the pointer out without deleting it, while the implicit conversion and op_MemberSelection
 * only read it.
 */
using System;

internal class NativeConfigOptionHandle:IDisposable
{
    private unsafe CONFIG_OPTION* _ptr;
    /// <summary>
    /// Starts true, and SetFreeFlag is the only way to clear it.
    /// </summary>
    private bool _bFree;

    /// <summary>
    /// 封装类结构体，实现自动内存回收
    /// </summary>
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
            FreeManagedResource();
        }
    }
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion

    public unsafe NativeConfigOptionHandle()
    {
        _ptr = null;
        _bFree = true;

    }
    private void FreeResource()
    {
        FreeManagedResource();
    }
    private unsafe void FreeManagedResource()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete(_ptr);
            _ptr = null;
        }
    }

    public unsafe NativeConfigOptionHandle op_Assign(CONFIG_OPTION* t)
    {
        Attach(t);
        NativeConfigOptionHandle result = this;
        return result;
    }
    /// <summary>
    /// Returns the held pointer and forgets it, so ownership passes to the caller and a later
    /// Dispose deletes nothing.
    /// </summary>
    public unsafe CONFIG_OPTION* Detach()
    {
        CONFIG_OPTION* ptr;
        CONFIG_OPTION* ptr2 = this._ptr;
        this._ptr = null;
        ptr = ptr2;
        return ptr;
    }
    public unsafe void Attach(CONFIG_OPTION* t)
    {
        if (t != null)
        {
            if (this._ptr != t)
            {
                // Replacing the pointer deletes the previous one when _bFree is set, even when it
                // is null.
                if (_bFree) Module1.delete(this._ptr);
                this._ptr = t;
            }
        }
        else
        {
            // A null argument drops the current pointer without deleting it, whatever the free
            // flag says.
            this.Detach();
        }
    }
    public void SetFreeFlag(bool bfree)
    {
        this._bFree = bfree;
    }
    public static unsafe CONFIG_OPTION* op_MemberSelection(NativeConfigOptionHandle an)
    {
        CONFIG_OPTION* t = an._ptr;
        return t;
    }
    public static unsafe implicit operator CONFIG_OPTION*(NativeConfigOptionHandle an)
    {
        CONFIG_OPTION* t = an._ptr;
        return t;
    }
}
