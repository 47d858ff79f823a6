/*
 * Exposes a native tool event (CGToolEventArgs*) together with a geometry. When built from a
 * handle, it reuses the base class's m_native and fetches the geometry once, at construction,
 * through Module1.fgi and Module1.gm_GetObjInfo. When built from a sub type and a geometry, it
 * creates its own native event and keeps the geometry it was given. SubType reads the native value
 * on each call, while Geom returns only the stored object.
 */
using System;
using RalteTec.GeoDataBase;
using RalteTec.GeoMap;
using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Geometry;
using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
    public class ToolEventArgs : GISEventArgs
    {
        unsafe private CGToolEventArgs* m_ptNative = default(CGToolEventArgs*);
        private RalteTec.GeoObjects.Geometry.IGeometry m_Geometry;
        /// <summary>
        /// The geometry is converted only when a native event exists; with a null handle m_Geometry
        /// stays null. Both branches set succeeded, so the base is disposed here only on an
        /// exception, such as one thrown by the geometry conversion.
        /// </summary>
        unsafe public ToolEventArgs(System.IntPtr handle)
            : base(handle)
        {
            bool succeeded = false;
            try
            {
                if (m_native != default(void*))
                {
                    m_ptNative = (CGToolEventArgs*)m_native;
                    m_Geometry = Module1.gm_GetObjInfo(Module1.fgi(m_ptNative));
                    succeeded = true;
                }
                else
                {
                    m_ptNative = default(CGToolEventArgs*);
                    succeeded = true;
                }
            }
            finally
            {
                if (!succeeded)
                {
                    base.Dispose(true);
                }
            }
        }
        /// <summary>
        /// An event raised by a tool itself: a new native event, owned by this object, that keeps
        /// the sub type; the geometry is the one given.
        /// </summary>
        unsafe public ToolEventArgs(int subType, RalteTec.GeoObjects.Geometry.IGeometry geom)
            : base()
        {
            m_ptNative = (CGToolEventArgs*)Module1.@new((uint)sizeof(CGToolEventArgs));
            m_native = (GEventArgs*)m_ptNative;
            // The sub type lives in the native block, while the geometry is kept only on the
            // managed side.
            Module1.ToolEventArgs_SetSubType(m_ptNative, subType);
            m_Geometry = geom;
        }
        /// <summary>
        /// XJFree is empty, so the work here is the base Dispose, run in a finally with the same
        /// flag. m_Geometry is left untouched.
        /// </summary>
        override protected void Dispose([MarshalAs(UnmanagedType.I1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    YJFree();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    XJFree();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
        void YJFree()
        {
            XJFree();
        }
        void XJFree()
        {
        }
        unsafe public int SubType
        {
            get
            {
                int result;
                if ((m_ptNative != default(CGToolEventArgs*)))
                {
                    // 0 is also the fallback when no native event is attached.
                    result = Module1.fgh(m_ptNative);
                }
                else
                {
                    result = 0;
                }
                return result;
            }
        }
        public RalteTec.GeoObjects.Geometry.IGeometry Geom
        {
            get
            {
                // No native read happens here; the value is the one captured by the constructor.
                RalteTec.GeoObjects.Geometry.IGeometry result = m_Geometry;
                return result;
            }
        }
    }
}
