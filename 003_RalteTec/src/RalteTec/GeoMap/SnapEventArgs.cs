/*
 * Exposes a native snap event (CGSnapEventArgs*) as a GISEventArgs built from a handle. m_ptNative
 * is a typed view of the base class's m_native. Each property reads one value through Module1 and
 * returns null, default(Dot) or 0 when no native event is attached. Disposal runs this class's own
 * release steps first and always follows them with the base Dispose, called in a finally.
 */
using System;
using RalteTec.GeoObjects;
using RalteTec.GeoMap;
using RalteTec.GeoDataBase;
using RalteTec.GeoObjects.Geometry;
using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
    public class SnapEventArgs : GISEventArgs
    {
        unsafe private CGSnapEventArgs* m_ptNative = default(CGSnapEventArgs*);
        /// <summary>
        /// No allocation happens here; the typed pointer aliases the base's m_native. Both branches
        /// set succeeded, so the finally disposes the base only when an exception escapes.
        /// </summary>
        unsafe public SnapEventArgs(System.IntPtr handle)
            : base(handle)
        {
            bool succeeded = false;
            try
            {
                if (m_native != default(void*))
                {
                    m_ptNative = (CGSnapEventArgs*)m_native;
                    succeeded = true;
                }
                else
                {
                    m_ptNative = default(CGSnapEventArgs*);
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
        /// Each branch runs the base Dispose in a finally with the same flag. Because XJFree is
        /// empty, the base call does all the work.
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
        public unsafe MapLayer Layer
        {
            get
            {
                MapLayer result;
                if ((m_ptNative != default(CGSnapEventArgs*)))
                {
                    // The native layer pointer is wrapped in an IntPtr and resolved through
                    // MapLayer.GetLayerInstance. A direct null comes back only when no native
                    // event is attached.
                    System.IntPtr layerHandle = new IntPtr(Module1.fgp(m_ptNative));
                    result = MapLayer.GetLayerInstance(layerHandle);
                }
                else
                {
                    result = default(MapLayer);
                }
                return result;
            }
        }
        unsafe public int SnapType
        {
            get
            {
                int result;
                if ((m_ptNative != default(CGSnapEventArgs*)))
                {
                    // The raw int is returned as is, with no mapping to Snaptor's constants.
                    result = Module1.fgo(m_ptNative);
                }
                else
                {
                    result = 0;
                }
                return result;
            }
        }
        unsafe public RalteTec.GeoObjects.Geometry.Dot SnapDot
        {
            get
            {
                D_DOT* dotPtr;
                RalteTec.GeoObjects.Geometry.Dot result;
                if ((m_ptNative != default(CGSnapEventArgs*)))
                {
                    // The point is read as two consecutive doubles. The first sits at the start of
                    // the D_DOT block and the second 8 bytes further on, the size of one double. A
                    // null block gives default(Dot).
                    dotPtr = Module1.fgn(m_ptNative);
                    if (dotPtr != default(D_DOT*))
                    {
                        result = new Dot((*(double*)dotPtr), (*(double*)((long)(dotPtr) + 8)));
                    }
                    else
                    {
                        result = default(Dot);
                    }
                }
                else
                {
                    result = default(Dot);
                }
                return result;
            }
        }
        unsafe public long OID
        {
            get
            {
                long result;
                if ((m_ptNative != default(CGSnapEventArgs*)))
                {
                    // 0L is also the fallback when no native event is attached.
                    result = Module1.fgm(m_ptNative);
                }
                else
                {
                    result = 0L;
                }
                return result;
            }
        }
        unsafe public int NodeIndex
        {
            get
            {
                int result;
                if ((m_ptNative != default(CGSnapEventArgs*)))
                {
                    // 0 doubles as the fallback, so it cannot be told apart from a real node index
                    // of 0.
                    result = Module1.fgl(m_ptNative);
                }
                else
                {
                    result = 0;
                }
                return result;
            }
        }
    }
}
