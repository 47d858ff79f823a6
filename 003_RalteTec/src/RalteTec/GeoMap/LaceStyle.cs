using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 
    /// <para>目的：对矩阵图例风格进行设置,获取风格的设置信息。
    /// </para>
    /// 矩阵图例风格
    /// </summary>
    /// <remarks>矩阵图例风格</remarks>
    public partial class LaceStyle : Style
    {
        /// <summary>
        /// Typed pointer to the native lace style. Each member checks it for zero before calling
        /// native code.
        /// </summary>
        private unsafe CGLaceStyle* m_nativeex;

        /// <summary>
        /// 构建函数：包装已有的非托管风格对象（不拥有该指针）
        /// </summary>
        /// <param name="handle">风格对象指针</param>
        public unsafe LaceStyle(IntPtr handle)
            : base(handle)
        {
            m_nativeex = (CGLaceStyle*)handle.ToPointer();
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
        /// 获取矩阵图例风格设置信息
        /// <para>目的：对矩阵图例风格进行设置,获取风格的设置信息。
        /// </para>
        /// </summary>
        /// <returns>矩阵图例的属性信息</returns>
        public unsafe LaceInfo GetLaceInfo()
        {
            LaceInfo pLaceInfo = null;
            if (IntPtr.Zero == (IntPtr)m_nativeex)
            {
                return null;
            }

            pLaceInfo = new LaceInfo();
            // The native call writes straight into the memory behind the new LaceInfo's handle.
            CGLaceInfo* pInfo = (CGLaceInfo*)pLaceInfo.Handle.ToPointer();

            Module1.CGLaceStyle_GetLaceInfo(m_nativeex, pInfo);
            return pLaceInfo;
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">释放类型</param>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // Local cleanup runs first; the finally block makes sure the base class still
                    // clears its pointer.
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
