/*
 * GNetNativeHandle owns one native X_CLS_GNET record pointer, and GNetClsInfo uses it to expose
 * the record's fields as properties that work on the record in place. The info constructor
 * allocates a record and hands it to the handle through op_Assign. Each accessor then converts the
 * handle back to the pointer and falls back to 0, false or an empty string when it is null. Load
 * and Save copy a 184-byte image between a byte array and the record. Disposing the info object
 * disposes the handle, which deletes the record and clears the pointer.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// _bFree is set to true in the constructor and never changed within this class, so Clean deletes
/// whatever record the handle holds.
/// </summary>
class GNetNativeHandle : IDisposable
{
    unsafe X_CLS_GNET* _ptr;
    bool _bFree;

    /// <summary>
    /// Deletes only when freeing is enabled and a pointer is held, then nulls the pointer, so a
    /// second Clean or Dispose does nothing.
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
    /// <summary>
    /// Both branches end in Clean, so disposing with true or false releases the record the same
    /// way.
    /// </summary>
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
    public unsafe GNetNativeHandle()
    {
        _ptr = null;
        _bFree = true;
    }



    //同英文原义一样,自身对象赋值给自己变量  
    public unsafe GNetNativeHandle op_Assign(X_CLS_GNET* t)
    {
        Attach(t);
        GNetNativeHandle _tempObj = this;
        return _tempObj;
    }

    public unsafe static X_CLS_GNET* op_MemberSelection(GNetNativeHandle an)
    {
        X_CLS_GNET* _tempPtr = an._ptr;
        return _tempPtr;
    }

    /// <summary>
    /// Hands out the pointer without transferring ownership. The handle still deletes the record on
    /// Dispose, so a caller must not free it or use it after disposal.
    /// </summary>
    public unsafe static implicit operator X_CLS_GNET*(GNetNativeHandle an)
    {
        X_CLS_GNET* _tempPtr = an._ptr;
        return _tempPtr;
    }

    /// <summary>
    /// Returns ownership to the caller. Because _ptr is cleared, Clean will no longer delete this
    /// record.
    /// </summary>
    public unsafe X_CLS_GNET* Detach()
    {
        X_CLS_GNET* _tempPtr;
        X_CLS_GNET* _t = _ptr;     // you'll want _ptr to be null whether or not _t is null 
        _ptr = null;
        _tempPtr = _t;
        return _tempPtr;
    }
    //用于针对结构体类型
    public unsafe void Attach(X_CLS_GNET* t)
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

namespace RalteTec.GeoDataBase
{
    public class GNetClsInfo : RalteTec.GeoDataBase.IXClsInfo, IDisposable
    {
        /// <summary>
        /// Sole owner of the record. After Dispose the handle holds null, so every accessor then
        /// returns its default and Handle returns zero.
        /// </summary>
        private readonly GNetNativeHandle m_native;

        public IntPtr Handle
        {
            get
            {
                unsafe
                {
                    return new IntPtr((X_CLS_GNET*)m_native);
                }
            }
        }

        public virtual XClsType Type => XClsType.GNet;

        public virtual int ID
        {
            get
            {
                unsafe
                {
                    return (X_CLS_GNET*)m_native == null ? 0 : ((X_CLS_GNET*)m_native)->m_CLSID;
                }
            }
        }
        public virtual string Name
        {
            get
            {
                unsafe
                {
                    if ((X_CLS_GNET*)m_native == null)
                        return string.Empty;
                    X_CLS_GNET* pTemp = m_native;
                    return new string((sbyte*)(&pTemp->m_chClsName[0]));
                }
            }
            set
            {
                unsafe
                {
                    // Only null is rejected. An empty string is copied as just its terminator and
                    // clears the name.
                    if ((X_CLS_GNET*)m_native == null || value == null)
                        return;
                    sbyte* retVal = Module1.ManagedString2UnmanagedString(value);
                    if (retVal == null)
                        return;
                    X_CLS_GNET* pTemp = m_native;
                    Module1.lstrcpyn(pTemp->m_chClsName, retVal, Math.Min((int)(Module1.strlen(retVal) + 1), 128));
                    Module1.free(retVal);
                }
            }
        }
        /// <summary>
        /// 所属用户
        /// </summary>
        public virtual string Owner
        {
            get
            {
                unsafe
                {
                    if ((X_CLS_GNET*)m_native == null)
                        return string.Empty;
                    X_CLS_GNET* pTemp = m_native;
                    return new string((sbyte*)(&pTemp->m_chUserName[0]));
                }
            }
            set
            {
                unsafe
                {
                    if ((X_CLS_GNET*)m_native == null || value == null)
                        return;
                    sbyte* retVal = Module1.ManagedString2UnmanagedString(value);
                    if (retVal == null)
                        return;
                    X_CLS_GNET* pTemp = m_native;
                    // Capped at 30 bytes, so a longer owner is cut to fit.
                    Module1.lstrcpyn(pTemp->m_chUserName, retVal, Math.Min((int)(Module1.strlen(retVal) + 1), 30));
                    Module1.free(retVal);
                }
            }
        }

        /// <summary>
        /// 所属数据源标识
        /// </summary>
        public virtual int DsID
        {
            get
            {
                unsafe
                {
                    return (X_CLS_GNET*)m_native == null ? 0 : ((X_CLS_GNET*)m_native)->m_DSID;
                }
            }
            set
            {
                unsafe
                {
                    if ((X_CLS_GNET*)m_native == null || value < 0)
                        return;
                    ((X_CLS_GNET*)m_native)->m_DSID = value;
                }
            }
        }

        /// <summary>
        /// Overwrites the whole 184-byte record from the start of the array. A null or shorter
        /// array, or a failed allocation, returns false and leaves the record unchanged. Any bytes
        /// past offset 184 are ignored.
        /// </summary>
        public virtual bool Load(byte[] bytes)
        {
            unsafe
            {
                if ((X_CLS_GNET*)m_native == null || bytes == null)
                    return false;
                sbyte* b2;
                bool bret;
                try
                {
                    int size = bytes.Length;
                    if (size < 184)
                        return false;
                    b2 = (sbyte*)Module1.malloc((UInt32)size);
                    if (b2 == null)
                        return false;
                    IntPtr tempPtr = (IntPtr)b2;
                    Marshal.Copy(bytes, 0, tempPtr, size);
                    // The single copy includes the class id, so loading is the way the read-only
                    // ID property changes.
                    Module1.memcpy((X_CLS_GNET*)m_native, b2, 184u);
                    Module1.free(b2);
                    b2 = null;
                    bret = true;
                }
                catch (Exception)
                {
                    bret = false;
                }
                return bret;
            }
        }

        /// <summary>
        /// Returns a new 184-byte image of the record, the size Load requires, or null when there
        /// is no record or allocation fails. Exceptions are swallowed.
        /// </summary>
        public virtual byte[] Save()
        {
            unsafe
            {
                if ((X_CLS_GNET*)m_native == null)
                    return null;
                byte[] bysTempStream = null;
                try
                {
                    int t_cbSize = 184;
                    sbyte* t_pNeedStructSrc = (sbyte*)Module1.malloc((UInt32)t_cbSize);
                    if (t_pNeedStructSrc == null)
                        return null;
                    Module1.memcpy(t_pNeedStructSrc, (X_CLS_GNET*)m_native, (UInt32)t_cbSize);
                    bysTempStream = new byte[t_cbSize];
                    if (bysTempStream != null)
                    {
                        IntPtr temp_p = new IntPtr(t_pNeedStructSrc);
                        Marshal.Copy(temp_p, bysTempStream, 0, t_cbSize);
                    }
                    Module1.free(t_pNeedStructSrc);
                    t_pNeedStructSrc = null;
                }
                catch (Exception)
                {
                }
                return bysTempStream;
            }
        }
        /// <summary>
        /// 拓扑节点图层标识(仅拓扑关系图层有效)
        /// </summary>
        public int TopoNodClsID
        {
            get
            {
                unsafe
                {
                    return (X_CLS_GNET*)m_native == null ? 0 : ((X_CLS_GNET*)m_native)->m_TopoNodeCLSID;
                }
            }
            set
            {
                unsafe
                {
                    // Negative node class ids are ignored and the old value is kept.
                    if ((X_CLS_GNET*)m_native == null || value < 0)
                        return;
                    ((X_CLS_GNET*)m_native)->m_TopoNodeCLSID = value;
                }
            }
        }
        /// <summary>
        /// 关系图层一级线光滑误差(仅拓扑关系图层有效)
        /// </summary>
        public double Tolerance
        {
            get
            {
                unsafe
                {
                    return (X_CLS_GNET*)m_native == null ? 0.0 : ((X_CLS_GNET*)m_native)->m_dTolerance;
                }
            }
            set
            {
                unsafe
                {
                    // Negative tolerances are ignored, so 0 is the smallest value this setter
                    // accepts.
                    if ((X_CLS_GNET*)m_native == null || value < 0.0)
                        return;
                    ((X_CLS_GNET*)m_native)->m_dTolerance = value;
                }
            }
        }
        /// <summary>
        /// 是否约束拓扑图层
        /// </summary>
        public bool ChangeGeom
        {
            get
            {
                unsafe
                {
                    // Any stored value above zero reads as true. Zero or below reads as false.
                    return (X_CLS_GNET*)m_native == null ? false : ((X_CLS_GNET*)m_native)->m_bChangeGeom > 0;
                }
            }
            set
            {
                unsafe
                {
                    if ((X_CLS_GNET*)m_native == null)
                        return;
                    // The setter only writes 1 or 0, so a value set here reads back unchanged
                    // through the getter.
                    if (value == true)
                    {
                        ((X_CLS_GNET*)m_native)->m_bChangeGeom = 1;
                    }
                    else
                    {
                        ((X_CLS_GNET*)m_native)->m_bChangeGeom = 0;
                    }
                }
            }
        }
        //释放资源的函数
        public void ReleaseResources()
        {
        }

        /// <summary>
        /// With true, runs ReleaseResources and then disposes the handle in a finally block, so the
        /// record is freed even if the first call throws. With false, nothing is released.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            if (b)//托管资源
            {
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    m_native.Dispose();
                }
            }
        }
        public void Dispose()
        {
            Dispose(true);//托管和非托管资源都释放
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A new GNetClsInfo with its own zeroed native record, freed with this object.
        /// </summary>
        public unsafe GNetClsInfo()
        {
            this.m_native = new GNetNativeHandle();
            this.m_native.op_Assign(Module1.gdb_New<X_CLS_GNET>());
        }
    }
}
