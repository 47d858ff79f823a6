/*
 * Wraps a native 3D label for GeoMap.ILabel and forwards visibility, name, priority, LOD range,
 * user data, offset, label expression and numeric precision to Module1 calls. A wrapper either
 * creates its own native label (parameterless constructor, owning) or borrows one through a handle
 * (non-owning). SetFreeFlag can switch ownership later. Every member except Handle checks the
 * pointer first and returns false, 0 or an empty string when it is null. Native int results
 * greater than zero are reported as success. Dispose and the finalizer delete the native label
 * only when m_bfree is true.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.Scene3D
{
    public partial class Label3D : GeoMap.ILabel, IDisposable
    {
        /// <summary>
        /// The native label all members act on. It is null when the handle was IntPtr.Zero or after
        /// an owning wrapper was released.
        /// </summary>
        private unsafe CG3DLabel* m_native = null;

        /// <summary>
        /// Borrows the label behind handle, clearing the m_bfree default so this wrapper never
        /// deletes it unless SetFreeFlag(true) is called.
        /// </summary>
        public unsafe Label3D(IntPtr handle)
        {
            this.m_bfree = false;
            this.m_native = (CG3DLabel*)handle.ToPointer();
        }

        /// <summary>
        /// This defaults to true through the field initializer, so the parameterless constructor
        /// owns the label it allocates.
        /// </summary>
        private bool m_bfree = true;
        public unsafe Label3D()
        {
            // Allocates a new native label that this wrapper deletes on Dispose or finalization.
            this.m_native = Module1.CG3DLabel_Malloc();
        }

        /// <summary>
        /// Wraps a native label owned elsewhere, as the handle constructor does.
        /// </summary>
        internal unsafe Label3D(CG3DLabel* native)
            : this(new IntPtr(native))
        {
        }

        ~Label3D()
        {
            this.Dispose(false);
        }

        public virtual unsafe IntPtr Handle
        {
            get
            {
                IntPtr ptr = new IntPtr(this.m_native);
                return ptr;
            }
        }

        public unsafe void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool autoFree)
        {
            // Ownership only changes while a native label is present, so a call with no label is
            // ignored.
            if (this.m_native > null)
            {
                this.m_bfree = autoFree;
            }
        }

        /// <summary>
        /// The label type the native label reports; Unknown when there is no native label.
        /// </summary>
        public unsafe GeoMap.LabelType Type
        {
            get
            {
                if (this.m_native == null)
                {
                    return GeoMap.LabelType.Unknown;
                }
                // The native label type is converted to GeoMap.LabelType by numeric value.
                return (GeoMap.LabelType)Module1.CG3DLabel_GetLabelType(this.m_native);
            }
        }

        public unsafe bool Visible
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (this.m_native == null)
                {
                    return false;
                }
                // Any nonzero native value counts as visible.
                return Module1.CG3DLabel_GetVisible(this.m_native) != 0;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (this.m_native == null)
                {
                    return;
                }
                // The bool is sent to native code as 1 or 0.
                Module1.CG3DLabel_SetVisible(this.m_native, value ? 1 : 0);
            }
        }

        /// <summary>
        /// Returns an empty string when there is no native label.
        /// </summary>
        public unsafe string Name
        {
            get
            {
                if (this.m_native == null)
                {
                    return string.Empty;
                }
                // The native name pointer is converted directly to a managed string, with no
                // buffer allocated here.
                return Module1.UnManagedString2ManagedStringA(Module1.CG3DLabel_GetName(this.m_native));
            }
            set
            {
                if (this.m_native == null)
                {
                    return;
                }
                // The converted string is released with Module1.free after CG3DLabel_SetName, and
                // only when the conversion returned one.
                sbyte* ptr = Module1.ManagedString2UnmanagedStringA(value);
                Module1.CG3DLabel_SetName(this.m_native, ptr);
                if (ptr != null)
                {
                    Module1.free(ptr);
                }
            }
        }

        public unsafe int Priority
        {
            get
            {
                if (this.m_native == null)
                {
                    return 0;
                }
                return Module1.CG3DLabel_GetPriority(this.m_native);
            }
            set
            {
                if (this.m_native == null)
                {
                    return;
                }
                Module1.CG3DLabel_SetPriority(this.m_native, value);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool SetLODLevel(int beginLevel, int endLevel)
        {
            if (this.m_native == null)
            {
                return false;
            }
            // SetLODLevel, SetData, SetOffset and SetNumericPrecision report true only when the
            // native call returns a value greater than zero. Zero or a negative value gives false.
            return Module1.CG3DLabel_SetLODLevel(this.m_native, beginLevel, endLevel) > 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetData(int userData)
        {
            if (this.m_native == null)
            {
                return false;
            }
            // Stores an integer user value on the native label. GetData returns it, or 0 when
            // there is no label.
            return Module1.CG3DLabel_SetData(this.m_native, userData) > 0;
        }

        public unsafe int GetData()
        {
            if (this.m_native == null)
            {
                return 0;
            }

            return Module1.CG3DLabel_GetData(this.m_native);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetOffset(double xOffset, double yOffset, double zOffset)
        {
            if (this.m_native == null)
            {
                return false;
            }
            return Module1.CG3DLabel_SetOffset(this.m_native, xOffset, yOffset, zOffset) > 0;
        }

        public unsafe int SetLabelExpression(string strExpression)
        {
            if (this.m_native == null)
            {
                return 0;
            }
            // If the expression cannot be converted to an unmanaged string, the method returns 0
            // without calling native code.
            sbyte* ptr = Module1.ManagedString2UnmanagedStringA(strExpression);
            if (ptr == null)
            {
                return 0;
            }
            // The native result is returned as is. The converted string is released with LocalFree
            // after the call.
            int result = Module1.CG3DLabel_SetLabelExpression(this.m_native, ptr);
            Module1.LocalFree((void*)ptr);
            return result;
        }

        public unsafe string GetLabelExpression()
        {
            string result;
            if (this.m_native == null)
            {
                result = string.Empty;
            }
            else
            {
                // The expression pointer comes from the native label and is converted to a managed
                // string.
                sbyte* ptr = Module1.CG3DLabel_GetLabelExpression(this.m_native);
                result = Module1.UnManagedString2ManagedStringA(ptr);
            }
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetNumericPrecision(int precision)
        {
            if (this.m_native == null)
            {
                return false;
            }
            return Module1.CG3DLabel_SetNumericPrecision(this.m_native, precision) > 0;
        }

        public unsafe int GetNumericPrecision()
        {
            if (this.m_native == null)
            {
                return 0;
            }
            return Module1.CG3DLabel_GetNumericPrecision(this.m_native);
        }
        /// <summary>
        /// Frees the native label only when this wrapper owns it; a borrowed one is left to its owner.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            if (this.m_bfree && this.m_native != null)
            {
                Module1.delete(this.m_native);
                // Clearing the pointer turns later member calls into their null-label defaults and
                // prevents a second delete.
                this.m_native = null;
            }
        }
        /// <summary>
        /// Both the Dispose() path and the finalizer path end in ReleaseNative.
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
