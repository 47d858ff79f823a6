/*
 * Owns one native path weight parameter object. The constructor allocates it, Handle exposes its
 * address for other code to fill or read, and Dispose or the finalizer deletes it through
 * FreeNative.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects;

namespace RalteTec.GeoDataBase.Net
{
    public partial class PathWgtParam:IDisposable
    {
        private unsafe CPathWgtParam* m_native;

        ~PathWgtParam()
        {
            Dispose(false);
        }

        /// <summary>
        /// Creates the native weight parameters this object owns.
        /// </summary>
        public unsafe PathWgtParam()
        {
            m_native = (CPathWgtParam*)Module1.@new((uint)sizeof(CPathWgtParam));
        }

        /// <summary>
        /// Deletes the native object and clears the field, so a second call does nothing.
        /// </summary>
        private unsafe void FreeNative()
        {
            if (m_native != null)
            {
                Module1.delete(m_native);
                m_native = null;
            }
        }

        private void DisposeManaged()
        {
            FreeNative();
        }

        public unsafe nint Handle
        {
            get
            {
                // Reads zero once FreeNative has run, since the field is cleared after the delete;
                // an address taken earlier no longer points at a live object.
                return (IntPtr)m_native;
            }
        }

        protected virtual void Dispose([MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool b)
        {
            // Both branches reach FreeNative, so finalization deletes the object just as explicit
            // disposal does.
            if (b)
            {
                DisposeManaged();
            }
            else
            {
                FreeNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
