using System;
using System.Runtime.InteropServices;

namespace RalteTec.Scene3D
{
    /// <summary>
    /// Has no ownership flag; the native driver is released only through an explicit call to Free.
    /// </summary>
    public class LocalSDDriver : ISDDriver, IDisposable
    {
        private unsafe CGSDDriver* m_native = null;
        public unsafe LocalSDDriver(IntPtr handle)
        {
            this.m_native = (CGSDDriver*)handle.ToPointer();
        }
        ~LocalSDDriver()
        {
            this.Dispose(false);
        }
        /// <summary>
        /// Does nothing, so neither Dispose nor the finalizer releases the driver.
        /// </summary>
        private void ReleaseNative()
        {
        }
        public virtual unsafe IntPtr Handle
        {
            get
            {
                IntPtr ptr = new IntPtr(this.m_native);
                return ptr;
            }
        }

        /// <summary>
        /// Releases the native driver but keeps the pointer, so a second call releases it again and
        /// Handle still returns it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Free()
        {
            if (this.m_native == null)
            {
                return false;
            }
            Module1.ReleaseSceneDataDriver(this.m_native);
            return true;
        }


        /// <summary>
        /// Both paths reach the empty ReleaseNative, so disposing has no native effect.
        /// </summary>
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
