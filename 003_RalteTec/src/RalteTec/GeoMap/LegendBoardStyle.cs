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

        /// <summary>
        /// 构建函数：包装已有的非托管风格对象（不拥有该指针）
        /// </summary>
        /// <param name="handle">风格对象指针</param>
        public unsafe LegendBoardStyle(System.IntPtr handle)
            : base(handle)
        {
            m_nativeex = (CGLegendBoardStyle*)handle.ToPointer();
        }

        /// <summary>
        /// 由XML中创建风格对象. False when there is no native style or no XML.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool FromXML(string strXML) => GeoMapGlue.StyleFromXML(m_native, strXML);

        /// <summary>
        /// 获取对象的XML格式. Empty when there is no native style or nothing comes back.
        /// </summary>
        public override unsafe string ToXML() => GeoMapGlue.StyleToXML(m_native);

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
