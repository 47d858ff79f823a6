/*
 * Holds a raw GVectorLabel pointer with a free flag and gives callers the pointer through an
 * implicit conversion or op_MemberSelection. The constructor marks the pointer as owned, and
 * SetFreeFlag changes that. Detach returns the pointer and nulls the field. Both Dispose paths go
 * to DisposeUnmanaged.
 */
using System;

internal partial class VectorLabelHandle : IDisposable
{
    unsafe GVectorLabel* _ptr;
    bool _bFree;

    void UpdateUnManagedResource()
    {
        DisposeUnmanaged();
    }

    public static unsafe GVectorLabel* op_MemberSelection(VectorLabelHandle an)
    {
        GVectorLabel* p = an._ptr;
        return p;
    }

    public static unsafe implicit operator GVectorLabel*(VectorLabelHandle an)
    {
        GVectorLabel* p = an._ptr;
        return p;
    }

    public void SetFreeFlag(bool bfree)
    {
        _bFree = bfree;
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
            UpdateUnManagedResource();
        else
        {
            DisposeUnmanaged();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    public unsafe VectorLabelHandle(GVectorLabel* t)
    {
        _ptr = t;
        _bFree = true;
    }

    //从内部指针到外部智能指针对象
    public unsafe VectorLabelHandle op_Assign(GVectorLabel* t)
    {
        Attach(t);
        return this;
    }

    public unsafe GVectorLabel* Detach()
    {
        GVectorLabel* p;
        p = _ptr;

        // After Detach, the handle converts to a null pointer.
        _ptr = null;
        return p;
    }
}
