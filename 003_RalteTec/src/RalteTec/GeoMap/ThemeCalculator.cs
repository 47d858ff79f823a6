/*
 * Wraps a NativeThemeCalculator. When disposed, it runs the empty ReleaseManagedState hook, then
 * disposes the holder, which deletes any native calculator it still holds.
 */
using System;
using System.Runtime.InteropServices;

// "计算器"类
namespace RalteTec.GeoMap
{
    // 公开该类
    public class ThemeCalculator : IDisposable
    {
        private readonly NativeThemeCalculator m_native;

        #region Common-Part
        public void ReleaseManagedState()
        {
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // The finally block disposes m_native even if ReleaseManagedState throws.
                try
                {
                    ReleaseManagedState();
                }
                finally
                {
                    m_native.Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
