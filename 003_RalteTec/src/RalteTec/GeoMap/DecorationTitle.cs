/*
 * Extends the text decoration with line-break rules kept by native code, reached through its own
 * CGDecorationTitle pointer. Inherited text members use DecorationText's pointer, while the rule
 * methods here use only this class's m_nativeex. Each rule method returns 0 or false when that
 * pointer is null.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// a class: DecorationTitle
    /// <para>制图表要素图名图号要素类</para>
    /// </summary>
    public partial class DecorationTitle : DecorationText
    {
        #region 内部变量
        /// <summary>
        /// Separate from the base class's private field of the same name; only the rule methods
        /// read it.
        /// </summary>
        unsafe private CGDecorationTitle* m_nativeex; // last buffer pointer
        #endregion

        #region IDisposable 成员
        /// <summary>
        /// Same order as the base classes: FreeInstance first, then the base Dispose in a finally
        /// block, which continues up through DecorationText.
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
        /// 添加换排规则
        /// </summary>
        /// <param name="num">每行间应换行数，0：无效，>0：取值有效</param>
        /// <param name="value">规则值；当换行规则类型=0或=1或=2，规则值意义为每行字数；当换行规则类型=4,规则值意义为每行字符宽度(毫米)；当换行规则类型=8,规则值意义为规则行的序号(本次为抽出)</param>
        /// <param name="type">换行规则类型；0：固定字数；1：平均字数；2：最大字数；4：最大宽度；</param>
        /// <returns>返回已经设置的换行规则总数</returns>
        public unsafe Int32 AddRule(Int32 num, Single value, Byte type)
        {
            if (m_nativeex == null)
                return 0;

            // The native count is returned as is, and 0 also comes back when no native title
            // exists. The type byte is cast to SByte, so the documented codes 0, 1, 2 and 4 pass
            // unchanged.
            return Module1.ECntDecorationTitleAddRule(m_nativeex,num,value,(SByte)type);
        }

        /// <summary>
        /// 修改换排规则
        /// </summary>
        /// <param name="num">每行间应换行数，0：无效，>0：取值有效</param>
        /// <param name="value">规则值；当换行规则类型=0或=1或=2，规则值意义为每行字数；当换行规则类型=4,规则值意义为每行字符宽度(毫米)；</param>
        /// <param name="type">换行规则类型；0：固定字数；1：平均字数；2：最大字数；4：最大宽度；</param>
        /// <returns>是否修改成功</returns>
        public unsafe Boolean SetRule(Int32 num, Single value, Byte type)
        {
            if (m_nativeex == null)
                return false;

            // Takes the same arguments as AddRule, but here only a positive native result counts
            // as success.
            return Module1.ECntDecorationTitleSetRule(m_nativeex, num, value, (SByte)type) > 0 ? true : false;
        }

        /// <summary>
        /// 删除换排规则
        /// </summary>
        /// <param name="num">标注文本要素的编号</param>
        /// <returns>是否删除成功</returns>
        public unsafe Boolean RemoveRule(Int32 num)
        {
            if (m_nativeex == null)
                return false;

            // num is forwarded unchecked to pick the rule to remove; a positive result means
            // success.
            return Module1.ECntDecorationTitleRemoveRule(m_nativeex, num) > 0 ? true : false;
        }

        /// <summary>
        /// 删除制图表标注文本要素中所有换行
        /// </summary>
        public unsafe Boolean ClearRule()
        {
            if (m_nativeex == null)
                return false;

            // One native call clears every rule, and a positive result means success.
            return Module1.ECntDecorationTitleClearRule(m_nativeex) > 0 ? true : false;
        }
    }
}
