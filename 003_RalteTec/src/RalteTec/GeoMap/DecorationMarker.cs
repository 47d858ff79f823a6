/*
 * Exposes a point-symbol decoration through its own m_nativeex pointer. Its only query, GetInfo,
 * returns null when that pointer is absent or when the native call reports zero or less.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// a class: DecorationMarker
    /// <para>制图表要素指北针、比例尺图标要素类</para>
    /// </summary>
    public partial class DecorationMarker : Decoration
    {
        #region 内部变量

        /// <summary>
        /// Typed native pointer read by GetInfo, separate from the base class's m_native.
        /// </summary>
        unsafe private CGDecorationMarker* m_nativeex; // last buffer pointer

        #endregion

        #region IDisposable 成员

        /// <summary>
        /// Runs FreeInstance and then, in a finally block, the base Dispose, with the same steps
        /// whether or not disposing is true.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                //托管代码
                try
                {
                    //清理托管资源
                    FreeInstance();
                }
                finally
                {
                    //托管代码
                    base.Dispose(disposing);
                }
            }
            else
            {
                //清理非托管资源
                try
                {
                    //清理非托管资源
                    FreeInstance();
                }
                finally
                {
                    //非托管代码
                    base.Dispose(disposing);
                }
            }
        }

        #endregion


        /// <summary>
        /// 获取符号化信息
        /// </summary> 
        /// <returns>返回符号化信息</returns>
        public unsafe RalteTec.GeoObjects.Info.PntInfo GetInfo()
        {
            RalteTec.GeoObjects.Info.PntInfo _info = null;
            if (m_nativeex == null)
                return null;
            _info = new RalteTec.GeoObjects.Info.PntInfo();
            PNTSYMBOL_INFOstruct* pInfo;
            // The IntPtr handle is turned into a pointer by an explicit cast, which has the same
            // effect as ToPointer, and the native call fills the PntInfo buffer in place.
            pInfo = (PNTSYMBOL_INFOstruct*)_info.Handle;

            if ((int)Module1.ECntDecorationMarkerGetInfo(m_nativeex, pInfo) <= 0)
                return null;
            return _info;
        }
    }
}
