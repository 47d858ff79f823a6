/*
 * Wraps a native fog object and forwards its mode, density, start and end values to Module1 get
 * and set calls on the stored pointer. Each property checks the pointer first. With no native fog,
 * getters return FOG_EXP or 0 and setters do nothing. Explicit Dispose and the finalizer share
 * ReleaseNative, which deletes the native fog only for an owning wrapper.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.Scene3D
{
    public partial class Fog : IDisposable
    {
        /// <summary>
        /// The native fog all properties act on. When it is null, every property falls back to its
        /// default.
        /// </summary>
        private unsafe CGFog* m_native = null;
        private bool m_bfree = false;
        /// <summary>
        /// Borrows the fog behind handle, so disposing this wrapper does not delete it.
        /// </summary>
        public unsafe Fog(IntPtr handle)
        {
            this.m_bfree = false;
            this.m_native = (CGFog*)handle.ToPointer();
        }
        ~Fog()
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
        public unsafe FogMode Mode
        {
            get
            {
                if (this.m_native == null)
                {
                    return FogMode.FOG_EXP;
                }
                // Converts the native mode to FogMode by numeric value. The setter casts back to
                // GSFogMode the same way, so the two enums need matching numbering.
                return (FogMode)Module1.CGFog_GetMode(this.m_native);
            }
            set
            {
                if (this.m_native == null)
                {
                    return;
                }
                Module1.CGFog_SetMode(this.m_native, (GSFogMode)value);
            }
        }
        public unsafe double Density
        {
            get
            {
                if (this.m_native == null)
                {
                    return 0.0;
                }
                // Density, Start and End are passed through as raw doubles. This code does not
                // check their ranges or whether Start is less than End.
                return Module1.CGFog_GetDensity(this.m_native);
            }
            set
            {
                if (this.m_native == null)
                {
                    return;
                }
                Module1.CGFog_SetDensity(this.m_native, value);
            }
        }
        public unsafe double Start
        {
            get
            {
                if (this.m_native == null)
                {
                    return 0.0;
                }
                return Module1.CGFog_GetStart(this.m_native);
            }
            set
            {
                if (this.m_native == null)
                {
                    return;
                }
                Module1.CGFog_SetStart(this.m_native, value);
            }
        }
        public unsafe double End
        {
            get
            {
                if (this.m_native == null)
                {
                    return 0.0;
                }
                return Module1.CGFog_GetEnd(this.m_native);
            }
            set
            {
                if (this.m_native == null)
                {
                    return;
                }
                Module1.CGFog_SetEnd(this.m_native, value);
            }
        }
        /// <summary>
        /// Frees the native fog only when this wrapper owns it; a borrowed one is left to its owner.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            if (this.m_bfree && this.m_native != null)
            {
                Module1.delete(this.m_native);
                // Nulling the pointer makes a second release skip the delete. Afterwards the
                // getters return their defaults.
                this.m_native = null;
            }
        }
        /// <summary>
        /// Both the Dispose() path and the finalizer path end in the same ReleaseNative call.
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
