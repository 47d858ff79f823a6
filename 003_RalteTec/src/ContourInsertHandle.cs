/*
 * Owns a pointer to a native contour-interpolation object and decides when it is deleted. The
 * pointer starts null with the free flag set. Attach and op_Assign install a pointer, and Detach
 * hands it out without deleting it. FreeNativePointer, reached from both Dispose paths, deletes it
 * through Module1 only while the free flag is true. The conversion operator and op_MemberSelection
 * expose the raw pointer so wrappers can pass it to native calls.
 */
using System;

#region Class ContourInsertHandle
/// <summary>
/// 此类只供内部使用，不要在类库的顶层进行声明
/// </summary>
internal class ContourInsertHandle : IDisposable
{
    private unsafe CGContourInerInsert* _ptr;

    private unsafe void FreeNativePointer()
    {
        // The field is cleared before the native delete, so running this a second time finds null
        // and deletes nothing.
        if (_bFree && _ptr != null)
        {
            CGContourInerInsert* p = _ptr;
            _ptr = null;
            Module1.DeleteContourInerInsert(p, 1u);
        }
    }

    #region "Ctor-Copy-&-Automatic-TypeConversion-Operators"
    public unsafe ContourInsertHandle()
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
    public unsafe ContourInsertHandle op_Assign(CGContourInerInsert* t)
    {
        // Assigning a pointer deletes the previously held object when it differs, if
        // _bFree is set.
        Attach(t);
        return this;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe CGContourInerInsert* op_MemberSelection(ContourInsertHandle an)
    {
        return an._ptr;
    }

    public unsafe static implicit operator CGContourInerInsert*(ContourInsertHandle an)
    {
        return an._ptr;
    }

    #endregion
    #region "Methods"
    public unsafe CGContourInerInsert* Detach()
    {
        // Ownership passes to the caller. After Detach, disposal no longer deletes this object.
        CGContourInerInsert* tRet = _ptr;
        _ptr = null;
        return tRet;
    }

    public unsafe void Attach(CGContourInerInsert* t)
    {
        // A null argument takes the else branch and only detaches, so the old object is not
        // deleted.
        if (t != null)
        {
            // Attaching the pointer already held does nothing, so the held object is not deleted
            // out from under itself.
            if (_ptr != t)
            {
                CGContourInerInsert* p = _ptr;
                if (_bFree && p != null)
                {
                    CGContourInerInsert* tempVar = p;
                    Module1.DeleteContourInerInsert(tempVar, 1u);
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
    /// Pass false when the pointer is borrowed. Replacements made through Attach and disposal then
    /// leave the native object alive.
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
#endregion // Class ContourInsertHandle
