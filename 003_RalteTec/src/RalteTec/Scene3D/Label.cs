/*
 * Wraps a native label and exposes its annotation and its 3D position. The getters hand out
 * wrappers built over pointers into the label itself, and the setters write into that same memory.
 * AnnDat updates the label's annotation from another TextAnno's native data through
 * CGLabel_UpdateAnnData. AnnPos copies X, Y and Z straight into the native position. Dispose and
 * the finalizer delete the native label only when this wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.Scene3D
{
    public partial class Label : IDisposable
    {
        private unsafe CGLabel* m_native = null;
        private bool m_bfree = false;

        /// <summary>
        /// Borrows the label behind handle. Labels created by LabelSet.New and LabelSet.Get come
        /// through here.
        /// </summary>
        public unsafe Label(IntPtr handle)
        {
            this.m_bfree = false;
            this.m_native = (CGLabel*)handle.ToPointer();
        }

        ~Label()
        {
            this.Dispose(false);
        }

        public unsafe IntPtr Handle
        {
            get
            {
                IntPtr ptr = new IntPtr(this.m_native);
                return ptr;
            }
        }

        public unsafe GeoAnno AnnDat
        {
            get
            {
                GeoAnno textAnno = null;
                if (this.m_native == null)
                {
                    return null;
                }
                // The returned TextAnno wraps the label's own annotation pointer rather than a
                // copy, so the label's annotation is reached through that handle.
                CAnnDat* ptr = Module1.CGLabel_GetAnnPtr(this.m_native);
                IntPtr handle = new IntPtr((void*)ptr);
                textAnno = new TextAnno(handle);
                return textAnno;
            }
            set
            {
                // A null value leaves the annotation unchanged.
                if (this.m_native == null || value == null)
                {
                    return;
                }
                CAnnDat* annPtr = Module1.CGLabel_GetAnnPtr(this.m_native);
                // This explicit cast throws InvalidCastException when value is a GeoAnno that is
                // not a TextAnno.
                TextAnno textAnno = (TextAnno)value;
                if (textAnno == null)
                {
                    return;
                }
                CAnnDat* updatedData = (CAnnDat*)((IntPtr)(textAnno.Handle)).ToPointer();
                // Passes the label's annotation pointer and the source annotation's native data to
                // CGLabel_UpdateAnnData.
                Module1.CGLabel_UpdateAnnData(annPtr, updatedData);
            }
        }

        public unsafe Dot3D AnnPos
        {
            get
            {
                if (this.m_native == null)
                {
                    return null;
                }
                // The Dot3D wraps the label's own position pointer, so it refers to the label's
                // position rather than a copy.
                D_3DOT* ptr = Module1.CGLabel_GetAnnPosPtr(this.m_native);
                IntPtr handle = new IntPtr((void*)ptr);
                return new Dot3D(handle);
            }
            set
            {
                if (this.m_native == null || value == null)
                {
                    return;
                }
                D_3DOT* d_3dotPtr = Module1.CGLabel_GetAnnPosPtr(this.m_native);
                // The three coordinates are written in place as consecutive doubles at the start
                // of the native point. For (1, 2, 3), that is 1 at byte 0, 2 at byte 8 and 3 at
                // byte 16. A null position pointer leaves the label untouched.
                if (d_3dotPtr == null)
                {
                    return;
                }

                *((double*)d_3dotPtr + 0) = value.X;
                *((double*)d_3dotPtr + 1) = value.Y;
                *((double*)d_3dotPtr + 2) = value.Z;
            }
        }
        /// <summary>
        /// Frees the native label only when this wrapper owns it; a borrowed one is left to its owner.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            if (this.m_bfree && this.m_native != null)
            {
                Module1.delete(this.m_native);
                // After delete, the null pointer makes AnnDat and AnnPos return null and makes
                // repeated release calls do nothing.
                this.m_native = null;
            }
        }
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DisposeManaged();
            }
            else
            {
                this.ReleaseNative();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        private void DisposeManaged()
        {
            this.ReleaseNative();
        }
    }
}
