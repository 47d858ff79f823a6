/*
 * Holds the native CTNSInfo pointer behind TNSParser and deletes it through frv on Dispose, or
 * when Attach swaps in a different non-null pointer. frv checks _bFree and null before calling
 * Module1.delete and then clears the field, so disposing twice does nothing. Detach and
 * Attach(null) give the pointer up without deleting it.
 */
using System;



internal partial class NativeTnsInfoHandle : IDisposable
{
    private unsafe CTNSInfo* _ptr;
    /// <summary>
    /// Set true by the constructor; frv deletes only while it is true.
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
            frv();
        }
    }
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion

    public unsafe NativeTnsInfoHandle()
    {
        _ptr = null;
        _bFree = true;
      
    }
    private void FreeResource()
    {
        frv();
    }

    public unsafe NativeTnsInfoHandle op_Assign(CTNSInfo* t)
    {
        Attach(t);
        NativeTnsInfoHandle result = this;
        return result;
    }
    /// <summary>
    /// The caller becomes responsible for the returned pointer.
    /// </summary>
    public unsafe CTNSInfo* Detach()
    {
        CTNSInfo* ptr;
        CTNSInfo* ptr2 = this._ptr;
        this._ptr = null;
        ptr = ptr2;
        return ptr;
    }
    public static unsafe CTNSInfo* op_MemberSelection(NativeTnsInfoHandle an)
    {
        CTNSInfo* t = an._ptr;
        return t;
    }
    public static unsafe implicit operator CTNSInfo*(NativeTnsInfoHandle an)
    {
        CTNSInfo* t = an._ptr;
        return t;
    }

    private unsafe void frv()
    {
        if (this._bFree && this._ptr != null)
        {
            Module1.delete((void*)this._ptr);
            this._ptr = null;
        }
    }

    public unsafe void Attach(CTNSInfo* t)
    {
        if (t != null)
        {
            if (this._ptr != t)
            {
                this.frv();
                this._ptr = t;
            }
        }
        else
        {
            this.Detach();
        }
    }
}
