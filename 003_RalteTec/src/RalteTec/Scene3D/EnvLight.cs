/*
 * Wraps a native environment-light pointer and exposes only its raw Handle and the dispose
 * pattern. A wrapper built from a handle starts non-owning. Dispose and the finalizer both reach
 * ReleaseNative, which leaves the native light in place unless m_bfree is true.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.Scene3D
{
    public partial class EnvLight : IDisposable
    {
        private unsafe CGEnvLight* m_native = null;
        private bool m_bfree = false;

        /// <summary>
        /// Borrows the light behind handle. An IntPtr.Zero handle gives a wrapper whose Handle is
        /// zero.
        /// </summary>
        public unsafe EnvLight(IntPtr handle)
        {
            this.m_bfree = false;
            this.m_native = (CGEnvLight*)handle.ToPointer();
        }

        ~EnvLight()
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
        /// <summary>
        /// Frees the native light only when this wrapper owns it; a borrowed one is left to its owner.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            if (this.m_bfree && this.m_native != null)
            {
                Module1.delete(this.m_native);
                // Clearing the pointer makes repeated release calls do nothing.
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
