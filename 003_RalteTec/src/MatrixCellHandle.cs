/*
 * Holds one raw GMatrixCell pointer together with a free flag for a managed wrapper. A new handle
 * starts with a null pointer and the flag set to true. op_Assign attaches a pointer, and the
 * implicit conversion and op_MemberSelection read it back unchanged. Both Dispose paths end in
 * jsp(), while Detach hands the pointer back out.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// 矩阵单元非托管指针的持有者
/// </summary>
internal partial class MatrixCellHandle : IDisposable
{
    private unsafe GMatrixCell* _ptr;
    private bool _bFree;

    private void Release()
    {
        jsp();
    }

    public static unsafe implicit operator GMatrixCell*(MatrixCellHandle handle)
    {
        GMatrixCell* ptr = handle._ptr;
        return ptr;
    }

    /// <summary>
    /// 设置释放标记。
    /// </summary>
    /// <param name="bfree">释放标志。</param>
    public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
    {
        _bFree = bfree;
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            Release();
        }
        else
        {
            jsp();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    public unsafe MatrixCellHandle()
    {
        _ptr = null;
        // The default is true, so a wrapper that borrows a pointer has to call SetFreeFlag(false)
        // after assigning it, as the cell constructors do.
        _bFree = true;
    }

    public unsafe MatrixCellHandle op_Assign(GMatrixCell* t)
    {
        Attach(t);
        return this;
    }

    public static unsafe GMatrixCell* op_MemberSelection(MatrixCellHandle handle)
    {
        GMatrixCell* ptr = handle._ptr;
        return ptr;
    }

    /// <summary>
    /// The field is cleared before returning, so this handle no longer refers to the pointer the
    /// caller receives.
    /// </summary>
    public unsafe GMatrixCell* Detach()
    {
        GMatrixCell* ptr = _ptr;
        _ptr = null;
        return ptr;
    }
}
