/*
 * Holds a native tagViewLineParamStrcT record, allocated with Module1.@new and set up by
 * Module1.ResetViewLineParam, and exposes only its address through Handle for native calls. With
 * no IntPtr constructor, each instance owns its record, and Dispose frees it through
 * ViewLineParamPtr.
 */
namespace RalteTec.RasCommonObj
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    public class ViewLineParam_Stru : IDisposable
    {
        /// <summary>
        /// Stays an owner: SetFreeFlag is not called on it here.
        /// </summary>
        private readonly ViewLineParamPtr m_native;

        /// <summary>
        /// A record of its own, set to the native defaults, freed on Dispose.
        /// </summary>
        public unsafe ViewLineParam_Stru()
        {
            m_native = new ViewLineParamPtr();
            m_native.Attach(Module1.ResetViewLineParam((tagViewLineParamStrcT*)Module1.@new((uint)sizeof(tagViewLineParamStrcT))));
        }

        public IntPtr Handle
        {
            get
            {
                IntPtr ptr;
                unsafe
                {
                    // IntPtr.Zero after Dispose, since FreeNative nulls the pointer.
                    IntPtr ptr1 = new IntPtr((void*)(tagViewLineParamStrcT*)this.m_native);
                    ptr = ptr1;
                }
                return ptr;
            }
        }

        public void ReleaseViewLineParamManaged()
        {
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // The finally frees the record even if ReleaseViewLineParamManaged throws.
                try
                {
                    this.ReleaseViewLineParamManaged();
                }
                finally
                {
                    ((IDisposable)this.m_native).Dispose();
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
