/*
 * Wraps one native NetElem_Geom_stru record, allocated in the constructor and held by a
 * NetElemGeomPtr that deletes it on Dispose. The properties read and write fields at fixed byte
 * offsets inside that record, and return 0 when there is no record.
 */
namespace RalteTec.GeoDataBase.Net
{
    using System;

    public class NetElemGeom : IDisposable
    {
        private readonly NetElemGeomPtr m_native;

        /// <summary>
        /// Creates a new zeroed record, owned by this object and freed on dispose.
        /// </summary>
        public unsafe NetElemGeom()
        {
            m_native = new NetElemGeomPtr();
            // The holder starts empty with its free flag set, so the new record is owned. If
            // allocation returns null, Attach leaves the holder empty, every property reads 0 and
            // Handle is zero.
            m_native.op_Assign((NetElem_Geom_stru*)Module1.@new((uint)sizeof(NetElem_Geom_stru)));
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool b)
        {
            if (b)
            {
                try
                {
                    this.ReleaseGeomResources();
                }
                finally
                {
                    this.m_native.Dispose();
                }
            }
        }

        public void ReleaseGeomResources()
        {
        }

        public unsafe int FClsID
        {
            get
            {
                if ((NetElem_Geom_stru*)m_native == null)
                {
                    return 0;
                }
                // FClsID is the int at byte offset 0.
                return *((int*)((NetElem_Geom_stru*)m_native));
            }
            set
            {
                if ((NetElem_Geom_stru*)m_native != null)
                {
                    *((int*) ((NetElem_Geom_stru*)m_native)) = value;
                }
            }
        }

        public unsafe long FID
        {
            get
            {
                if ((NetElem_Geom_stru*)m_native == null)
                {
                    return 0L;
                }
                // FID is the 8-byte long right after it, in bytes 4 to 11. This offset must match
                // the native layout.
                return *((long*)(((byte*)((NetElem_Geom_stru*)m_native)) + 4));
            }
            set
            {
                if ((NetElem_Geom_stru*)m_native != null)
                {
                    *((long*) (((byte*)((NetElem_Geom_stru*)m_native)) + 4)) = value;
                }
            }
        }

        public unsafe IntPtr Handle
        {
            get
            {
                IntPtr ptr2 = new IntPtr((void*)(NetElem_Geom_stru*)this.m_native);
                return ptr2;
            }
        }

        public unsafe short SubID
        {
            get
            {
                if ((NetElem_Geom_stru*)m_native == null)
                {
                    return 0;
                }
                // SubID is the short at offset 12 = 4 + 8, just past FID. The setter writes the
                // same two bytes.
                return *((short*)(((byte*)((NetElem_Geom_stru*)m_native)) + 12));
            }
            set
            {
                if ((NetElem_Geom_stru*)m_native != null)
                {
                    *((short*) (((byte*)((NetElem_Geom_stru*)m_native)) + 12)) = value;
                }
            }
        }
    }
}
