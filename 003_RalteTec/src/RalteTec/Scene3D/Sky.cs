/*
 * Wraps a native sky object and forwards two flags, a material name and a distance to Module1
 * calls on the stored pointer. Each property checks the pointer first. With no sky, getters return
 * 0 or an empty string and setters do nothing. The material-name getter reads through a 128-byte
 * buffer released in a finally block. Dispose and the finalizer delete the native sky only for an
 * owning wrapper.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.Scene3D
{
    public partial class Sky : IDisposable
    {
        /// <summary>
        /// The native sky all properties act on. When it is null, every property falls back to its
        /// default.
        /// </summary>
        private unsafe CGSky* m_native = null;
        /// <summary>
        /// Ownership flag checked by ReleaseNative. The handle constructor sets it to false, so a
        /// borrowed sky is not deleted here.
        /// </summary>
        private bool m_bfree = false;
        public unsafe Sky(IntPtr handle)
        {
            this.m_bfree = false;
            this.m_native = (CGSky*)handle.ToPointer();
        }
        ~Sky()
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
        public unsafe byte StartFlag
        {
            get
            {
                if (this.m_native == null)
                {
                    return 0;
                }
                // StartFlag and FirstDrawFlag cross to native code as signed bytes. Setting 200
                // passes -56, and the getter casts the native value back to byte.
                return (byte)Module1.CGSky_GetStartFlag(this.m_native);
            }
            set
            {
                if (this.m_native == null)
                {
                    return;
                }
                Module1.CGSky_SetStartFlag(this.m_native, (sbyte)value);
            }
        }
        public unsafe byte FirstDrawFlag
        {
            get
            {
                if (this.m_native == null)
                {
                    return 0;
                }
                return (byte)Module1.CGSky_GetFirstDrawFlag(this.m_native);
            }
            set
            {
                if (this.m_native == null)
                {
                    return;
                }
                Module1.CGSky_SetFirstDrawFlag(this.m_native, (sbyte)value);
            }
        }
        public unsafe string MaterialName
        {
            get
            {
                if (this.m_native == null)
                {
                    return string.Empty;
                }
                // Allocates a 128-byte buffer whose size is passed to CGSky_GetMaterialName. A
                // failed allocation returns an empty string.
                sbyte* ptr = (sbyte*)Module1.LocalAlloc(128u);
                if (ptr == null)
                {
                    return string.Empty;
                }
                string result;
                // The try block ensures the buffer is released even when the native read or the
                // string conversion throws.
                try
                {
                    Module1.CGSky_GetMaterialName(this.m_native, ptr, 128);
                    result = Module1.UnManagedString2ManagedStringA(ptr);
                }
                finally
                {
                    // The managed string has already been built when the buffer is freed, so the
                    // result does not refer to freed memory.
                    Module1.LocalFree((void*)ptr);
                }
                return result;
            }
            set
            {
                if (this.m_native == null)
                {
                    return;
                }
                // The converted string is freed with LocalFree after the native call, and only
                // when the conversion produced one.
                sbyte* ptr = Module1.ManagedString2UnmanagedStringA(value);
                Module1.CGSky_SetMaterialName(this.m_native, ptr);
                if (ptr != null)
                {
                    Module1.LocalFree((void*)ptr);
                }
            }
        }
        public unsafe double Distance
        {
            get
            {
                if (this.m_native == null)
                {
                    return 0.0;
                }
                // The distance is passed through as a raw double with no range check in this code.
                return Module1.CGSky_GetDistance(this.m_native);
            }
            set
            {
                if (this.m_native == null)
                {
                    return;
                }
                Module1.CGSky_SetDistance(this.m_native, value);
            }
        }
        /// <summary>
        /// Frees the native sky only when this wrapper owns it; a borrowed one is left to its owner.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            if (this.m_bfree && this.m_native != null)
            {
                Module1.delete(this.m_native);
                // Nulling the pointer makes later property calls return defaults and keeps a
                // second release from deleting again.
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
