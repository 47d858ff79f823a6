/*
 * Exposes a native _ViewPntStrcT record held by a ViewPointHandle: Pnt wraps the record's start
 * address in a Dot, and Height, Offset, Obliquity and Azimuth read and write doubles at bytes 16,
 * 24, 32 and 40. The only constructor allocates the record with Module1.@new and passes it through
 * Module1.ResetViewPoint before attaching it. Unlike DemInfoStrcT_Stru, the properties cast
 * m_native straight to the raw pointer instead of calling a static Target. Each property checks
 * for a record first, and Dispose hands the release to the ViewPointHandle.
 */
namespace RalteTec.RasCommonObj
{
    using RalteTec.GeoObjects.Geometry;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    public class ViewPnt_Stru : IDisposable
    {
        private readonly ViewPointHandle m_native;//视点结构

        /// <summary>
        /// A record of its own, set to the native defaults, freed on Dispose.
        /// </summary>
        public unsafe ViewPnt_Stru()
        {
            m_native = new ViewPointHandle();
            // sizeof(_ViewPntStrcT) must reach Azimuth at bytes 40 to 47.
            m_native.Attach(Module1.ResetViewPoint((_ViewPntStrcT*)Module1.@new((uint)sizeof(_ViewPntStrcT))));
        }

        public IntPtr Handle
        {
            get
            {
                IntPtr ptr;
                unsafe
                {
                    // IntPtr.Zero when the handle converts to a null pointer.
                    IntPtr ptr1 = new IntPtr((void*)(_ViewPntStrcT*)this.m_native);
                    ptr = ptr1;
                }
                return ptr;
            }
        }

        public unsafe Dot Pnt
        {
            get
            {
                Dot dot;
                // Each read builds a new Dot from the record's start address instead of caching
                // one; the result is null when no record is held.
                Dot dot1 = null;
                if ((_ViewPntStrcT*)this.m_native != null)
                {
                    IntPtr intPtr = new IntPtr((void*)(_ViewPntStrcT*)this.m_native);
                    dot1 = new Dot(intPtr);
                    dot = dot1;
                }
                else
                {
                    dot = null;
                }
                return dot;
            }
        }

        public unsafe double Height
        {
            get
            {
                double dVis0;
                if ((_ViewPntStrcT*)this.m_native != null)
                {
                    // Height at 16 is the first double; bytes 0 to 15 are reached only through the
                    // Dot that Pnt returns.
                    dVis0 = *((double*)(((byte*)(_ViewPntStrcT*)this.m_native) + 16));
                }
                else
                {
                    // A missing record reads as 0.
                    dVis0 = 0;
                }
                return dVis0;
            }
            set
            {
                // Sets are dropped without a record.
                if ((_ViewPntStrcT*)this.m_native != null)
                {
                    *((double*)(((byte*)(_ViewPntStrcT*)this.m_native) + 16)) = value;
                }
            }
        }

        public unsafe double Offset
        {
            get
            {
                double dVis1;
                if ((_ViewPntStrcT*)this.m_native != null)
                {
                    // Offset at 24 = 16 + 8.
                    dVis1 = *((double*)(((byte*)(_ViewPntStrcT*)this.m_native) + 24));
                }
                else
                {
                    dVis1 = 0;
                }
                return dVis1;
            }
            set
            {
                if ((_ViewPntStrcT*)this.m_native != null)
                {
                    *((double*)(((byte*)(_ViewPntStrcT*)this.m_native) + 24)) = value;
                }
            }
        }

        public unsafe double Obliquity
        {
            get
            {
                double dVis2;
                if ((_ViewPntStrcT*)this.m_native != null)
                {
                    // Obliquity at 32 = 16 + 2 × 8.
                    dVis2 = *((double*)(((byte*)(_ViewPntStrcT*)this.m_native) + 32));
                }
                else
                {
                    dVis2 = 0;
                }
                return dVis2;
            }
            set
            {
                if ((_ViewPntStrcT*)this.m_native != null)
                {
                    *((double*)(((byte*)(_ViewPntStrcT*)this.m_native) + 32)) = value;
                }
            }
        }

        public unsafe double Azimuth
        {
            get
            {
                double dVis3;
                if ((_ViewPntStrcT*)this.m_native != null)
                {
                    // Azimuth at 40 is the last field.
                    dVis3 = *((double*)(((byte*)(_ViewPntStrcT*)this.m_native) + 40));
                }
                else
                {
                    dVis3 = 0;
                }
                return dVis3;
            }
            set
            {
                if ((_ViewPntStrcT*)this.m_native != null)
                {
                    *((double*)(((byte*)(_ViewPntStrcT*)this.m_native) + 40)) = value;
                }
            }
        }

        /// <summary>
        /// Empty; Dispose calls it before the handle's own Dispose.
        /// </summary>
        public void ReleaseViewPntManaged()
        {
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // The finally disposes m_native even if ReleaseViewPntManaged throws.
                try
                {
                    this.ReleaseViewPntManaged();
                }
                finally
                {
                    ((IDisposable)this.m_native).Dispose();
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
