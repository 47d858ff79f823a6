/*
 * Holds a pointer to a native display object and decides whether it is deleted. op_Assign forwards
 * to Attach. op_MemberSelection and the implicit conversion hand the raw pointer to native calls.
 * Detach gives the pointer up without deleting it, and SetFreeFlag controls whether disposal frees
 * it.
 */
using System;

#region Using Directives

#endregion

#region Class DisplayHandle
internal partial class DisplayHandle : IDisposable
{
    private unsafe CGDisplay* _ptr;


    #region "Ctor-Copy-&-Automatic-TypeConversion-Operators"
    public unsafe DisplayHandle()
    {
        _ptr = null;
        _bFree = true;
    }

    #endregion
    #region "Dtor-Finalize"

    private void ReleaseResources()
    {
        FreeNativePointer();
    }

    #endregion
    #region "Overloaded-Operators"
    [System.Runtime.CompilerServices.SpecialName]
    public unsafe DisplayHandle op_Assign(CGDisplay* t)
    {
        Attach(t);
        return this;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe CGDisplay* op_MemberSelection(DisplayHandle an)
    {
        return an._ptr;
    }

    public unsafe static implicit operator CGDisplay*(DisplayHandle an)
    {
        return an._ptr;
    }

    #endregion
    #region "Methods"
    public unsafe CGDisplay* Detach()
    {
        // Reading and then nulling the field hands the pointer to the caller, so FreeNativePointer
        // later finds nothing to delete.
        CGDisplay* tRet = _ptr;
        _ptr = null;
        return tRet;
    }

    #endregion

    private bool _bFree;

    /// <summary>
    /// Set this to false when the display belongs to another owner, so that disposal leaves it
    /// alive.
    /// </summary>
    public void SetFreeFlag([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bfree)
    {
        _bFree = bfree;
    }

    #region IDisposable Members
    /// <summary>
    /// 用于资源释放的虚函数
    /// </summary>
    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
        // Both branches end in FreeNativePointer, because ReleaseResources adds no other step
        // here.
        if (disposing)
        {
            ReleaseResources();
        }
        else
        {
            FreeNativePointer();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }

    #endregion // IDisposable Members
}
#endregion // Class DisplayHandle
