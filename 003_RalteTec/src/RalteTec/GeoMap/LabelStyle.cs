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

        /// <summary>
        /// 构建函数：包装已有的非托管风格对象（不拥有该指针）
        /// </summary>
        /// <param name="handle">风格对象指针</param>
        public unsafe LabelStyle(System.IntPtr handle)
            : base(handle)
        {
            m_nativeex = (CGLabelStyle*)handle.ToPointer();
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
