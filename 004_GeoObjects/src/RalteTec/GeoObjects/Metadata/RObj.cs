/*
 * Keeps a native record holding a class name and two key strings behind MDRelObj. The default
 * constructor allocates and owns a CMDRelObj. The IntPtr constructor borrows a record that belongs
 * elsewhere and clears NativeRelObj's free flag, so that record is never deleted from here.
 * ClsName, PKey and FKey each convert a managed string to an unmanaged buffer for an
 * R_REL_OBJ_DESC_Set* call and convert the Get* result back. They return null, and ignore writes,
 * once the pointer is null. Clone always produces an owned record filled by R_REL_OBJ_DESC_Copy,
 * whatever the source's ownership.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoObjects.Metadata
{
    /// <summary>
    /// 区属关系对象元数据描述
    /// </summary>
    public partial class MDRelObj : IDisposable
    {
        /// <summary>
        /// Readonly and assigned in both constructors, so it is never null itself.
        /// </summary>
        private readonly NativeRelObj m_native;

        /// <summary>
        /// Creates an empty native record that this object owns and frees on dispose.
        /// </summary>
        public unsafe MDRelObj()
        {
            m_native = new NativeRelObj();
            // Attached while the free flag is true, so Dispose deletes this block with
            // R_REL_OBJ_DESC_Delete.
            m_native.Assign((CMDRelObj*)Module1.@new((uint)sizeof(CMDRelObj)));
        }

        /// <summary>
        /// Wraps a native record owned elsewhere (by the record that holds it); disposing this
        /// object leaves that record alone.
        /// </summary>
        public unsafe MDRelObj(System.IntPtr handle)
        {
            m_native = new NativeRelObj();
            m_native.Assign((CMDRelObj*)handle.ToPointer());
            // Must follow Assign. With the flag cleared, Dispose leaves the borrowed record alone.
            // A zero handle leaves the pointer null, and every property takes its null branch.
            m_native.SetFreeFlag(false);
        }

        /// <summary>
        /// 获取对象句柄
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                IntPtr handle;
                // For an owned record this is IntPtr.Zero after Dispose. For a borrowed one the
                // pointer is kept and still returned.
                handle = new IntPtr((void*)(CMDRelObj*)m_native);
                return handle;
            }
        }

        /// <summary>
        /// 克隆一个当前对象的拷贝
        /// </summary>
        /// <returns>克隆的目标对象</returns>
        public unsafe MDRelObj Clone()
        {
            MDRelObj rObj = null;

            rObj = new MDRelObj();

            // The clone's new block is reached through its Handle and filled by
            // R_REL_OBJ_DESC_Copy. The clone owns it and must be disposed separately.
            CMDRelObj* pDes = (CMDRelObj*)rObj.Handle.ToPointer();          
            Module1.R_REL_OBJ_DESC_Copy(pDes, m_native);
           
            MDRelObj pDesTmp = rObj;
            return pDesTmp;
        }

        /// <summary>
        /// 关联的类名
        /// </summary>
        /// <returns>关联类名</returns>
        public unsafe string ClsName
        {
            get
            {
                string strResult;
                if (null != (CMDRelObj*)m_native)
                {
                    // Converts whatever char pointer the native getter returns. A null record
                    // returns null without calling it.
                    strResult = Module1.UnManagedString2ManagedStringA(Module1.R_REL_OBJ_DESC_GetClsName(m_native));
                }
                else
                {
                    strResult = null;
                }
                return strResult;
            }
            set
            {
                UnmanagedString str = null;
                if (null != (CMDRelObj*)m_native)
                {
                    // The managed value is converted before the try. Its holder is disposed once
                    // R_REL_OBJ_DESC_SetClsName has run, and nothing happens at all on a null
                    // record.
                    UnmanagedString tmpStr = new UnmanagedString(Module1.ManagedString2UnmanagedStringA(value));
                    bool succeeded = false;

                    try
                    {
                        str = tmpStr;
                        Module1.R_REL_OBJ_DESC_SetClsName(m_native, (sbyte*)str);
                        succeeded = true;
                    }
                    finally
                    {
                        if (!succeeded)
                            str.Dispose();
                    }
                    str.Dispose();
                }
            }
        }

        /// <summary>
        /// 父对象的主关键码
        /// </summary>
        /// <returns>父对象的主关键码</returns>
        public unsafe string PKey
        {
            get
            {
                string strResult;
                if (null != (CMDRelObj*)m_native)
                {
                    // Read through R_REL_OBJ_DESC_GetPKey; null when the pointer is null.
                    strResult = Module1.UnManagedString2ManagedStringA(Module1.R_REL_OBJ_DESC_GetPKey(m_native));
                }
                else
                {
                    strResult = null;
                }
                return strResult;
            }
            set
            {
                UnmanagedString str = null;
                if (null != (CMDRelObj*)m_native)
                {
                    // Same convert, set and dispose sequence as ClsName, here through
                    // R_REL_OBJ_DESC_SetPKey.
                    UnmanagedString tmpStr = new UnmanagedString(Module1.ManagedString2UnmanagedStringA(value));
                    bool succeeded = false;

                    try
                    {
                        str = tmpStr;
                        Module1.R_REL_OBJ_DESC_SetPKey(m_native, (sbyte*)str);
                        succeeded = true;
                    }
                    finally
                    {
                        if (!succeeded)
                            str.Dispose();
                    }
                    str.Dispose();
                }
            }
        }

        /// <summary>
        /// 子对象的主关键码
        /// </summary>
        /// <returns>子对象的主关键码</returns>
        public unsafe string FKey
        {
            get
            {
                string strResult;
                if (null != (CMDRelObj*)m_native)
                {
                    // Read through R_REL_OBJ_DESC_GetFKey; null when the pointer is null.
                    strResult = Module1.UnManagedString2ManagedStringA(Module1.R_REL_OBJ_DESC_GetFKey(m_native));
                }
                else
                {
                    strResult = null;
                }
                return strResult;
            }
            set
            {
                UnmanagedString str = null;
                if (null != (CMDRelObj*)m_native)
                {
                    // Same sequence again, passing the converted buffer to R_REL_OBJ_DESC_SetFKey.
                    UnmanagedString tmpStr = new UnmanagedString(Module1.ManagedString2UnmanagedStringA(value));
                    bool succeeded = false;

                    try
                    {
                        str = tmpStr;
                        Module1.R_REL_OBJ_DESC_SetFKey(m_native, (sbyte*)str);
                        succeeded = true;
                    }
                    finally
                    {
                        if (!succeeded)
                            str.Dispose();
                    }
                    str.Dispose();
                }
            }
        }

        /// <summary>
        /// 释放区属关系对象描述的所有资源
        /// </summary>
        public void ReleaseManagedRelObj()
        {
        }
        /// <summary>
        /// 释放区属关系对象描述的资源
        /// </summary>
        /// <param name="b">如果与<see cref="MDRelObj">MDRelObj</see>托管代码一起调用，则清理托管和非托管资源为<value>true</value>；
        /// 如果从终结器里被调用，则只释放非托管资源为<value>false</value>。</param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]
			bool b)
        {
            if (b)
            {
                try
                {
                    ReleaseManagedRelObj();
                }
                finally
                {
                    // In finally so the wrapper is disposed even if ReleaseManagedRelObj throws. A
                    // borrowed record is not deleted by that call.
                    m_native.Dispose();
                }
            }
        }

        /// <summary>
        /// 释放区属关系对象描述的所有资源。
        /// </summary>
        /// <seealso cref="IDisposable">IDisposable</seealso>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

}

/// <summary>
/// Ownership wrapper for CMDRelObj. MDRelObj(IntPtr) sets its free flag to false, and the default
/// constructor leaves it true.
/// </summary>
internal unsafe class NativeRelObj : IDisposable
{
    private CMDRelObj* _ptr;
    private bool _bFree;

    public NativeRelObj()
    {
        _ptr = null;
        _bFree = true;
    }

    private void ReleasePointer()
    {
        if (_bFree && _ptr != null)
        {
            // Only an owned record is deleted and nulled here. A borrowed pointer stays set after
            // Dispose.
            Module1.R_REL_OBJ_DESC_Delete(_ptr);
            _ptr = null;
        }
    }

    private void Destroy()
    {
        ReleasePointer();
    }

    public NativeRelObj Assign(CMDRelObj* ptr)
    {
        Attach(ptr);
        return this;
    }

    public static CMDRelObj* GetPointer(NativeRelObj wrapper)
    {
        return wrapper._ptr;
    }

    public static implicit operator CMDRelObj*(NativeRelObj wrapper)
    {
        return wrapper._ptr;
    }

    /// <summary>
    /// Returns the pointer without deleting it and stops tracking it.
    /// </summary>
    public CMDRelObj* Detach()
    {
        CMDRelObj* old = _ptr;
        _ptr = null;
        return old;
    }

    /// <summary>
    /// Attaching a new pointer deletes the old record only while the free flag is true; attaching
    /// the same pointer again changes nothing; attaching null only detaches.
    /// </summary>
    public void Attach(CMDRelObj* ptr)
    {
        if (ptr != null)
        {
            if (_ptr != ptr)
            {
                if (_bFree && _ptr != null)
                {
                    Module1.R_REL_OBJ_DESC_Delete(_ptr);
                }
                // The free flag carries over unchanged to the new pointer.
                _ptr = ptr;
            }
        }
        else
        {
            Detach();
        }
    }

    public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
    {
        // Called with false by MDRelObj(IntPtr) just after the borrowed pointer is attached.
        _bFree = bfree;
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
    {
        // Both branches reach ReleasePointer, so the argument does not change what is freed.
        if (b)
        {
            Destroy();
        }
        else
        {
            ReleasePointer();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
