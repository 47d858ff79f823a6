/*
 * Owns one native RdsClsStruct pointer. Attach, or op_Assign which calls it, takes ownership and
 * deletes a different record held before. Detach gives ownership back without deleting. Dispose
 * deletes the held record once and clears the pointer.
 */
using System;
using System.Runtime.InteropServices;

class RdsNativeHandle : IDisposable
{
    unsafe RdsClsStruct* _ptr;
    bool _bFree;

    /// <summary>
    /// Deletes only while _bFree is set, which the constructor makes true, and nulls the pointer so
    /// repeated disposal is harmless.
    /// </summary>
    unsafe void Clean()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete(_ptr);
            _ptr = null;
        }
    }

    void Release()
    {
        Clean();
    }
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
    {
        if (b)//托管资源
        {
            Release();
        }
        else//非托管资源
        {
            Clean();
        }
    }

    public void Dispose()
    {
        Dispose(true);//托管和非托管资源都释放
        GC.SuppressFinalize(this);
    }
    public unsafe RdsNativeHandle()
    {
        _ptr = null;
        _bFree = true;
    }



    //同英文原义一样,自身对象赋值给自己变量  
    public unsafe RdsNativeHandle op_Assign(RdsClsStruct* t)
    {
        Attach(t);
        RdsNativeHandle _tempObj = this;
        return _tempObj;
    }

    public unsafe static RdsClsStruct* op_MemberSelection(RdsNativeHandle an)
    {
        RdsClsStruct* _tempPtr = an._ptr;
        return _tempPtr;
    }

    /// <summary>
    /// Yields the pointer while the handle keeps ownership.
    /// </summary>
    public unsafe static implicit operator RdsClsStruct*(RdsNativeHandle an)
    {
        RdsClsStruct* _tempPtr = an._ptr;
        return _tempPtr;
    }

    public unsafe RdsClsStruct* Detach()
    {
        RdsClsStruct* _tempPtr;
        RdsClsStruct* _t = _ptr;     // you'll want _ptr to be null whether or not _t is null 
        _ptr = null;
        _tempPtr = _t;
        return _tempPtr;
    }
    //用于针对结构体类型
    public unsafe void Attach(RdsClsStruct* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                Module1.delete(_ptr);
                _ptr = t;
            }
        }
        else
        {
            Detach();
        }
    }
}
