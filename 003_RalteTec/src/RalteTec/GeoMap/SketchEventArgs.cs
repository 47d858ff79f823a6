/*
 * Exposes a native sketch event (CGSketchEventArgs*) to managed code as a GISEventArgs. An
 * instance either views a native event given by handle, reusing the base class's m_native, or
 * builds its own native event from a node index and a success flag. Both properties read through
 * m_ptNative and fall back to 0 or false when it is null.
 */
using System;
using RalteTec.GeoObjects;
using RalteTec.GeoMap;
using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
    public class SketchEventArgs : GISEventArgs
    {
        unsafe private CGSketchEventArgs* m_ptNative = default(CGSketchEventArgs*);
        /// <summary>
        /// m_ptNative is only a typed alias of the base's m_native, not a second allocation. Both
        /// branches set succeeded, so the base is disposed here only if an exception escapes first.
        /// </summary>
        unsafe public SketchEventArgs(System.IntPtr handle)
            : base(handle)
        {
            bool succeeded = false;
            try
            {
                if (m_native != default(void*))
                {
                    m_ptNative = (CGSketchEventArgs*)m_native;
                    succeeded = true;
                }
                else
                {
                    m_ptNative = default(CGSketchEventArgs*);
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
        /// An event raised by a sketch list itself: a new native event, owned by this object, that
        /// keeps the node index and the outcome.
        /// </summary>
        unsafe public SketchEventArgs(int nodeIndex, [MarshalAs(UnmanagedType.I1)] bool isSuccess)
            : base()
        {
            // The block is sized with sizeof(CGSketchEventArgs). The same pointer is stored in
            // both the typed field and the base m_native, so the properties and the base class
            // share it.
            m_ptNative = (CGSketchEventArgs*)Module1.@new((uint)sizeof(CGSketchEventArgs));
            m_native = (GEventArgs*)m_ptNative;
            Module1.SketchEventArgs_Set(m_ptNative, nodeIndex, isSuccess);
        }
        /// <summary>
        /// The finally blocks run the base Dispose with the same flag, even if this class's release
        /// step throws.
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
        unsafe public int NodeIndex
        {
            get
            {
                int result;
                if ((m_ptNative != default(CGSketchEventArgs*)))
                {
                    // 0 is also returned when no native event is attached, so a 0 does not by
                    // itself mean node 0 was reported.
                    result = Module1.fge(m_ptNative);
                }
                else
                {
                    result = 0;
                }
                return result;
            }
        }
        unsafe public bool IsSuccess
        {
            [return: MarshalAs(UnmanagedType.I1)]
            get
            {
                bool result;
                if ((m_ptNative != default(CGSketchEventArgs*)))
                {
                    byte flag;
                    // Any nonzero value from fgd counts as success.
                    if (Module1.fgd(m_ptNative) != 0)
                    {
                        flag = 1;
                    }
                    else
                    {
                        flag = 0;
                    }
                    result = flag != 0;
                }
                else
                {
                    result = false;
                }
                return result;
            }
        }
    }
}
