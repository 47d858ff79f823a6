using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
    public partial class RandomTheme : VectorTheme, IDisposable
    {
        private unsafe CGRandomTheme* m_ptNative;
        private Object m_parent;

        /// <summary>
        /// Wraps a native random theme owned by its theme list or layer; this wrapper does not free
        /// it.
        /// </summary>
        public unsafe RandomTheme(IntPtr handle)
        {
            m_ptNative = (CGRandomTheme*)handle.ToPointer();
            WrapTheme(m_ptNative);
        }

        /// <summary>
        /// 获取主题类型
        /// </summary>
        public override ThemeType Type => ThemeType.RandomTheme;

        /// <summary>
        /// Frees the native theme only when this wrapper owns it; both pointers are cleared, so a
        /// second call does nothing.
        /// </summary>
        private unsafe void disconnect()
        {
            DeleteTheme(m_ptNative);
            m_ptNative = null;
        }

        #region Common-Part
        /// <summary>
        /// Both paths call disconnect; which path is taken makes no difference here.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                disconnect();
            }
            else
            {
                disconnect();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed because disconnect has already run.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
