/*
 * Wraps a native colour-strip legend style held in m_nativeex and edits its ordered list of colour
 * numbers. It can append, insert, delete, read and replace colours by position, clear the list,
 * count it, read all colours at once, and get or set a display mode. Positions follow the native
 * convention that 0 is the first colour and -1 the last. When the native pointer is null, each
 * method returns a neutral value (false, 0 or null) or does nothing. A native int result counts as
 * success only when it is greater than zero.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
    /// <summary> 
    /// 带状色标风格.。
    /// <para>目的是快速添加颜色至颜色带图例；删除、修改颜色带图例中的颜色；
    /// 迅速的从一个颜色带图例中获取、添加或者修改颜色号；
    /// 设置和获取颜色带图例的显示模式.。
    /// </para> .
    /// <para>应用方法及用途:为颜色带图例中添加颜色或者读取颜色带图例中的颜色.。
    /// </para> 
    /// </summary> 
    public partial class ColorStripStyle : Style
    {
        private unsafe CGColorStripStyle* m_nativeex;

        private void ReleaseResources()
        {
            free();
        }

        /// <summary>
        /// 添加颜色.
        /// <para>添加颜色至颜色带图例.。
        /// </para> 
        /// </summary>
        /// <param name="clrno">颜色号.。</param>
        public unsafe void AddColor(int clrno)
        {
            if (m_nativeex == null)
            {
                return;
            }
            Module1.CGColorStripStyle_AppendColor(m_nativeex, (int)clrno);
        }

        /// <summary>
        /// 插入颜色.
        /// <para>插入颜色至颜色带图例中指定的位置.。
        /// </para> 
        /// </summary>
        /// <param name="index">要插入颜色所在的位置.0为第一个,-1为最后一个.。</param>
        /// <param name="clrno">颜色号.。</param>
        /// <returns>返回成功标志.。</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool InsertColor(int index, int clrno)
        {
            if (m_nativeex == null)
            {
                return false;
            }

            int nRet;
            nRet = Module1.CGColorStripStyle_InsertColor(m_nativeex, index, (int)clrno);
            // Only a positive native result counts as success, so zero and negative values both
            // give false.
            if (nRet > 0)
                return true;

            return false;
        }

        /// <summary>
        /// 删除颜色.
        /// <para>删除颜色带图例中指定位置的颜色.。
        /// </para> 
        /// </summary>
        /// <param name="index">要删除颜色所在的位置.0为第一个,-1为最后一个.。</param>
        /// <returns>返回成功标志.。</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool DelColor(int index)
        {
            if (m_nativeex == null)
            {
                return false;
            }

            int nRet;
            nRet = Module1.CGColorStripStyle_DelColor(m_nativeex, index);
            if (nRet > 0)
                return true;

            return false;
        }
        /// <summary>
        /// 获取颜色.
        /// <para>获取颜色带图例中指定位置的颜色.。
        /// </para> 
        /// </summary>
        /// <param name="index">要获取颜色所在的位置.0为第一个,-1为最后一个.。</param>
        /// <returns>返回颜色号.。</returns>
        public unsafe int GetColor(int index)
        {
            int retInt;
            if (m_nativeex == null)
            {
                return 0;
            }

            // The index is passed to the native call unchanged. 0 is also what comes back when
            // there is no native style.
            retInt = Module1.CGColorStripStyle_GetColorByIndex(m_nativeex, index);
            return retInt;
        }

        /// <summary>
        /// 修改颜色.
        /// <para>修改颜色带图例中指定位置的颜色.。
        /// </para> 
        /// </summary>
        /// <param name="index">要修改颜色所在的位置.0为第一个,-1为最后一个.。</param>
        /// <param name="clrno">修改的颜色.。</param>
        /// <returns>返回成功标志.。</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetColor(int index, int clrno)
        {
            int nRet;
            if (m_nativeex == null)
            {
                return false;
            }

            // SetColor replaces a colour in place and, like InsertColor and DelColor, maps the
            // native int result to a bool.
            nRet = Module1.CGColorStripStyle_SetColorByIndex(m_nativeex, index, (int)clrno);

            if (nRet > 0)
                return true;

            return false;
        }

        /// <summary>
        /// 获取颜色带图例中的总颜色数.。
        /// </summary>
        public virtual unsafe Int32 ColorNum
        {
            get
            {
                int nRet;
                if (m_nativeex == null)
                {
                    return 0;
                }

                // Reading ColorNum first gives the size to pass to GetColors.
                nRet = Module1.CGColorStripStyle_GetColorNum(m_nativeex);
                return nRet;
            }
        }

        /// <summary>
        /// 设置和获取颜色带图例的显示模式.。
        /// </summary>
        public virtual unsafe Int32 Mode
        {
            get
            {
                int nRet;
                if (m_nativeex == null)
                {
                    return 0;
                }

                nRet = Module1.CGColorStripStyle_GetMode(m_nativeex);
                return nRet;

            }
            set
            {
                if (m_nativeex == null)
                {
                    return;
                }

                // The mode is narrowed to sbyte for the native call, so values outside -128 to 127
                // wrap. For example, 200 is sent as -56.
                Module1.CGColorStripStyle_SetMode(m_nativeex, (sbyte)value);
            }
        }

        /// <summary>
        /// 清除颜色带图例中的所有颜色.。
        /// </summary>
        public unsafe void Clear()
        {
            if (m_nativeex == null)
            {
                return;
            }

            Module1.CGColorStripStyle_Clear(m_nativeex);
        }
        /// <summary>
        /// 获取当前带状色标中的所有颜色号.。
        /// </summary> 
        public unsafe Int32[] GetColors(Int32 needclrnum)
        {
            Int32 i;

            Int32* pData;
            Int32[] pretData = null;

            if (m_nativeex == null)
            {
                return null;
            }

            // needclrnum sets both the managed array length and the size of the malloc'd native
            // buffer, needclrnum * 4 bytes. Passing a ColorNum of 5, for example, gives a 20-byte
            // buffer and a five-element array.
            pretData = new Int32[needclrnum];

            pData = (Int32*)Module1.malloc((uint)(needclrnum * 4));
            if (pData == null)
            {
                // If malloc fails, the managed array already made is dropped and null is returned.
                return null;
            }

            Module1.CGColorStripStyle_GetAllColors(m_nativeex, pData, needclrnum);
            for (i = 0; i < needclrnum; i++)
            {
                // The values are copied out before the native buffer is freed, so the returned
                // array does not depend on that buffer.
                pretData[i] = (int)(*(pData + i));
            }
            Module1.free((void*)pData);

            return pretData;
        }

        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Each path runs the base Dispose in finally. free() clears only the inherited
            // m_native handle and releases no native memory.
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
