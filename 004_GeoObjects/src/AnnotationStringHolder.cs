/*
 * Holds a raw pointer to a native ANN_STR_INFO record and uses a free flag to decide whether that
 * record is deleted when the holder lets go of it. Attach and op_Assign replace the pointer.
 * Detach hands it back without deleting it. Free, reached through either Dispose path, deletes the
 * record only while the flag is on, and the flag starts on.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects.Info;

internal class AnnotationStringHolder : IDisposable
{
    private unsafe ANN_STR_INFO* _ptr;
    private bool _bFree;
    private unsafe void Free()
    {
        // Deletes only while the flag is on and a pointer is held, then clears the pointer so a
        // repeated call, such as a second Dispose, deletes nothing.
        if ((_bFree) && (_ptr != null))
        {
            unsafe
            {
                Module1.delete(_ptr);
            }
            _ptr = null;
        }
    }
    private void DisposeUnmanaged()
    {
        Free();
    }
    /// <summary>
    /// Neither this method nor the implicit conversion below checks the holder itself, so passing a
    /// null holder throws NullReferenceException when the field is read.
    /// </summary>
    public static unsafe ANN_STR_INFO* op_MemberSelection(AnnotationStringHolder pp)
    {
        unsafe
        {
            ANN_STR_INFO* retVal = pp._ptr;
            return retVal;
        }
    }
    
    public static unsafe implicit operator ANN_STR_INFO*(AnnotationStringHolder pp)
    {
        unsafe
        {
            ANN_STR_INFO* retVal = pp._ptr;
            return retVal;
        }
    }
    
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            DisposeUnmanaged();
        }
        else
        {
            Free();
        }
    }
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    /// <summary>
    /// /*
    ///当自己创建新的结构时使用本构造函数。析构函数释放内存。
    ///*/．
    /// </summary>
    public unsafe AnnotationStringHolder()
    {
        _ptr = null;
        // Because the flag starts on, a caller that attaches memory it does not own must call
        // SetFreeFlag(false) before the holder is freed.
        this._bFree = true;
    }
    /// <summary>
    /// 
    ///　令自己的指针等于t。
    ///*/．
    /// </summary>
    public unsafe AnnotationStringHolder op_Assign(ANN_STR_INFO* t)
    {
        Attach(t);
        return this;
    }
    
    public unsafe ANN_STR_INFO* Detach()
    {
        ANN_STR_INFO* t = _ptr;
        // Clearing the field without deleting passes ownership to the caller, so a later Free or
        // Dispose no longer touches this record.
        _ptr = null;
        return t;
    }
    /// <summary>
    /// A non-null pointer replaces the current one after deleting the old record when
    /// the free flag is on; passing the held pointer again does nothing, and null only drops the held
    /// pointer without deleting it.
    /// </summary>
    public unsafe void Attach(ANN_STR_INFO* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                unsafe
                {
                    if (_bFree)
                        Module1.delete(_ptr);
                }
                _ptr = t;
            }
        }
        else
        {
            Detach();
        }
    }
    public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
    {
        _bFree = bfree;
    }
}
