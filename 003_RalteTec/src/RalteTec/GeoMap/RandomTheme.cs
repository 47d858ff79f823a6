using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
    public partial class RandomTheme : VectorTheme, IDisposable
    {
        private unsafe CGRandomTheme* m_ptNative;
        private Object m_parent;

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
