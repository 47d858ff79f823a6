/*
 * Wraps a native text decoration through the m_nativeex pointer, letting callers set and read its
 * text, read its style, line spacing, alignment and row count, and fetch single rows. Every member
 * checks that pointer first; if it is null, text getters return String.Empty, GetInfo returns
 * null, numeric getters return 0 and setters do nothing. Strings go to native code as buffers made
 * by ManagedString2UnmanagedStringA and come back through UnManagedString2ManagedStringA.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// a class: DecorationText
    /// <para>制图表要素文本要素类</para>
    /// </summary>
    public partial class DecorationText : Decoration
    {
        #region 内部变量

        /// <summary>
        /// Private to this class, so DecorationTitle declares its own field of the same name rather
        /// than reusing this one.
        /// </summary>
        unsafe private CGDecorationText* m_nativeex; // last buffer pointer

        #endregion

        #region IDisposable 成员

        /// <summary>
        /// Runs FreeInstance and then the base Dispose in a finally block; the disposing flag does
        /// not change the steps.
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
        /// 设置文本内容（1.内含文本错误处理功能； 2.文本首字符为%时，文本注记为图廓注记形式）
        /// </summary>
        /// <param name="text">文本内容</param>
        /// <returns>是否设置成功</returns>
        public unsafe Boolean SetText(String text)
        {
            if (m_nativeex == null)
                return false;

            // The converted buffer is needed only for the native call below.
            SByte* ptext = Module1.ManagedString2UnmanagedStringA(text);

            Int32 Ret = Module1.ECntDecorationTextSetText(m_nativeex, ptext);

            // 释放前置动作取得数据
            if (ptext != null)
            {
                // Handed to EFree after the call, whatever Ret is; the local is then set to null
                // so it cannot be used again.
                Module1.EFree((void*)ptext);
                ptext = null;
            }

            return Ret > 0 ? true : false;
        }
        /// <summary>
        /// 获取文本内容
        /// </summary>
        /// <returns>返回文本内容</returns>
        public unsafe String GetText()
        {
            // Unlike GetInfo, a missing native text gives String.Empty rather than null.
            if (m_nativeex == null)
                return String.Empty;

            // The pointer from the native getter goes straight into the conversion and is not
            // released here.
            return Module1.UnManagedString2ManagedStringA(Module1.ECntDecorationTextGetText(m_nativeex));
        }
        /// <summary>
        /// 获取文本的样式信息
        /// </summary>
        /// <returns>返回文本的样式信息</returns>
        public unsafe RalteTec.GeoObjects.Info.TextAnnInfo GetInfo()
        {
            RalteTec.GeoObjects.Info.TextAnnInfo _info = null;
            if (m_nativeex == null)
                return null;
            _info = new RalteTec.GeoObjects.Info.TextAnnInfo();
            ANN_STR_INFO* pInfo;
            // The native call writes the style into the TextAnnInfo buffer; zero or less turns the
            // result into null.
            pInfo = (ANN_STR_INFO*)_info.Handle.ToPointer();

            if ((int)Module1.ECntDecorationTextGetInfo(m_nativeex, pInfo) <= 0)
                return null;
            return _info;
        }
        /// <summary>
        /// 获取或设置文本的行距
        /// </summary>
        public unsafe Single Space 
        {
            get
            {
                // Reads with the one-argument overload; the same function with a value argument
                // stores the spacing.
                if(m_nativeex!=null)
                    return (Module1.ECntDecorationTextGetAndSetSpace(m_nativeex));
                else 
                    return 0.0f;
            }
            set
            {

                if(m_nativeex!=null)
                    Module1.ECntDecorationTextGetAndSetSpace(m_nativeex,value);
            }

        }
        /// <summary>
        /// 获取或设置文本排列方式
        /// <para> 0:左对齐  1:居中  2:右对齐</para>
        /// </summary>
        public unsafe Byte Align
        {
            get
            {
                // The getter casts the native value to Byte and the setter casts to sbyte, so the
                // documented codes 0, 1 and 2 come back unchanged.
                if(m_nativeex!=null)
                    return (Byte)(Module1.ECntDecorationTextGetAndSetAlign(m_nativeex));
                else 
                    return 0;
            }
            set
            {
                if(m_nativeex!=null)
                    Module1.ECntDecorationTextGetAndSetAlign(m_nativeex,(sbyte)value);
            }

        }
        /// <summary>
        /// 获取文本行数
        /// </summary>
        public unsafe Int32 RowNum 
        {
            get
            {
                // Read-only here: only the one-argument overload of the GetAndSet function is
                // called.
                if(m_nativeex!=null)
                    return Module1.ECntDecorationTextGetAndSetRowNum(m_nativeex);
                return 0;
            }

        }
        /// <summary>
        /// 获取指定行的文本
        /// </summary>
        /// <param name="index">行编号(0-文本行数-1)</param>
        /// <returns>返回文本项</returns>
        public unsafe String GetRowText(Int32 index)
        {
            if (m_nativeex == null)
                return String.Empty;

            // The index is passed unchecked; rows run from 0 to RowNum minus 1.
            SByte* pRet = Module1.ECntDecorationTextGetRowText(m_nativeex,index);
            return Module1.UnManagedString2ManagedStringA(pRet); ;
        }
    }
}
