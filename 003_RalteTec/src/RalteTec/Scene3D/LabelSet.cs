/*
 * Wraps a native label set and exposes iteration over it. MoveFirst and MoveNext move the native
 * cursor, Get wraps the label it returns, New wraps a label created through CGLabelSet_New, and
 * RemoveAll clears the set and passes its native result through as an int. Each Label returned is
 * built through the handle constructor, so it does not own its native label. With no native set,
 * the methods return null, false or 0.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.Scene3D
{
    public partial class LabelSet : IDisposable
    {
        private unsafe CGLabelSet* m_native = null;
        private bool m_bfree = false;
        /// <summary>
        /// Borrows the set behind handle. LocalSDDriver.GetLabels builds wrappers this way.
        /// </summary>
        public unsafe LabelSet(IntPtr handle)
        {
            this.m_bfree = false;
            this.m_native = (CGLabelSet*)handle.ToPointer();
        }
        ~LabelSet()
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

        public unsafe Label New()
        {
            if (this.m_native == null)
            {
                return null;
            }
            // The returned pointer is wrapped without a null check. If it is null, the Label's
            // getters return their defaults.
            CGLabel* label = Module1.CGLabelSet_New(this.m_native);
            IntPtr ptr = new IntPtr(label);
            return new Label(ptr);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool MoveFirst()
        {
            if (this.m_native == null)
            {
                return false;
            }
            uint num = Module1.CGLabelSet_MoveFirst(this.m_native);
            int num2;
            // The native result counts as a failure only when it equals one of these two values.
            // Every other value, including 0, counts as success.
            if (num != uint.MaxValue && num != 4294967196u)
            {
                num2 = 1;
            }
            else
            {
                num2 = 0;
            }
            return num2 > 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool MoveNext()
        {
            if (this.m_native == null)
            {
                return false;
            }
            // Same success rule as MoveFirst: only the two listed values end iteration.
            uint num = Module1.CGLabelSet_MoveNext(this.m_native);
            int num2;
            if (num != uint.MaxValue && num != 4294967196u)
            {
                num2 = 1;
            }
            else
            {
                num2 = 0;
            }
            return num2 > 0;
        }

        public unsafe Label Get()
        {
            if (this.m_native == null)
            {
                return null;
            }
            // Each call allocates a new Label wrapper, so two calls give distinct wrapper objects
            // even when they wrap the same native label.
            CGLabel* value = Module1.CGLabelSet_Get(this.m_native);
            IntPtr ptr = new IntPtr((void*)value);
            return new Label(ptr);
        }

        public unsafe int RemoveAll()
        {
            if (this.m_native == null)
            {
                return 0;
            }
            // The native unsigned result is cast to int, so values above int.MaxValue come back
            // negative.
            return (int)Module1.CGLabelSet_RemoveAll(this.m_native);
        }
        /// <summary>
        /// Frees the native label set only when this wrapper owns it; a borrowed one is left to its owner.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            if (this.m_bfree && this.m_native != null)
            {
                Module1.delete(this.m_native);
                // Nulling the pointer makes later calls return null, false or 0 and stops a second
                // delete.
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
