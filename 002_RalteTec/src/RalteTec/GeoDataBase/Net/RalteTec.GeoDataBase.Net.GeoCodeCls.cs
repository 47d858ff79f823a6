/*
 * Wraps a native geocoding dataset. GeoCodeHandle keeps the CGeoCodeCls pointer and its free flag.
 * GeoCodeCls allocates that object in its constructor and routes each operation to a Module1.gcds_
 * function. The database pointer is borrowed from the DataBase passed in and is never freed here;
 * Open, HasOpen, Close, Remove and the two Del methods need it, while the engine getter and the
 * setters need only the native object. Where a native result is checked, only a value above zero
 * counts as success. The settings are write-only and are silently dropped while the native object
 * is null.
 */
using System;
using System.Runtime.InteropServices;

using RalteTec.GeoDataBase;

internal unsafe partial class GeoCodeHandle : IDisposable
{
    private CGeoCodeCls* _ptr;
    private bool _bFree;

    public GeoCodeHandle(CGeoCodeCls* t)
    {
        _ptr = t;
        _bFree = true;
    }

    private void DisposeManaged()
    {
        ReleasePointer();
    }

    public GeoCodeHandle Assign(CGeoCodeCls* t)
    {
        Attach(t);
        return this;
    }

    /// <summary>
    /// The wrapper uses this static accessor for every native call; it returns null once the holder
    /// has been emptied by Detach.
    /// </summary>
    public static CGeoCodeCls* GetPointer(GeoCodeHandle handle)
    {
        return handle._ptr;
    }

    public static implicit operator CGeoCodeCls*(GeoCodeHandle handle)
    {
        return handle._ptr;
    }

    /// <summary>
    /// The field is cleared without any release, so later Dispose calls on this holder no longer
    /// see the pointer, and the caller takes it over.
    /// </summary>
    public CGeoCodeCls* Detach()
    {
        CGeoCodeCls* p = _ptr;
        _ptr = null;
        return p;
    }

    public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
    {
        _bFree = bfree;
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
    {
        if (b)
        {
            DisposeManaged();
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

namespace RalteTec.GeoDataBase.Net
{
    public class GeoCodeCls : IBasCls, IDisposable
    {
        /// <summary>
        /// Borrowed from the DataBase given to the constructor and never freed by this class; while
        /// it is null, Open, HasOpen, Close, Remove and the Del methods return false.
        /// </summary>
        private protected unsafe CGDataBase* m_gdb;
        /// <summary>
        /// Readonly, so the same holder serves this object from construction to Dispose.
        /// </summary>
        private readonly GeoCodeHandle m_native;

        /// <summary>
        /// Borrows the database pointer of gdb (null when gdb is null) and creates the native
        /// geocoding dataset that this object owns; it is opened later through Open.
        /// </summary>
        public unsafe GeoCodeCls(DataBase gdb)
        {
            // Only the raw pointer is copied; no reference to the DataBase object itself is kept.
            m_gdb = gdb == null ? null : (CGDataBase*)gdb.Handle.ToPointer();
            // Module1.@new is asked for exactly sizeof(CGeoCodeCls) bytes, and the holder is
            // created with its free flag set.
            m_native = new GeoCodeHandle((CGeoCodeCls*)Module1.@new((uint)sizeof(CGeoCodeCls)));
        }

        #region 数据库操作
        public virtual unsafe IntPtr Handle
        {
            get
            {
                // Gives the native object's address, or IntPtr.Zero once the holder is empty.
                return new IntPtr((void*)(CGeoCodeCls*)m_native);
            }
        }
        #endregion
        #region 数据源操作
        public virtual unsafe DataBase GDataBase
        {
            get
            {
                // Builds a fresh DataBase on each call and passes its native pointer, together
                // with the borrowed one, to Module1.Asym; the result is null when no database was
                // given.
                DataBase ptr = null;
                if (m_gdb == null)
                {
                    return null;
                }
                ptr = new DataBase();
                if (ptr == null)
                {
                    return null;
                }

                CGDataBase* p = (CGDataBase*)(ptr.Handle).ToPointer();
                Module1.Asym(p, m_gdb);
                return ptr;
            }
        }

        public virtual XClsType ClsType
        {
            get
            {
                // Fixed value that does not depend on the native object.
                XClsType res = XClsType.AddrCode;
                return res;
            }
        }

        public virtual int ClsID
        {
            get
            {
                // Always 0; nothing is read from the native object.
                int res = 0;
                return res;
            }
        }

        /// <summary>
        /// 数据源URL名称
        /// </summary>
        public virtual string URL
        {
            get
            {
                // Always an empty string.
                string res = string.Empty;
                return res;
            }
        }

        /// <summary>
        /// 设置数据源名称
        /// </summary>
        public virtual string ClsName
        {
            get
            {
                // The getter always returns an empty string and the setter discards its value.
                string name = string.Empty;
                return name;
            }
            set
            {

            }
        }

        /// <summary>
        /// 数据源信息
        /// </summary>
        public virtual IXClsInfo ClsInfo
        {
            get
            {
                // Always null, so callers must cope with a missing info object.
                IXClsInfo info = null;
                return info;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Open(int gcdid)
        {
            // Returns false without calling native code when either pointer is null; otherwise
            // only a result above zero counts as opened, so both 0 and negative codes give false.
            if ((m_gdb == null) || ((CGeoCodeCls*)m_native == null))
            {
                return false;
            }
            int nRes = Module1.gcds_Open(GeoCodeHandle.GetPointer(m_native), m_gdb, gcdid);
            if (nRes > 0)
            {
                return true;
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Open(string url)
        {
            // Always false; the url is not read.
            bool res = false;
            return res;
        }

        public virtual int Create(string url)
        {
            // Always 0; the url is not read.
            int res = 0;
            return res;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool HasOpen()
        {
            // This also requires the database pointer, although gcds_HasOpen itself receives only
            // the native object.
            if (m_gdb == null || (CGeoCodeCls*)m_native == null)
            {
                return false;
            }
            int nRes = Module1.gcds_HasOpen(GeoCodeHandle.GetPointer(m_native));
            if (nRes > 0)
            {
                return true;
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Close()
        {
            // Same guard as HasOpen; a native result of 0 or less is reported as false.
            if (m_gdb == null || (CGeoCodeCls*)m_native == null)
            {
                return false;
            }
            int nRes = Module1.gcds_Close(GeoCodeHandle.GetPointer(m_native));
            if (nRes > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        ///  移除编辑地址编码数据集
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Remove(int id)
        {
            // The native object is only checked, not passed; gcds_Remove receives the database and
            // the given id.
            if (m_gdb == null || (CGeoCodeCls*)m_native == null)
            {
                return false;
            }
            int nRes = Module1.gcds_Remove(m_gdb, id);
            if (nRes > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取GCD引擎信息
        /// </summary>
        public unsafe GCDEngine GetEngineInfo()
        {
            // Only the native object is needed here, not the database.
            if ((CGeoCodeCls*)m_native == null)
            {
                return null;
            }
            GCDEngine p = null;
            // The native call fills the GCDEngine's own buffer in place, so the object returned is
            // the one created here.
            p = new GCDEngine();
            GCD_ENGINEStru* pInfo = null;
            IntPtr ptr = p.Handle;
            pInfo = (GCD_ENGINEStru*)ptr.ToPointer();
            int nRes = Module1.gcds_GetEngineInfo(GeoCodeHandle.GetPointer(m_native), pInfo);
            // On failure null is returned instead of a partly filled engine.
            if (nRes <= 0)
            {
                return null;
            }
            return p;
        }

        /// <summary>
        /// 设置引擎名称
        /// </summary>
        public unsafe string EngineName
        {
            set
            {
                // A null or empty name is ignored, so the engine name cannot be cleared through
                // this setter.
                if ((CGeoCodeCls*)m_native == null || String.IsNullOrEmpty(value))
                {
                    return;
                }
                // The converted byte buffer is deleted right after the native call, so
                // gcds_EngineName must not keep the pointer.
                sbyte* pValue = Module1.ManagedString2UnmanagedStringA(value);
                if (pValue == null)
                {
                    return;
                }
                Module1.gcds_EngineName(GeoCodeHandle.GetPointer(m_native), pValue);
                Module1.delete(pValue);
                pValue = null;
            }
        }

        /// <summary>
        /// 低精度归一化信度
        /// </summary>
        public unsafe double LowCScore
        {
            set
            {
                if ((CGeoCodeCls*)m_native == null)
                {
                    return;
                }
                // The value is narrowed to float; for example, 0.123456789 reaches native code as
                // about 0.12345679.
                Module1.gcds_LowCScore(GeoCodeHandle.GetPointer(m_native), (float)value);
            }
        }

        /// <summary>
        /// 低分割强弱阈值
        /// </summary>
        public unsafe double LowMScore
        {
            set
            {
                if ((CGeoCodeCls*)m_native == null)
                {
                    return;
                }
                // Same narrowing to float as LowCScore.
                Module1.gcds_LowMScore(GeoCodeHandle.GetPointer(m_native), (float)value);
            }
        }

        /// <summary>
        /// 设置道路交叉符
        /// </summary>
        public unsafe string Cross
        {
            set
            {
                // As with EngineName, a null or empty value is ignored and the buffer is deleted
                // after the call.
                if ((CGeoCodeCls*)m_native == null || String.IsNullOrEmpty(value))
                {
                    return;
                }
                sbyte* pValue = Module1.ManagedString2UnmanagedStringA(value);
                if (pValue == null)
                {
                    return;
                }
                Module1.gcds_Cross(GeoCodeHandle.GetPointer(m_native), pValue);
                Module1.delete(pValue);
                pValue = null;
            }
        }

        /// <summary>
        /// 设置输出参考坐标类型
        /// </summary>
        public unsafe bool IsXY
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if ((CGeoCodeCls*)m_native == null)
                {
                    return;
                }
                // The bool is sent as 1 or 0; the other three flag setters use the same mapping.
                Module1.gcds_IsXY(GeoCodeHandle.GetPointer(m_native), value == true ? 1 : 0);
            }
        }

        /// <summary>
        /// 设置输出标准地址库参考id
        /// </summary>
        public unsafe bool IsRefID
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if ((CGeoCodeCls*)m_native == null)
                {
                    return;
                }
                Module1.gcds_IsRefID(GeoCodeHandle.GetPointer(m_native), value == true ? 1 : 0);
            }
        }

        /// <summary>
        /// 设置是否输出标准地址
        /// </summary>
        public unsafe bool IsStandAddr
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if ((CGeoCodeCls*)m_native == null)
                {
                    return;
                }
                Module1.gcds_IsStandAddr(GeoCodeHandle.GetPointer(m_native), value == true ? 1 : 0);
            }
        }

        /// <summary>
        /// 设置退线类型，TRUE-距离长百分比；FALSE-退线实际长度
        /// </summary>
        public unsafe bool IsLengthPerc
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if ((CGeoCodeCls*)m_native == null)
                {
                    return;
                }
                Module1.gcds_IsLengthPerc(GeoCodeHandle.GetPointer(m_native), value == true ? 1 : 0);
            }
        }

        /// <summary>
        /// 设置退离路边线偏移距离
        /// </summary>
        public unsafe double EdgeOffset
        {
            set
            {
                if ((CGeoCodeCls*)m_native == null)
                {
                    return;
                }
                // Passed as a full double, unlike the two score setters.
                Module1.gcds_EdgeOffset(GeoCodeHandle.GetPointer(m_native), value);
            }
        }

        /// <summary>
        /// 设置退离路尾端线偏移距离
        /// </summary>
        public unsafe double CaudaOffset
        {
            set
            {
                if ((CGeoCodeCls*)m_native == null)
                {
                    return;
                }
                Module1.gcds_CaudaOffset(GeoCodeHandle.GetPointer(m_native), value);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool DelModeElem(ModeType modeType)
        {
            if ((CGeoCodeCls*)m_native == null || m_gdb == null)
            {
                return false;
            }
            int nRes = 0;
            // CommonType is sent as 1, and any other ModeType value is sent as 2.
            if (modeType == ModeType.CommonType)
            {
                nRes = Module1.gcds_DelModeElem(m_gdb, 1);
            }
            else
            {
                nRes = Module1.gcds_DelModeElem(m_gdb, 2);
            }
            if (nRes > 0)
            {
                return true;
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool DelLangeSeg(string elemName)
        {
            // An empty element name fails before any conversion; the native call receives the
            // database, not the native object.
            if (m_gdb == null || (CGeoCodeCls*)m_native == null || String.IsNullOrEmpty(elemName))
            {
                return false;
            }
            sbyte* pElemName = Module1.ManagedString2UnmanagedStringA(elemName);
            if (pElemName == null)
            {
                return false;
            }
            int nRes = Module1.gcds_DelLangeSeg(m_gdb, pElemName);
            // The buffer is deleted before the result is checked, so it is freed in both outcomes.
            Module1.delete(pElemName);
            pElemName = null;
            if (nRes > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Empty hook that runs before the handle is disposed.
        /// </summary>
        public void ReleaseGeoCodeState()
        {
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            // With false nothing happens, so the native object is released only through Dispose().
            if (b)
            {
                try
                {
                    // The finally block disposes the handle even if this hook throws.
                    ReleaseGeoCodeState();
                }
                finally
                {
                    ((IDisposable)m_native).Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
