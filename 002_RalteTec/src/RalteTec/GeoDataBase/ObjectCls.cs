namespace RalteTec.GeoDataBase
{
    using RalteTec.GeoObjects;
    using RalteTec.GeoObjects.Att;
    using RalteTec.GeoObjects.Geometry;
    using RalteTec.GeoObjects.Info;
    using System;
    using System.Runtime.InteropServices;

    public partial class ObjectCls : IVectorCls, IDisposable
    {
        private unsafe CGDataBase* m_gdb;
        private bool m_bIsByURL;
        private readonly ObjectClsPtr m_native;

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The object hook runs first, and the holder is disposed in finally. Nothing is done on
        /// the finalizer path.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            if (b)
            {
                try
                {
                    this.ReleaseObjectResources();
                }
                finally
                {
                    this.m_native.Dispose();
                }
            }
        }

        public void ReleaseObjectResources()
        {
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Update(long oid, IGeometry geom, Record rcd, GeomInfo info)
        {
            if (((((CObjectCls*)m_native == null) || (m_gdb == null)) || (oid < 1L)) || ((object)rcd == null))
            {
                return false;
            }
            return this.UpdateAtt(oid, rcd);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Clear()
        {
            if ((CObjectCls*)m_native == null)
            {
                return false;
            }
            int num;
            num = Module1.fmz((CObjectCls*)m_native);
            if (num <= 0)
            {
                return false;
            }
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CalRange()
        {
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SyncMetadata()
        {
            if ((CObjectCls*)m_native == null)
            {
                return false;
            }
            int num = Module1.fmu((CObjectCls*)m_native);
            if (num <= 0)
            {
                return false;
            }
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Open(string name, int verID)
        {
            sbyte* c;
            int num;
            int num3 = 0;
            if ((((CObjectCls*)m_native == null) || (m_gdb == null)) || (name == null))
            {
                return false;
            }
            if (verID < 1)
            {
                verID = 1;
            }
            c = (sbyte*)Module1.ManagedString2UnmanagedStringA(name);
            if (c == null)
            {
                return false;
            }
            num = Module1.dyv(m_gdb, (short)this.ClsType, c);
            // Freed before the id check, so the converted string never leaks.
            Module1.dyb((void*)c);
            if (num < 1)
            {
                return false;
            }
            num3 = Module1.fnd((CObjectCls*)m_native, m_gdb, num, verID);
            if (num3 <= 0)
            {
                return false;
            }
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool Archive(DataBase gdb, string name)
        {
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool Archive(DataBase gdb, int id)
        {
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool UnArchive(DataBase gdb, string name, [MarshalAs(UnmanagedType.U1)] bool bRev)
        {
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool UnArchive(DataBase gdb, int id, [MarshalAs(UnmanagedType.U1)] bool bRev)
        {
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsArchive(DataBase gdb, string name)
        {
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsArchive(DataBase gdb, int id)
        {
            return false;
        }

        public virtual RalteTec.GeoObjects.Geometry.Rect GetRect(long oid)
        {
            return null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Open(int id, int verID)
        {
            int num2;
            if (((CObjectCls*)m_native == null) || (this.m_gdb == null))
            {
                return false;
            }
            if (verID < 1)
            {
                verID = 1;
            }
            num2 = Module1.fnd((CObjectCls*)m_native, m_gdb, id, verID);
            if (num2 <= 0)
            {
                return false;
            }
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Close()
        {
            int num;
            if (!this.HasOpen())
            {
                return false;
            }
            num = 0;
            if (!this.m_bIsByURL)
            {
                num = Module1.fnf((CObjectCls*)m_native);
            }
            num = Module1.ObjectPool_Close((void*)((CObjectCls*)m_native), true);
            this.m_bIsByURL = false;
            // Dropping the pointer here keeps a later dispose from touching the closed native
            // object.
            this.m_native.op_Assign(null);
            if (num <= 0)
            {
                return false;
            }
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool HasOpen()
        {
            if (((CObjectCls*)m_native == null) || (m_gdb == null))
            {
                return false;
            }
            if (Module1.fng((CObjectCls*)m_native) != 1)
            {
                return false;
            }
            return true;
        }

        public virtual RalteTec.GeoObjects.Geometry.IGeometry GetGeometry(long oid)
        {
            return null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Get(long oid, out IGeometry geom, out Record rcd, out GeomInfo info)
        {
            if ((((CObjectCls*)m_native == null) || (m_gdb == null)) || (oid < 1L))
            {
                geom = null;
                rcd = null;
                info = null;
                return false;
            }
            rcd = this.GetAtt(oid);
            geom = null;
            info = null;
            if ((object)rcd != null)
            {
                return true;
            }
            return false;
        }

        public virtual GeomInfo GetInfo(long oid)
        {
            return null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool UpdateInfo(long oid, GeomInfo inf)
        {
            return false;
        }

        public virtual unsafe int DsID
        {
            set
            {
                if ((CObjectCls*)m_native != null)
                {
                    Module1.emm((CObjectCls*)m_native, value);
                }
            }
        }

        public virtual double ScaleX
        {
            get
            {
                return 0.0;
            }
            set
            {
            }
        }

        public virtual double ScaleY
        {
            get
            {
                return 0.0;
            }
            set
            {
            }
        }

        public virtual int SrID
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        public virtual RalteTec.GeoObjects.Geometry.Rect Range
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Each setter below ignores null or empty values. It converts the text to a native string,
        /// passes it to the engine, and then frees the copy.
        /// </summary>
        public virtual unsafe string ModelName
        {
            set
            {
                sbyte* c;
                if ((((CObjectCls*)m_native == null) || string.IsNullOrEmpty(value)) || ((c = (sbyte*) Module1.ManagedString2UnmanagedStringA(value)) == null))
                {
                    return;
                }
                Module1.emk((CObjectCls*)m_native, c);
                Module1.dyb((void*)c);
            }
        }

        public virtual unsafe string AliasName
        {
            set
            {
                sbyte* c;
                if ((((CObjectCls*)m_native == null) || string.IsNullOrEmpty(value)) || ((c = (sbyte*) Module1.ManagedString2UnmanagedStringA(value)) == null))
                {
                    return;
                }
                Module1.eml((CObjectCls*)m_native, c);
                Module1.dyb((void*)c);
            }
        }

        public virtual unsafe IntPtr Handle
        {
            get
            {
                IntPtr ptr2 = new IntPtr((void*)(CObjectCls*)this.m_native);
                return ptr2;
            }
        }

        public virtual XClsType ClsType
        {
            get
            {
                return XClsType.OCls;
            }
        }

        public virtual unsafe string ClsName
        {
            set
            {
                sbyte* c;
                if ((((CObjectCls*)m_native == null) || string.IsNullOrEmpty(value)) || ((c = (sbyte*) Module1.ManagedString2UnmanagedStringA(value)) == null))
                {
                    return;
                }
                Module1.emn((CObjectCls*)m_native, c);
                Module1.dyb((void*)c);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool SelectToCls(QueryDef def, ObjectCls destCls)
        {
            RecordSet set = null;
            if (destCls == null)
            {
                return false;
            }
            set = this.Select(def);
            if (set == null)
            {
                return false;
            }
            if (!destCls.CopySet(set))
            {
                return false;
            }
            return true;
        }
    }
}
