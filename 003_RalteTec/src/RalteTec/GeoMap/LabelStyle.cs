using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
    /// <summary> 
    /// 标注风格
    /// <para>目的是获得标注图例基本设置信息和附加设置信息.。
    /// </para> .
    /// <para>应用方法及用途:获取标注图例的信息；控制标注风格对象用于创建标注图例.。
    /// </para> 
    /// </summary>
    public partial class LabelStyle : Style
    {
        /// <summary>
        /// Typed pointer to the native label style.
        /// </summary>
        private unsafe CGLabelStyle* m_nativeex;

        private void ReleaseResources()
        {
            free();
        }
        /// <summary>
        /// Local cleanup runs first, then the base class disposal, which the finally block
        /// guarantees on both the Dispose and finalizer paths.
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
                    // On the finalizer path only pointers are cleared; no managed objects are
                    // touched.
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
