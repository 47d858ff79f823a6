using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 指北针风格
    /// </summary>
    /// <para>目的是获取指北针行编辑的属性接口。
    /// </para> 
    /// <remarks>指北针是指北针行编辑的属性接口</remarks>
    public partial class NorthArrowStyle : Style
    {
        /// <summary>
        /// Typed pointer to the native north arrow style.
        /// </summary>
        private unsafe CGNorthArrowStyle* m_nativeex;

        /// <summary>
        /// 构建函数：包装已有的非托管风格对象（不拥有该指针）
        /// </summary>
        /// <param name="handle">风格对象指针</param>
        public unsafe NorthArrowStyle(IntPtr handle)
            : base(handle)
        {
            m_nativeex = (CGNorthArrowStyle*)handle.ToPointer();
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
        /// 设置指北针信息
        /// <para>目的是对指北针的符号、颜色和角度进行设置。
        /// </para>
        /// </summary>
        /// <param name="symbol">符号</param>
        /// <param name="color">颜色</param>
        /// <param name="angle">角度</param>
        /// <return>设置指北时信息成功失败表识</return>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetInfo(Symbol symbol, Int32 color, float angle)
        {
            int nRet = 0;
            GSymbol* pSymbol;

            if ((IntPtr.Zero == (IntPtr)m_nativeex) || (null == symbol))
            {
                return false;
            }

            // The symbol is passed to the native setter by its handle pointer.
            pSymbol = symbol == null ? null : (GSymbol*)symbol.Handle.ToPointer();
            // A positive native result means the symbol, colour and angle were all applied.
            nRet = Module1.CGNorthArrowStyle_SetInfo(m_nativeex, pSymbol, color, angle);

            if (nRet > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Local cleanup runs first, then the base class disposal, which the finally block
        /// guarantees.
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
