namespace RalteTec.GeoDataBase
{
    using RalteTec.GeoObjects;
    using RalteTec.GeoObjects.Att;
    using RalteTec.GeoObjects.Geometry;
    using RalteTec.GeoObjects.Info;
    using System;
    using System.Runtime.InteropServices;

    public partial class SFeatureCls : IVectorCls, IDisposable
    {
        protected unsafe CGDataBase* m_gdb;
        /// <summary>
        /// Owning holder for the native feature class; the casts below read its raw pointer, which
        /// is null once detached or released.
        /// </summary>
        private readonly SFeatureHandle m_native;
        public bool m_isOpeByUrl;

        /// <summary>
        /// Only a class opened by URL goes back to the object pool here; otherwise the holder alone
        /// frees the native object.
        /// </summary>
        private unsafe void ReleaseFeatureResources()
        {
            if (this.m_isOpeByUrl)
            {
                Module1.ObjectPool_Close((void*) (CSFeatureCls*) this.m_native, true);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool CalRange()
        {
            if ((this.m_gdb == null) || ((CSFeatureCls*) this.m_native == null))
            {
                return false;
            }
            if (Module1.sfcls_ReCalcRange((CSFeatureCls*) this.m_native) <= 0)
            {
                return false;
            }
            return true;
        }

        public unsafe int CalcGeomFeature(long oID)
        {
            if ((CSFeatureCls*) this.m_native == null)
            {
                return 0;
            }
            // The extra arguments are passed as fixed values, so every call recalculates the one
            // feature the same way; a missing native object gives 0.
            return Module1.sfcls_Calc_GeomFeature((CSFeatureCls*) this.m_native, oID, 0, 1, 0, 0);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Get(long oid, out IGeometry geom, out Record rcd, out GeomInfo info)
        {
            if (((this.m_gdb == null) || ((CSFeatureCls*) this.m_native == null)) || (oid <= 0L))
            {
                geom = null;
                rcd = null;
                info = null;
                return false;
            }
            geom = this.GetGeometry(oid);
            rcd = this.GetAtt(oid);
            info = this.GetInfo(oid);
            if ((((object) geom != null) && ((object) rcd != null)) && ((object) info != null))
            {
                return true;
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Open(string name, int verID)
        {
            if (((this.m_gdb == null) || ((CSFeatureCls*) this.m_native == null)) || string.IsNullOrEmpty(name))
            {
                return false;
            }
            sbyte* c = (sbyte*) Module1.ManagedString2UnmanagedStringA(name);
            if (c == null)
            {
                return false;
            }
            int id = Module1.dyv(this.m_gdb, 30, c);
            // The converted string is freed before the id is checked, so no return path leaks it.
            Module1.dyb((void*) c);
            if (id <= 0)
            {
                return false;
            }
            return this.Open(id, verID);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SyncMetadata()
        {
            if ((CSFeatureCls*) this.m_native == null)
            {
                return false;
            }
            int num = Module1.fou((CSFeatureCls*) this.m_native);
            if (num <= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Pool release runs first, and the finally block makes sure the native holder is disposed
        /// even if that release throws. Nothing is done on the finalizer path.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            if (b)
            {
                try
                {
                    this.ReleaseFeatureResources();
                }
                finally
                {
                    ((IDisposable) this.m_native).Dispose();
                }
            }
        }

        /// <summary>
        /// Raw native pointer, or IntPtr.Zero when nothing is held. It stays owned by this object
        /// and is invalid once disposed.
        /// </summary>
        public virtual unsafe IntPtr Handle
        {
            get
            {
                IntPtr ptr2 = new IntPtr((void*) (CSFeatureCls*) this.m_native);
                return ptr2;
            }
        }

        public virtual XClsType ClsType
        {
            get
            {
                return XClsType.SFCls;
            }
        }
    }
}
