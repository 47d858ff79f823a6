/*
 * Holds one CGisQueryDef pointer and, on release, passes it to Module1.delete only while _bFree is
 * true, which both constructors set. SetFreeFlag(false) turns the holder into a borrower. Attach
 * and op_Assign replace the pointer after releasing the previous one, and Detach returns it and
 * empties the holder. The implicit conversion and op_MemberSelection read the pointer unchanged
 * for native calls.
 */
using System;

internal partial class QueryDefHandle : IDisposable
{
    private unsafe CGisQueryDef* _ptr;

    private bool _bFree;
    /// <summary>
    /// The pointer passed in is owned at once: disposing this holder deletes it unless
    /// SetFreeFlag(false) is called first.
    /// </summary>
    public unsafe QueryDefHandle(CGisQueryDef* t)
    {
        this._ptr = t;
        this._bFree = true;
    }

    private void DisposePointer()
    {
        this.ReleasePointer();
    }
    public unsafe static implicit operator CGisQueryDef*(QueryDefHandle an)
    {
        CGisQueryDef* ptr = an._ptr;
        return ptr;
    }

    /// <summary>
    /// 设置释放标记
    /// </summary>
    /// <param name="bfree"></param>
    public void SetFreeFlag(bool bfree)
    {
        this._bFree = bfree;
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
    public unsafe QueryDefHandle()
    {
        this._ptr = null;
        this._bFree = true;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public unsafe QueryDefHandle op_Assign(CGisQueryDef* t)
    {
        this.Attach(t);
        return this;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public unsafe static CGisQueryDef* op_MemberSelection(QueryDefHandle an)
    {
        CGisQueryDef* ptr = an._ptr;
        return ptr;
    }

    /// <summary>
    /// 分离非托管指针
    /// </summary>
    public unsafe CGisQueryDef* Detach()
    {
        CGisQueryDef* result;
        CGisQueryDef* ptr = this._ptr;
        // Clearing the field is what stops a later Dispose or Attach from deleting the returned
        // pointer, so the caller takes over its lifetime.
        this._ptr = null;
        result = ptr;
        return result;
    }

    private unsafe void ReleasePointer()
    {
        if (this._bFree && this._ptr != null)
        {
            Module1.delete((void*)this._ptr);
            this._ptr = null;
        }
    }

    public unsafe void Attach(CGisQueryDef* t)
    {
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
