/*
 * Wraps a native light and forwards its name, type, attenuation terms and angle values to Module1
 * calls on the stored pointer. Each property checks the pointer first. With no light, a getter
 * returns an empty string, LT_DIRECTIONAL or 0, and a setter does nothing. The name getter copies
 * the native name through a 128-byte buffer that it allocates and frees within the call. Dispose
 * and the finalizer share ReleaseNative, which deletes the native light only when m_bfree is set.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.Scene3D
{
    public partial class Light : IDisposable
    {
        /// <summary>
        /// The native light all properties act on. When it is null, every property returns its
        /// default.
        /// </summary>
        private unsafe CGLight* m_native = null;
        /// <summary>
        /// Ownership flag that ReleaseNative checks before deleting. The handle constructor sets it
        /// to false.
        /// </summary>
        private bool m_bfree = false;
        /// <summary>
        /// Borrows the light behind handle without taking ownership.
        /// </summary>
        public unsafe Light(IntPtr handle)
        {
            this.m_bfree = false;
            this.m_native = (CGLight*)handle.ToPointer();
        }

        /// <summary>
        /// Runs only when Dispose was not called, because Dispose suppresses finalization.
        /// </summary>
        ~Light()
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
        public unsafe string Name
        {
            get
            {
                if (this.m_native == null)
                {
                    return string.Empty;
                }
                // Allocates a 128-byte buffer and passes the same size to CGLight_GetName as the
                // limit. A failed allocation returns an empty string.
                sbyte* ptr = (sbyte*)Module1.LocalAlloc(128u);
                if (ptr == null)
                {
                    return string.Empty;
                }
                Module1.CGLight_GetName(this.m_native, ptr, 128);
                // The name is copied into a managed string before the buffer is freed, so the
                // result does not depend on released memory.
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
                // The converted string is freed with LocalFree after CGLight_SetName, and only
                // when the conversion produced one.
                sbyte* ptr = Module1.ManagedString2UnmanagedStringA(value);
                Module1.CGLight_SetName(this.m_native, ptr);
                if (ptr != null)
                {
                    Module1.LocalFree((void*)ptr);
                }
            }
        }
        public unsafe LightType Type
        {
            get
            {
                if (this.m_native == null)
                {
                    return LightType.LT_DIRECTIONAL;
                }
                // The native type is converted to LightType by numeric value. The setter casts
                // back to GSLightTypes the same way, so the two enums need matching numbering.
                return (LightType)Module1.CGLight_GetLightType(this.m_native);
            }
            set
            {
                if (this.m_native == null)
                {
                    return;
                }
                Module1.CGLight_SetLightType(this.m_native, (GSLightTypes)value);
            }
        }
        public unsafe double AttenuationRange
        {
            get
            {
                if (this.m_native == null)
                {
                    return 0.0;
                }
                // The range and the constant, linear and quadric attenuation terms are plain
                // doubles passed straight through. This code performs no validation or combination
                // of them.
                return Module1.CGLight_GetAttenuationRange(this.m_native);
            }
            set
            {
                if (this.m_native == null)
                {
                    return;
                }
                Module1.CGLight_SetAttenuationRange(this.m_native, value);
            }
        }
        public unsafe double AttenuationConstant
        {
            get
            {
                if (this.m_native == null)
                {
                    return 0.0;
                }
                return Module1.CGLight_GetAttenuationConstant(this.m_native);
            }
            set
            {
                if (this.m_native == null)
                {
                    return;
                }
                Module1.CGLight_SetAttenuationConstant(this.m_native, value);
            }
        }
        public unsafe double AttenuationLinear
        {
            get
            {
                if (this.m_native == null)
                {
                    return 0.0;
                }
                return Module1.CGLight_GetAttenuationLinear(this.m_native);
            }
            set
            {
                if (this.m_native == null)
                {
                    return;
                }
                Module1.CGLight_SetAttenuationLinear(this.m_native, value);
            }
        }
        public unsafe double AttenuationQuadric
        {
            get
            {
                if (this.m_native == null)
                {
                    return 0.0;
                }
                return Module1.CGLight_GetAttenuationQuadric(this.m_native);
            }
            set
            {
                if (this.m_native == null)
                {
                    return;
                }
                Module1.CGLight_SetAttenuationQuadric(this.m_native, value);
            }
        }
        public unsafe double OuterAngle
        {
            get
            {
                if (this.m_native == null)
                {
                    return 0.0;
                }
                // OuterAngle, Falloff and InnerAngle are forwarded unchanged. This code applies no
                // unit conversion and does not check that the inner angle is within the outer
                // angle.
                return Module1.CGLight_GetOuterAngle(this.m_native);
            }
            set
            {
                if (this.m_native == null)
                {
                    return;
                }
                Module1.CGLight_SetOuterAngle(this.m_native, value);
            }
        }
        public unsafe double Falloff
        {
            get
            {
                if (this.m_native == null)
                {
                    return 0.0;
                }
                return Module1.CGLight_GetFalloff(this.m_native);
            }
            set
            {
                if (this.m_native == null)
                {
                    return;
                }
                Module1.CGLight_SetFalloff(this.m_native, value);
            }
        }
        public unsafe double InnerAngle
        {
            get
            {
                if (this.m_native == null)
                {
                    return 0.0;
                }
                return Module1.CGLight_GetInnerAngle(this.m_native);
            }
            set
            {
                if (this.m_native == null)
                {
                    return;
                }
                Module1.CGLight_SetInnerAngle(this.m_native, value);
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
                // Nulling the pointer after delete makes repeated release calls do nothing and
                // turns later reads into defaults.
                this.m_native = null;
            }
        }
        /// <summary>
        /// disposing is true from Dispose() and false from the finalizer. Both branches reach the
        /// same ReleaseNative call.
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
            // Once the native light is released, this stops the finalizer from releasing it again.
            GC.SuppressFinalize(this);
        }
        private void DisposeManaged()
        {
            this.ReleaseNative();
        }
    }
}
