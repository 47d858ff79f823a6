/*
 * Wraps a pointer to a native display device with the same ownership pattern as the other handle
 * classes. It starts empty with the free flag set. op_Assign forwards to Attach, the implicit
 * conversion exposes the pointer, and Detach gives the pointer up without deleting it. Both
 * Dispose paths end in FreeNativePointer.
 */
using System;

#region Class DisplayDeviceHandle
/// <summary>
/// 此类只供内部使用，不要在类库的顶层进行声明
/// </summary>
internal partial class DisplayDeviceHandle : IDisposable
{
    private unsafe GDisplayDevice* _ptr;

    #region "Ctor-Copy-&-Automatic-TypeConversion-Operators"
    public unsafe DisplayDeviceHandle()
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
    public unsafe DisplayDeviceHandle op_Assign(GDisplayDevice* t)
    {
        Attach(t);
        return this;
    }

    public unsafe static implicit operator GDisplayDevice*(DisplayDeviceHandle an)
    {
        return an._ptr;
    }

    #endregion
    #region "Methods"
    public unsafe GDisplayDevice* Detach()
    {
        // Detach only clears the field. The caller now owns the device, and a later Dispose will
        // not delete it.
        GDisplayDevice* tRet = _ptr;
        _ptr = null;
        return tRet;
    }

    #endregion

    private bool _bFree;

    #region IDisposable Members
    /// <summary>
    /// 用于资源释放的虚函数
    /// </summary>
    /// <returns>
    /// 无
    /// </returns>
    /// <remarks>
    /// <para>调用注意：</para>
    /// 删除对象时，如果new出来的对象，可用delete释放；
    /// 如果在栈(stack)上自动分配的对象，则在它自动的scope外自动的delete。
    /// </remarks>
    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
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
        // SuppressFinalize follows the explicit release, so the runtime has no finalization left
        // to run for this handle.
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }

    #endregion // IDisposable Members
}
#endregion // Class DisplayDeviceHandle
