/*
 * Wraps a native chart style through the m_nativeex pointer and exposes its chart kind, attribute
 * name, series count and colour table. Every member first checks that pointer. When it is null, a
 * read falls back to a neutral value (Unknown, empty string, 0, null or false) and a set is
 * ignored. Strings and colour arrays cross to native code in buffers taken with malloc and
 * released with free right after the call, so no native buffer outlives a single method.
 */
using System;
using System.Runtime.InteropServices;
namespace RalteTec.GeoMap
{
    /// <summary>
    /// 柱状图风格.
    /// <para>目的：创建柱状图风格内存对象再填充相应的信息。
    /// </para>
    /// </summary>
    public partial class ChartStyle : Style
    {
        private unsafe CGChartStyle* m_nativeex;

        private void ReleaseResources()
        {
            free();
        }
        /// <summary>
        /// 柱状图风格中的图形类型
        /// </summary>
        public virtual unsafe ChartType ChartType
        {
            get
            {
                ChartType kretInt;
                if (IntPtr.Zero == (IntPtr)m_nativeex)
                {
                    return ChartType.Unknown;
                }

                kretInt = (ChartType)Module1.CGChartStyle_GetChartType(m_nativeex);

                return kretInt;
            }
            set
            {
                if (IntPtr.Zero == (IntPtr)m_nativeex)
                {
                    return;
                }

                // The managed enum is cast straight to the native ChartType, so both must keep the
                // same numeric values.
                Module1.CGChartStyle_SetChartType(m_nativeex, (global::ChartType)value);
            }
        }

        /// <summary>
        /// 柱状图风格中的属性名
        /// </summary>
        public virtual unsafe string AttName
        {
            get
            {
                string kretStr;
                if (IntPtr.Zero == (IntPtr)m_nativeex)
                {
                    return "";
                }

                kretStr = Module1.UnManagedString2ManagedStringA(Module1.CGChartStyle_GetAttName(m_nativeex));

                return kretStr;
            }
            set
            {

                sbyte* ptrSet;

                // A null name is ignored rather than sent. Otherwise the name becomes a temporary
                // ANSI buffer, which is freed once the native setter returns.
                if ((IntPtr.Zero == (IntPtr)m_nativeex) || (null == value))
                {
                    return;
                }
                ptrSet = Module1.ManagedString2UnmanagedStringA(value);
                Module1.CGChartStyle_SetAttName(m_nativeex, ptrSet);
                if (ptrSet != null)
                {
                    Module1.free((void*)ptrSet);
                    ptrSet = (sbyte*)0;
                }
            }
        }

        /// <summary>
        /// 获取曲线和面积图公用颜色,index的顺序表示线或面积,1线系列...n,若笔形简单带状色标只取一个颜色.
        /// </summary>
        /// <param name="num">返回颜色数控制</param>
        /// <returns>返回颜色表</returns>
        public unsafe Int32[] GetColorArry(Int32 num)
        {
            Int32 i;
            Int32* pArry;
            Int32[] pretInt = null;

            if (IntPtr.Zero == (IntPtr)m_nativeex)
            {
                return null;
            }

            // The managed result is sized first, and the native side fills a malloc'd buffer of
            // num * 4 bytes, one Int32 per colour. For example, num = 3 asks for 12 bytes, and the
            // three values are copied out before the buffer is freed.
            pretInt = new Int32[num];

            pArry = (Int32*)Module1.malloc((uint)(num * 4));
            if (pArry != null)
            {

                Module1.CGChartStyle_GetColorArry(m_nativeex, (Int32)num, pArry);
                for (i = 0; i < num; i++)
                {
                    pretInt[i] = (Int32)(*(pArry + i));
                }
                Module1.free((void*)pArry);

            }
            else
            {
                // If the native buffer cannot be allocated, the method returns null, the same as
                // when there is no native style.
                pretInt = null;
            }
            return pretInt;
        }
        /// <summary>
        /// 设置曲线和面积图公用颜色数组,为单个颜色曲线类型如折线,线柱图,直方图,环形图,阶梯图,阶梯线柱图将只取第一种颜色,该数组为内部克隆.
        /// </summary>
        /// <param name="colarry">颜色数组</param>
        /// <returns>返回成功标志</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetColorArry(Int32[] colarry)
        {
            Int32 i;
            Int32 num;
            Int32* pArry;
            bool Result;
            if ((IntPtr.Zero == (IntPtr)m_nativeex) || (null == colarry))
            {
                return false;
            }

            num = colarry.Length;
            // The colours are copied into a native buffer of Length * 4 bytes, which is freed as
            // soon as the native setter returns. The flag returned is the native result.
            pArry = (Int32*)Module1.malloc((uint)(num * 4));
            if (pArry != null)
            {
                for (i = 0; i < num; i++)
                {
                    *(pArry + i) = (Int32)colarry[i];
                }
                Result = Module1.CGChartStyle_SetColorArry(m_nativeex, (Int32)num, pArry);

                Module1.free((void*)pArry);

            }
            else
            {
                // A failed allocation reports false without calling the native setter.
                return false;
            }
            return Result;
        }

        /// <summary>
        /// 柱状图数据系列数.
        /// </summary>
        public virtual unsafe Int32 DataCount
        {
            get
            {
                int nRet;
                if (IntPtr.Zero == (IntPtr)m_nativeex)
                {
                    return 0;
                }

                nRet = Module1.CGChartStyle_GetDataCount(m_nativeex);
                return nRet;
            }
            set
            {
                if (IntPtr.Zero == (IntPtr)m_nativeex)
                {
                    return;
                }

                Module1.CGChartStyle_SetDataCount(m_nativeex, (int)value);
            }
        }


        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The release and the base call sit in try/finally, so Style.Dispose still runs if
            // releasing throws. Here free() only clears the inherited m_native handle and deletes
            // no native object.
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
