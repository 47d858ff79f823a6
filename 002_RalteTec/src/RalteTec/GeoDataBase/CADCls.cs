namespace RalteTec.GeoDataBase
{
    using RalteTec.GeoObjects;
    using RalteTec.GeoObjects.Att;
    using RalteTec.GeoObjects.Geometry;
    using RalteTec.GeoObjects.Info;
    using System;
    using System.Runtime.InteropServices;

    public partial class CADCls : IVectorCls, IDisposable
    {
        private unsafe CGDataBase* m_gdb;
        /// <summary>
        /// Inner feature and annotation classes; writes are routed to one of them by geometry type.
        /// </summary>
        private SFeatureCls m_ptSFcls;
        private AnnotationCls m_ptAcls;
        private bool m_isOpeByUrl;
        private readonly CadClsPtr m_native;

        /// <summary>
        /// Only classes opened by URL are returned to the object pool.
        /// </summary>
        private unsafe void ReleaseCadResources()
        {
            if (this.m_isOpeByUrl)
            {
                Module1.ObjectPool_Close((void*) (NativeCadCls*) this.m_native, true);
            }
        }

        public virtual unsafe long Append(IGeometry geom, Record rcd, GeomInfo info)
        {
            if ((((NativeCadCls*) this.m_native == null) || (this.m_gdb == null)) || ((object) geom == null))
            {
                return 0L;
            }
            if ((geom.Type == GeometryType.GeoAnno) && (this.m_ptAcls != null))
            {
                return this.m_ptAcls.Append(geom, rcd, info);
            }
            if (this.m_ptSFcls != null)
            {
                return this.m_ptSFcls.Append(geom, rcd, info);
            }
            return 0L;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Pool release first, then the holder is disposed in finally so it runs even if the
        /// release throws.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            if (b)
            {
                try
                {
                    this.ReleaseCadResources();
                }
                finally
                {
                    this.m_native.Dispose();
                }
            }
        }

        public virtual IGeometry GetGeometry(long oid)
        {
            IGeometry geometry = null;
            Record rcd = null;
            GeomInfo info = null;
            if (!this.Get(oid, out geometry, out rcd, out info))
            {
                return null;
            }
            return geometry;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Open(string name, int verID)
        {
            sbyte* c;
            int num2 = 0;
            c = null;
            if (((this.m_gdb == null) || ((NativeCadCls*) this.m_native == null)) || string.IsNullOrEmpty(name))
            {
                return false;
            }
            c = (sbyte*) Module1.ManagedString2UnmanagedStringA(name);
            if (c == null)
            {
                return false;
            }
            num2 = Module1.dyv(this.m_gdb, 8, c);
            Module1.dyb((void*) c);
            c = null;
            if (num2 <= 0)
            {
                return false;
            }
            return this.Open(num2, verID);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Update(long oid, IGeometry geom, Record rcd, GeomInfo info)
        {
            if ((((NativeCadCls*) this.m_native == null) || (this.m_gdb == null)) || ((object) geom == null))
            {
                return false;
            }
            if ((geom.Type == GeometryType.GeoAnno) && (this.m_ptAcls != null))
            {
                return this.m_ptAcls.Update(oid, geom, rcd, info);
            }
            if (this.m_ptSFcls != null)
            {
                return this.m_ptSFcls.Update(oid, geom, rcd, info);
            }
            return false;
        }

        public virtual unsafe IntPtr Handle
        {
            get
            {
                IntPtr ptr2 = new IntPtr((void*) (NativeCadCls*) this.m_native);
                return ptr2;
            }
        }

        public virtual XClsType ClsType
        {
            get
            {
                return XClsType.CADCls;
            }
        }
    }
}
