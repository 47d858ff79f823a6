/*
 * Keeps one native GISENV pointer and deletes it with Module1.delete when disposed or replaced,
 * provided the free flag is still set. GisEnv creates one of these in its constructor and reaches
 * the record through the implicit conversion to GISENV*. Detach and Attach(null) give up ownership
 * without deleting. SetFreeFlag(false) makes both disposal and replacement leave the record alone.
 */
using System;


internal class NativeGisEnvHandle : IDisposable
{
    private unsafe GISENV* _ptr;
    /// <summary>
    /// True from construction until SetFreeFlag changes it.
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

    public unsafe NativeGisEnvHandle()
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
        // Clearing _ptr after the delete makes repeated Dispose calls harmless.
        if (_bFree && _ptr != null)
        {
            Module1.delete(_ptr);
            _ptr = null;
        }
    }

    public unsafe NativeGisEnvHandle op_Assign(GISENV* t)
    {
        Attach(t);
        NativeGisEnvHandle result = this;
        return result;
    }
    public unsafe GISENV* Detach()
    {
        GISENV* ptr;
        GISENV* ptr2 = this._ptr;
        this._ptr = null;
        ptr = ptr2;
        return ptr;
    }
    public unsafe void Attach(GISENV* t)
    {
        if (t != null)
        {
            if (this._ptr != t)
            {
                // The old pointer is deleted only when _bFree is set, and then even when it is
                // null.
                if (_bFree) Module1.delete(this._ptr);
                this._ptr = t;
            }
        }
        else
        {
            this.Detach();
        }
    }
    public void SetFreeFlag(bool bfree)
    {
        this._bFree = bfree;
    }
    public static unsafe GISENV* op_MemberSelection(NativeGisEnvHandle an)
    {
        GISENV* t = an._ptr;
        return t;
    }
    public static unsafe implicit operator GISENV*(NativeGisEnvHandle an)
    {
        GISENV* t = an._ptr;
        return t;
    }
}
