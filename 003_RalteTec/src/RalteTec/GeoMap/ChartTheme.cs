/*
 * Exposes a native chart theme's type, segment count, segment removal, expression lookup, segment
 * swap and label positions to managed callers. Every property and public method other than Dispose
 * first requires m_ptNative and m_listener to be non-null and Module1.cyf(m_listener) to return
 * true. Otherwise it returns a neutral value (Unknown, -1 or false) or does nothing. Strings and
 * position arrays are built as native buffers. These are handed to Module1.dic once the native
 * call that reads them has returned.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.GeoMap
{
    public partial class ChartTheme : VectorTheme, IDisposable
    {
        private unsafe CGChartTheme* m_ptNative;
        private Object m_parent;

        #region Public Properties
        public unsafe ChartType ChartType      // 属性可读写    获取或设置标准图表图类型
        {
            get
            {
                if (m_ptNative == null || m_listener == null)
                {
                    return ChartType.Unknown;
                }

                if (!Module1.cyf(m_listener))
                {
                    return ChartType.Unknown;
                }
                return (ChartType)Module1.iya(m_ptNative);

            }
            // Unknown is never written. Values travel between the managed and native ChartType
            // enums by plain casts in both directions, so the two enums must share numeric values.
            set
            {
                if (m_ptNative == null)
                {
                    return;
                }

                if (m_listener == null)
                {
                    return;
                }

                if (!Module1.cyf(m_listener))
                {
                    return;
                }

                if (value == ChartType.Unknown)
                {
                    return;
                }

                Module1.ixz(m_ptNative, ((global::ChartType)value));
            }
        }

        public unsafe int Count		//属性只读    得到专题图分段个数。
        {
            get
            {
                if (m_ptNative == null || m_listener == null)
                {
                    return -1;
                }

                if (!Module1.cyf(m_listener))
                {
                    return -1;
                }

                return Module1.ixt(m_ptNative);
            }
        }

        public unsafe void SetRepresentInfo(ChartThemeRepresentInfo value) // 设置标准图表专题图的影像绘制参数信息
        {
            if (m_ptNative == null || m_listener == null)
            {
                return;
            }
            // A null info is ignored; it does not clear the native setting.
            if (value == null)
            {
                return;
            }
            if (!Module1.cyf(m_listener))
            {
                return;
            }

            global::ChartThemeRepresentInfo* native = (null == value) ? null : (global::ChartThemeRepresentInfo*)value.Handle.ToPointer();
            Module1.ixr(m_ptNative, native);
        }
        #endregion

        #region Public Methods

        [return: MarshalAs(UnmanagedType.U1)]		// 删除分段，输入删除的分段号，返回true：成功；false：失败。
        public unsafe bool Remove(int index)
        {
            if (m_ptNative == null)
            {
                return false;
            }

            if (m_listener == null)
            {
                return false;
            }

            if (index < 0)	//越界
            {
                return false;
            }

            // Count is read again here, so the index must lie in [0, Count). With three segments,
            // index 3 returns false before any native call.
            if (index >= Count)	//越界
            {
                return false;
            }

            if (!Module1.cyf(m_listener))
            {
                return false;
            }

            // Any nonzero result from Module1.ixw counts as success.
            return Module1.ixw(m_ptNative, index) != 0;
        }

        public unsafe int IndexOf(string exp)	// 获取分段表达式为exp的分段号。
        {
            int nIndex = -1; //若没成功为-1
            if (m_ptNative == null)
            {
                return nIndex;
            }

            if (m_listener == null)
            {
                return nIndex;
            }

            if (exp == null)
            {
                return nIndex;
            }

            if (!Module1.cyf(m_listener))
            {
                return nIndex;
            }

            // The expression is converted to a native string. A failed conversion returns -1 with
            // nothing to release.
            sbyte* pSource = Module1.ManagedString2UnmanagedStringA(exp);
            if (pSource == null)				//转换失败	
            {
                return nIndex;
            }
            nIndex = Module1.ixv(m_ptNative, pSource);
            // The buffer goes to Module1.dic only after ixv has finished with it, and the index
            // ixv produced is returned unchanged.
            Module1.dic((void*)pSource);
            return nIndex;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Exchange(int index1, int index2)	//交换专题图index1和index2指定的专题图分段	
        {
            if (m_ptNative == null)
            {
                return false;
            }

            if (m_listener == null)
            {
                return false;
            }

            int status = 0;
            if (!Module1.cyf(m_listener))
            {
                return false;
            }
            // Both indexes must be in [0, Count). With Count 4, (0, 4) fails, while (1, 3) reaches
            // the native swap.
            if (index1 < 0 || index1 >= Count || index2 < 0 || index2 >= Count)
            {
                return false;
            }

            // Swapping a segment with itself succeeds at once, without calling the native side.
            if (index1 == index2)
            {
                return true;
            }

            status = Module1.ixu(m_ptNative, index1, index2);
            // Only a positive status counts as success; zero or a negative value yields false.
            return (status > 0);
        }

        /// <summary>
        /// Copies posList into a native ThemePos array and passes the array with its length. A null
        /// or empty list returns false before anything is allocated.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetThemePos(List<ThemePos> posList)
        {
            int i;
            global::ThemePos* pPosArray;
            bool b = false;
            if (m_ptNative == null || m_listener == null || posList == null)
            {
                return b;
            }

            if (!Module1.cyf(m_listener))
            {
                return b;
            }

            if (posList.Count <= 0)
            {
                return b;
            }

            int num = posList.Count;
            pPosArray = (global::ThemePos*)Module1.dqh((uint)(num * sizeof(global::ThemePos)));

            for (i = 0; i < num; i++)
            {
                // Each entry is written by byte offset: Id as an int at 0, Dot.X as a double at 8
                // and Dot.Y at 16. Entry i starts at i * sizeof(ThemePos). A null Dot leaves both
                // coordinates unwritten.
                byte* pItem = (byte*)pPosArray + i * sizeof(global::ThemePos);
                *(int*)pItem = (int)posList[i].Id;

                Dot dot = posList[i].Dot;
                if (dot != null)
                {
                    *(double*)(pItem + 8) = dot.X;
                    *(double*)(pItem + 16) = dot.Y;
                }
            }
            b = (Module1.API_ChartTheme_SetThemePos(m_ptNative, num, pPosArray) > 0);
            // The array is handed to Module1.dic after the native call, whatever that call
            // returned.
            Module1.dic(pPosArray);
            pPosArray = null;
            return b;
        }

        #endregion

        #region Common-Part
        /// <summary>
        /// Both values of disposing lead to disconnect.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                disconnect();
            }
            else
            {
                disconnect();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
