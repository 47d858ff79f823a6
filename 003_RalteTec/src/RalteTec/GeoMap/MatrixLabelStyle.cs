using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
    /// <summary> 
    /// 复杂标注风格
    /// <para>目的是获得复杂标注图例基本设置信息和附加设置信息.。
    /// </para> .
    /// <para>应用方法及用途:获取复杂标注图例的信息；控制复杂标注风格对象用于创建复杂标注图例.。
    /// </para> 
    /// </summary>

    public partial class MatrixLabelStyle : Style
    {
        /// <summary>
        /// Typed pointer to the native complex label style.
        /// </summary>
        private unsafe CGMatrixLabelStyle* m_nativeex;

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
