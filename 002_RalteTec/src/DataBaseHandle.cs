/*
 * Wraps a single CGDataBase pointer and decides whether releasing it also deletes it. Both
 * constructors set _bFree true, ReleasePointer passes an owned non-null pointer to Module1.delete,
 * and SetFreeFlag(false) turns the holder into a borrower. Attach and op_Assign release the
 * current pointer before storing a new one. Detach returns the pointer and empties the holder
 * without deleting it, and the implicit conversion and op_MemberSelection read the pointer for
 * native calls. Both Dispose paths end in ReleasePointer, so the flag must be set before disposal.
 */
using System;

/// <summary>
/// GeoDataBase结构体非托管转托管
/// </summary>
internal partial class DataBaseHandle : IDisposable
{
    /// <summary>
    /// GDatabase非托管指针
    /// </summary>
    private unsafe CGDataBase* _ptr;

    /// <summary>
    /// 标记是否DataBase由C#托管
    /// </summary>
    private bool _bFree;

    /// <summary>
    /// GeoDataBase构造函数
    /// </summary>
    /// <param name="t">GeoDataBase结构体非托管指针</param>
    public unsafe DataBaseHandle(CGDataBase* t)
    {
        this._ptr = t;
        this._bFree = true;
    }

    /// <summary>
    /// GeoDataBase构造函数
    /// </summary>
    public unsafe DataBaseHandle()
    {
        this._ptr = null;
        this._bFree = true;
    }

    /// <summary>
    /// GDataBase装配
    /// </summary>
    /// <param name="t">GDataBase非托管指针</param>
    /// <returns></returns>
    [System.Runtime.CompilerServices.SpecialName]
    public unsafe DataBaseHandle op_Assign(CGDataBase* t)
    {
        this.Attach(t);
        return this;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe CGDataBase* op_MemberSelection(DataBaseHandle an)
    {
        CGDataBase* ptr = an._ptr;
        return ptr;
    }

    /// <summary>
    /// 分离非托管指针
    /// </summary>
    public unsafe CGDataBase* Detach()
    {
        CGDataBase* result;
        CGDataBase* ptr = this._ptr;
        this._ptr = null;
        result = ptr;
        return result;
    }

    /// <summary>
    /// 设置释放标记
    /// </summary>
    /// <param name="bfree"></param>
    public void SetFreeFlag(bool bfree)
    {
        this._bFree = bfree;
    }

    private void DisposePointer()
    {
        this.ReleasePointer();
    }


    /// <summary>
    /// GeoDataBase非托管指针
    /// </summary>
    /// <param name="an"></param>
    /// <returns></returns>
    public unsafe static implicit operator CGDataBase*(DataBaseHandle an)
    {
        CGDataBase* ptr = an._ptr;
        return ptr;
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            this.DisposePointer();
            return;
        }
        this.ReleasePointer();
    }
    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }

    private unsafe void ReleasePointer()
    {
        // A borrowed or empty holder is left alone, and clearing the field after delete means a
        // repeated Dispose does nothing.
        if (this._bFree && this._ptr != null)
        {
            Module1.delete((void*)this._ptr);
            this._ptr = null;
        }
    }

    public unsafe void Attach(CGDataBase* t)
    {
        // A null argument only empties the holder through Detach, and re-attaching the pointer
        // already held is skipped so it is not deleted and then stored again.
        if (t != null)
        {
            if (this._ptr != t)
            {
                this.ReleasePointer();
                this._ptr = t;
            }
        }
        else
        {
            this.Detach();
        }
    }
}
