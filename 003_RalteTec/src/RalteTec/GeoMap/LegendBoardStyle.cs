using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 图副图例风格
    /// </summary>
    public partial class LegendBoardStyle : Style
    {
        /// <summary>
        /// Typed pointer to the native map board style.
        /// </summary>
        private unsafe CGLegendBoardStyle* m_nativeex;

        private void ReleaseResources()
        {
            free();
        }
        /// <summary>
        /// Local cleanup runs first, and the finally block makes sure the base class disposal still
        /// runs on both paths.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    free();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
}
