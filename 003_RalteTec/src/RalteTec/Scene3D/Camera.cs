/*
 * Wraps a native camera pointer and forwards each view setting to a Module1 call on that pointer:
 * name, near and far clip, cut-out flag, field of view, detail level, projection, and the tilt,
 * azimuth and bank angles. Every property except Handle checks the pointer first. With no native
 * camera, a getter returns a fixed default (empty string, 0, SDL_POINTS or PT_ORTHOGRAPHIC) and a
 * setter does nothing. Nothing is cached on the managed side, so each read goes to the native
 * object. Explicit Dispose and the finalizer both end in ReleaseNative, which deletes the native
 * camera only when m_bfree is set.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.Scene3D
{
    public partial class Camera : IDisposable
    {
        /// <summary>
        /// The native camera every accessor reads and writes. When it is null, getters return
        /// defaults and setters are no-ops.
        /// </summary>
        private unsafe CGCamera* m_native = null;
        /// <summary>
        /// Ownership flag: ReleaseNative deletes the native camera only when this is true. The
        /// handle constructor sets it to false.
        /// </summary>
        private bool m_bfree = false;
        /// <summary>
        /// Borrows the native camera behind handle without taking ownership. An IntPtr.Zero handle
        /// gives a wrapper whose getters all return their defaults.
        /// </summary>
        public unsafe Camera(IntPtr handle)
        {
            this.m_bfree = false;
            this.m_native = (CGCamera*)handle.ToPointer();
        }
        /// <summary>
        /// Runs only when Dispose was not called, because Dispose suppresses finalization.
        /// </summary>
        ~Camera()
        {
            this.Dispose(false);
        }
        public unsafe IntPtr Handle
        {
            get
            {
                // This is IntPtr.Zero once the pointer is null, for example after an owning
                // wrapper has been disposed.
                IntPtr ptr = new IntPtr(this.m_native);
                return ptr;
            }
        }
        public unsafe string Name
        {
            get
            {
                if (this.m_native == null)
                {
                    return string.Empty;
                }
                // Allocates a 128-byte scratch buffer for the native name and passes the same size
                // to CGCamera_GetName as its limit. If the allocation fails, an empty string is
                // returned, the same as when there is no camera.
                sbyte* ptr = (sbyte*)Module1.LocalAlloc(128u);
                if (ptr == null)
                {
                    return string.Empty;
                }
                Module1.CGCamera_GetName(this.m_native, ptr, 128);
                // The text is copied into a managed string before LocalFree releases the buffer,
                // so the returned value does not depend on freed memory.
                string text = Module1.UnManagedString2ManagedStringA(ptr);
                Module1.LocalFree((void*)ptr);
                return text;
            }
            set
            {
                if (this.m_native == null)
                {
                    return;
                }
                // Converts value to an unmanaged string for the native call. It is freed
                // afterwards, and LocalFree is skipped when the conversion returned null.
                sbyte* ptr = Module1.ManagedString2UnmanagedStringA(value);
                Module1.CGCamera_SetName(this.m_native, ptr);
                if (ptr != null)
                {
                    Module1.LocalFree((void*)ptr);
                }
            }
        }
        public unsafe double NearClip
        {
            get
            {
                if (this.m_native == null)
                {
                    return 0.0;
                }
                return Module1.CGCamera_GetNearClip(this.m_native);
            }
            set
            {
                if (this.m_native == null)
                {
                    return;
                }
                Module1.CGCamera_SetNearClip(this.m_native, value);
            }
        }
        public unsafe double FarClip
        {
            get
            {
                if (this.m_native == null)
                {
                    return 0.0;
                }
                return Module1.CGCamera_GetFarClip(this.m_native);
            }
            set
            {
                if (this.m_native == null)
                {
                    return;
                }
                Module1.CGCamera_SetFarClip(this.m_native, value);
            }
        }
        public unsafe byte CutOutFlag
        {
            get
            {
                if (this.m_native == null)
                {
                    return 0;
                }
                // The flag crosses to native code as a signed byte. Setting 200 passes -56, and
                // the getter casts the native value back to byte.
                return (byte)Module1.CGCamera_GetCutOutFlag(this.m_native);
            }
            set
            {
                if (this.m_native == null)
                {
                    return;
                }
                Module1.CGCamera_SetCutOutFlag(this.m_native, (sbyte)value);
            }
        }
        public unsafe double Fov
        {
            get
            {
                if (this.m_native == null)
                {
                    return 0.0;
                }
                return Module1.CGCamera_GetFov(this.m_native);
            }
            set
            {
                if (this.m_native == null)
                {
                    return;
                }
                Module1.CGCamera_SetFov(this.m_native, value);
            }
        }
        public unsafe SceneDetailLevel DetailType
        {
            get
            {
                if (this.m_native == null)
                {
                    return SceneDetailLevel.SDL_POINTS;
                }
                // Values are converted by number between SceneDetailLevel and the native
                // GSceneDetailLevel, so the two enums need matching numbering.
                return (SceneDetailLevel)Module1.CGCamera_GetDetailType(this.m_native);
            }
            set
            {
                if (this.m_native == null)
                {
                    return;
                }
                Module1.CGCamera_SetDetailType(this.m_native, (GSceneDetailLevel)value);
            }
        }
        public unsafe ProjectionType ProjectionType
        {
            get
            {
                if (this.m_native == null)
                {
                    return RalteTec.Scene3D.ProjectionType.PT_ORTHOGRAPHIC;
                }
                // This is the same numeric cast as DetailType, here between ProjectionType and
                // GSProjectionType.
                return (ProjectionType)Module1.CGCamera_GetProjectionType(this.m_native);
            }
            set
            {
                if (this.m_native == null)
                {
                    return;
                }
                Module1.CGCamera_SetProjectionType(this.m_native, (GSProjectionType)value);
            }
        }
        public unsafe double TiltAngle
        {
            get
            {
                if (this.m_native == null)
                {
                    return 0.0;
                }
                // The tilt, azimuth and bank angles pass through unchanged. This code applies no
                // unit conversion or range check.
                return Module1.CGCamera_GetTiltAngle(this.m_native);
            }
            set
            {
                if (this.m_native == null)
                {
                    return;
                }
                Module1.CGCamera_SetTiltAngle(this.m_native, value);
            }
        }
        public unsafe double AzimuthAngle
        {
            get
            {
                if (this.m_native == null)
                {
                    return 0.0;
                }
                return Module1.CGCamera_GetAzimuthAngle(this.m_native);
            }
            set
            {
                if (this.m_native == null)
                {
                    return;
                }
                Module1.CGCamera_SetAzimuthAngle(this.m_native, value);
            }
        }
        public unsafe double BankAngle
        {
            get
            {
                if (this.m_native == null)
                {
                    return 0.0;
                }
                return Module1.CGCamera_GetBankAngle(this.m_native);
            }
            set
            {
                if (this.m_native == null)
                {
                    return;
                }
                Module1.CGCamera_SetBankAngle(this.m_native, value);
            }
        }
        /// <summary>
        /// Frees the native camera only when this wrapper owns it; a borrowed one is left to its owner.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            if (this.m_bfree && this.m_native != null)
            {
                Module1.delete(this.m_native);
                // Clearing the pointer after delete makes repeated release calls skip the delete.
                // Later property reads then return defaults.
                this.m_native = null;
            }
        }
        /// <summary>
        /// disposing is true from Dispose() and false from the finalizer. Both branches end in
        /// ReleaseNative, because the wrapper holds only the native pointer.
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
            // After the native object is released, this stops the finalizer from running
            // ReleaseNative a second time.
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// This is the managed half of disposal, and here it only releases the native camera.
        /// </summary>
        private void DisposeManaged()
        {
            this.ReleaseNative();
        }
    }
}
