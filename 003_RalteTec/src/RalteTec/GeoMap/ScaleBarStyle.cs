using System.Runtime.InteropServices;
namespace RalteTec.GeoMap
{
    /// <summary>
    /// 比例尺风格.
    /// <para>目的是设置比例尺风格情况.。
    /// </para> 
    /// </summary>
    public partial class ScaleBarStyle : Style
    {
        /// <summary>
        /// Typed pointer to the native scale bar style.
        /// </summary>
        private unsafe CGScaleBarStyle* m_nativeex;

        private void ReleaseResources()
        {
            free();
        }

        /// <summary>
        /// 由XML中创建风格对象. The text crosses as a temporary ANSI copy, freed after the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool FromXML(string strXML) => GeoMapGlue.StyleFromXML(m_native, strXML);

        /// <summary>
        /// 获取对象的XML格式. Empty when there is no native style or nothing comes back.
        /// </summary>
        public override unsafe string ToXML() => GeoMapGlue.StyleToXML(m_native);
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
