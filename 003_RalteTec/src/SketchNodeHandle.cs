/*
 * Holds a raw CGSketchNode* plus a flag, starting true, that records whether the handle is meant
 * to free the node. The conversion operators expose the pointer without changing ownership.
 * op_Assign attaches a pointer and returns this, and Detach gives the pointer away and empties the
 * handle.
 */
using System;
using System.Runtime.InteropServices;

partial class SketchNodeHandle : System.IDisposable
{
    #region 内部变量声明

    private unsafe CGSketchNode* _ptr;
    private bool _bFree;

    #endregion

    #region 构造或析构函数

    public unsafe SketchNodeHandle()
    {
        this._ptr = default(CGSketchNode*);
        this._bFree = true;
    }

    /// <summary>
    /// Both branches end in XJFree, since YJFree only calls it.
    /// </summary>
    virtual protected void Dispose([MarshalAs(UnmanagedType.I1)] bool disposing)
    {
        if (disposing)
        {
            YJFree();
        }
        else
        {
            XJFree();
        }
    }
    void YJFree()
    {
        XJFree();
    }
    public void Dispose()
    {
        Dispose(true);

        GC.SuppressFinalize(this);
    }
    #endregion

    #region 运算符重载

    [System.Runtime.CompilerServices.SpecialName]
    public unsafe SketchNodeHandle op_Assign(CGSketchNode* t)
    {
        Attach(t);

        SketchNodeHandle _result;
        _result = this;

        return _result;
    }

    [System.Runtime.CompilerServices.SpecialName]
    unsafe public static CGSketchNode* op_MemberSelection(SketchNodeHandle an)
    {
        CGSketchNode* _result;
        // Returns the raw pointer without changing ownership, and null once the handle has been
        // detached.
        _result = an._ptr;

        return _result;
    }

    unsafe public static implicit operator CGSketchNode*(SketchNodeHandle an)
    {
        CGSketchNode* _result;
        _result = an._ptr;

        return _result;
    }

    #endregion

    #region 公共函数

    /// <summary>
    /// After Detach the handle holds null and the caller takes over the node.
    /// </summary>
    public unsafe CGSketchNode* Detach()
    {
        CGSketchNode* _result;
        CGSketchNode* tmp = this._ptr;
        this._ptr = default(CGSketchNode*);
        _result = tmp;

        return _result;
    }

    /// <summary>
    /// Stores the flag only; it takes effect wherever _bFree is tested.
    /// </summary>
    public void SetFreeFlag([MarshalAs(UnmanagedType.I1)]bool bfree)
    {
        _bFree = bfree;
    }
    #endregion
}
