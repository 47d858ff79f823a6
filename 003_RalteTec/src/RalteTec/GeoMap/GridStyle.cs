/*
 * Wraps a native grid-reference style as a Style subclass. Besides the typed m_nativeex pointer,
 * it adds only disposal.
 */
using System.Runtime.InteropServices;
namespace RalteTec.GeoMap
{
    /// <summary>
    /// 格网参考风格.
    /// <para>目的主要是提供设置格网参考风格功能,以及获取格网参考风格对象的属性信息.。
    /// </para> 
    /// <remarks> .
    /// 格网参考风格.。
    /// </remarks>
    /// </summary>
    public partial class GridStyle : Style
    {
        private unsafe CGGridStyle* m_nativeex;

        private void ReleaseResources()
        {
            free();
        }
        /// <summary>
        /// Both paths clear the inherited handle through free() and run the base Dispose in
        /// finally, so the base cleanup still happens if releasing throws.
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
