/*
 * Holds the native CSQLSvrInfo pointer used by SQLSvrParser and deletes it through fsa, which runs
 * on Dispose and whenever Attach installs a different non-null pointer. fsa deletes only when
 * _bFree is set and the pointer is non-null, and then clears the field, so it can run any number
 * of times. Detach returns the pointer without deleting it.
 */
using System;



internal partial class NativeSqlSvrInfoHandle : IDisposable
{
    private unsafe CSQLSvrInfo* _ptr;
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
            fsa();
        }
    }
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion

    public unsafe NativeSqlSvrInfoHandle()
    {
        _ptr = null;
        _bFree = true;
      
    }
    private void FreeResource()
    {
        fsa();
    }

    /// <summary>
    /// Returns this so assignments can be chained; replacement follows the rules in Attach.
    /// </summary>
    public unsafe NativeSqlSvrInfoHandle op_Assign(CSQLSvrInfo* t)
    {
        Attach(t);
        NativeSqlSvrInfoHandle result = this;
        return result;
    }
    public static unsafe CSQLSvrInfo* op_MemberSelection(NativeSqlSvrInfoHandle an)
    {
        CSQLSvrInfo* t = an._ptr;
        return t;
    }
    public static unsafe implicit operator CSQLSvrInfo*(NativeSqlSvrInfoHandle an)
    {
        CSQLSvrInfo* t = an._ptr;
        return t;
    }
    public unsafe CSQLSvrInfo* Detach()
    {
        CSQLSvrInfo* ptr;
        CSQLSvrInfo* ptr2 = this._ptr;
        this._ptr = null;
        ptr = ptr2;
        return ptr;
    }

    private unsafe void fsa()
    {
        if (this._bFree && this._ptr != null)
        {
            Module1.delete((void*)this._ptr);
            this._ptr = null;
        }
    }

    public unsafe void Attach(CSQLSvrInfo* t)
    {
        if (t != null)
        {
            if (this._ptr != t)
            {
                this.fsa();
                this._ptr = t;
            }
        }
        else
        {
            // A null argument detaches without deleting, so a pointer held before is no longer
            // tracked here.
            this.Detach();
        }
    }
}
