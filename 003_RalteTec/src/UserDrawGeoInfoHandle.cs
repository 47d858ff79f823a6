/*
 * Holds the pointer to a native user-draw object for UserDrawGeoInfo and decides whether that
 * object is deleted. The handle can be built empty or around an existing pointer, and both
 * constructors set the free flag. Attach and op_Assign replace the pointer, and Detach gives it
 * away. FreeNativePointer deletes the object through Module1 only while the free flag is true.
 */
using System;

#region Using Directives

#endregion

#region Class UserDrawGeoInfoHandle
internal class UserDrawGeoInfoHandle : IDisposable
{
    private unsafe CGUserDrawGeoInfo* _ptr;

    private unsafe void FreeNativePointer()
    {
        // The field is nulled before the native delete, so running this twice deletes only once.
        if (_bFree && _ptr != null)
        {
            CGUserDrawGeoInfo* p = _ptr;
            _ptr = null;
            Module1.DeleteUserDrawGeoInfo(p, 1u);
        }
    }

    #region "Ctor-Copy-&-Automatic-TypeConversion-Operators"
    /// <summary>
    /// Passing a pointer here also transfers ownership. Dispose will delete it unless
    /// SetFreeFlag(false) is called first.
    /// </summary>
    public unsafe UserDrawGeoInfoHandle(CGUserDrawGeoInfo* t)
    {
        _ptr = t;
        _bFree = true;
    }

    public unsafe UserDrawGeoInfoHandle()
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
    public unsafe UserDrawGeoInfoHandle op_Assign(CGUserDrawGeoInfo* t)
    {
        Attach(t);
        return this;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe CGUserDrawGeoInfo* op_MemberSelection(UserDrawGeoInfoHandle an)
    {
        // an must not be null, because its field is read without a check.
        return an._ptr;
    }

    public unsafe static implicit operator CGUserDrawGeoInfo*(UserDrawGeoInfoHandle an)
    {
        return an._ptr;
    }

    #endregion
    #region "Methods"
    public unsafe CGUserDrawGeoInfo* Detach()
    {
        // Detach hands ownership back to the caller without deleting. Without it, a handle whose
        // free flag is still true would delete the object on Dispose.
        CGUserDrawGeoInfo* tRet = _ptr;
        _ptr = null;
        return tRet;
    }

    /// <summary>
    /// A different non-null pointer replaces the old one and deletes it only when _bFree is true;
    /// a null pointer only detaches.
    /// </summary>
    public unsafe void Attach(CGUserDrawGeoInfo* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                CGUserDrawGeoInfo* p = _ptr;
                if (_bFree && p != null)
                {
                    CGUserDrawGeoInfo* tempVar = p;
                    Module1.DeleteUserDrawGeoInfo(tempVar, 1u);
                }
                _ptr = t;
            }
        }
        else
            Detach();
    }

    #endregion

    private bool _bFree;

    /// <summary>
    /// Set this to false for a borrowed pointer. The flag governs both replacements made through
    /// Attach and FreeNativePointer.
    /// </summary>
    public void SetFreeFlag([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bfree)
    {
        _bFree = bfree;
    }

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
        // Both paths reach FreeNativePointer, because ReleaseResources adds no other step.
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
#endregion // Class UserDrawGeoInfoHandle
