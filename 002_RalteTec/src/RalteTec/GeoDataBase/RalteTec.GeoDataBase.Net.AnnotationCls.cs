using System;
using System.Runtime.InteropServices;

using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoObjects.Att;
using RalteTec.GeoObjects.Info;

internal unsafe partial class AnnotationHandle : IDisposable
{
    private CAnnotationCls* _ptr;
    private bool _bFree;

    public AnnotationHandle()
    {
        _ptr = null;
        _bFree = true;
    }

    private void DisposeManaged()
    {
        ReleasePointer();
    }

    public AnnotationHandle Assign(CAnnotationCls* t)
    {
        Attach(t);
        return this;
    }

    public static CAnnotationCls* GetPointer(AnnotationHandle handle)
    {
        return handle._ptr;
    }

    public static implicit operator CAnnotationCls*(AnnotationHandle handle)
    {
        return handle._ptr;
    }

    public CAnnotationCls* Detach()
    {
        CAnnotationCls* p = _ptr;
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

namespace RalteTec.GeoDataBase
{
    public partial class AnnotationCls : IVectorCls, IDisposable
    {
        private unsafe CGDataBase* m_gdb;
        private bool m_bIsURLOpened;
        private readonly AnnotationHandle m_native;

        public virtual IntPtr Handle
        {
            get
            {
                unsafe
                {
                    IntPtr ptr = new IntPtr((void*)(CAnnotationCls*)m_native);
                    return ptr;
                }
            }
        }

        public virtual XClsType ClsType
        {
            get
            {
                return XClsType.ACls;
            }
        }

        /// <summary>
        /// 注记要素类的归档。
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public static bool Archive(DataBase ptGDB, string name)
        {
            return false;
        }

        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public static bool Archive(DataBase ptGDB, int id)
        {
            return false;
        }

        /// <summary>
        ///  注记要素类反归档--针对一个归档后的类别。
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public static bool UnArchive(DataBase ptGDB, string name, [MarshalAs(UnmanagedType.U1)] bool bRev)
        {
            return false;
        }

        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public static bool UnArchive(DataBase ptGDB, int id, [MarshalAs(UnmanagedType.U1)] bool bRev)
        {
            return false;
        }

        /// <summary>
        /// 判断矢量要素类是否已经归档。
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public static bool IsArchive(DataBase ptGDB, string name)
        {
            return false;
        }

        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public static bool IsArchive(DataBase ptGDB, int id)
        {
            return false;
        }

        /// <summary>
        /// 数据源ID
        /// </summary>
        public virtual int DsID
        {
            // Yields 0 when there is no class info.
            get
            {
                if (ClsInfo != null)
                {
                    return ClsInfo.DsID;
                }
                return 0;
            }
        }

        /// <summary>
        /// 数据集别名
        /// </summary>
        public virtual string AliasName
        {
            // Empty when the class info is missing or is not annotation class info.
            get
            {
                AClsInfo clsInfo = null;
                clsInfo = ClsInfo as AClsInfo;
                if (clsInfo == null)
                {
                    return string.Empty;
                }
                return clsInfo.AliasName;
            }
        }

        /// <summary>
        /// 数据集类别号   
        /// </summary>
        public virtual string ModelName
        {
            get
            {
                AClsInfo clsInfo = null;
                clsInfo = ClsInfo as AClsInfo;
                if (clsInfo != null)
                {
                    return clsInfo.ModelName;
                }
                return string.Empty;
            }
        }

        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public virtual bool CalRange()
        {
            unsafe
            {
                if ((CAnnotationCls*)m_native == null)
                {
                    return false;
                }
                // A native result above zero counts as success.
                short nRes = Module1.acls_ReCalcRange((CAnnotationCls*)m_native);
                return nRes > 0 ? true : false;
            }
        }

        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public virtual bool UpdateInfo(long oid, GeomInfo inf)
        {
            // Always false; nothing is updated.
            return false;
        }

        /// <summary>
        /// IVectorCls的方法
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public virtual bool Get(long oid, out IGeometry geom, out Record rcd, out GeomInfo info)
        {
            // Object ids start at 1; a smaller id, or a missing native object, gives false with
            // all three outputs null.
            unsafe
            {
                if (oid < 1)
                {
                    geom = null;
                    rcd = null;
                    info = null;
                    return false;
                }

                if ((CAnnotationCls*)m_native == null)
                {
                    geom = null;
                    rcd = null;
                    info = null;
                    return false;
                }

                geom = (IGeometry)GetGeometry(oid);
                rcd = (Record)GetAtt(oid);
                // Geometry info is never filled here and is always null.
                info = null;

                // Success needs both the geometry and the attribute record.
                if (geom != null && rcd != null)
                {
                    return true;
                }
                return false;
            }
        }

        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public bool SyncMetadata()
        {
            unsafe
            {
                int nRes = 0;
                if ((CAnnotationCls*)m_native == null)
                {
                    return false;
                }

                nRes = 0;
                nRes = Module1.acls_SyncMetadata(AnnotationHandle.GetPointer(m_native));
                return nRes > 0 ? true : false;
            }
        }

        public void ReleaseAnnotationState()
        {
        }

        /// <summary>
        /// Only explicit disposal releases the native object.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            if (b)
            {
                try
                {
                    ReleaseAnnotationState();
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
    }
}
