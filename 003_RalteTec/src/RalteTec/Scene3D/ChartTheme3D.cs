/*
 * Wraps a native 3D chart theme (CG3DChartTheme) whose chart items carry their own positions and
 * values instead of linking to map features. The class keeps two views of the same address.
 * m_native_inner serves the chart-specific Module1 calls, and the inherited m_native serves the
 * Theme3D base; both are set together in each constructor and cleared together on release. One
 * constructor creates a new native theme, and the other adopts an existing handle. Each member
 * checks m_native_inner first and returns a failure value when it is null. The item methods pass
 * the native record behind each ChartThemeInfo handle to Module1 and turn positive native results
 * into true.
 */
using System;

using RalteTec.GeoObjects.Info;
using RalteTec.GeoObjects;
using RalteTec.GeoMap;

namespace RalteTec.Scene3D
{

    /// <summary>
    ///此类专门用于封装无数据库情况下的三维专题图，用于显示空间分析结果等与地图要素无OBJECTID关联的情况。 
    /// </summary>
    /// <remarks>
    /// 该类的主要功能实现包括
    /// <para> 1.增加删除单个专题元素</para>
    /// </remarks>
    /// C#代码实例
    ///  <code>
    ///  using System;
    ///  using System.Collections.Generic;
    ///  using System.Linq;
    ///  using System.Text;
    ///  using RalteTec.GeoMap;
    ///  using RalteTec.GeoObjects;
    ///  using RalteTec.GeoObjects.Info;
    ///  using RalteTec.Scene3D;
    ///  class theme
    ///	{		
    ///		public void Test1()
    ///		{
    ///			//定义柱状图专题图
    ///			ChartTheme3D m_chartTheme = new ChartTheme3D();
    ///			m_chartTheme.ChartTypeWraper = Chart3DType.Type_3DBarChart;
    ///			//设置专题图中元素数量
    ///			int nCount = 50;
    ///			for (int nIndex = 0; nIndex < nCount; nIndex++)
    ///			{
    ///				//专题元素点定义
    ///				PT3D pos = new PT3D(nIndex, nIndex, nIndex);
    ///				//专题元素数值
    ///				int nValue = 100 + 2 * nIndex;
    ///
    ///				//设置专题元素定义结构体
    ///				ChartThemeInfo themeInfo = new ChartThemeInfo();
    ///				themeInfo.ChartTypeWraper = Chart3DType.Type_3DBarChart;
    ///				themeInfo.Value = nValue;
    ///				themeInfo.MapPosition = pos;
    ///
    ///				//添加专题元素
    ///				m_chartTheme.AppendChartItem(themeInfo);
    ///			}
    ///
    ///		}
    ///  };
    ///  </code>
    public partial class ChartTheme3D : Theme3D
    {
        #region Construction and Destruction
        /// <summary>
        /// Adopts an existing native chart theme. Whether it is deleted later depends on the
        /// inherited m_isFree flag, which ReleaseNativeResources checks.
        /// </summary>
        unsafe public ChartTheme3D(IntPtr handle)
            : base(handle)
        {
            try
            {
                m_native_inner = (CG3DChartTheme*)(handle.ToPointer());
                m_native = (G3DTheme*)m_native_inner;
            }
            catch
            {
                // Releases the base part before rethrowing, because the caller never receives the
                // half-built object and could not dispose it.
                base.Dispose(true);
                throw;
            }
        }
        /// <summary>
        /// ChartTheme 类的构造函数
        /// </summary>
        /// <remarks> 
        /// <para> 无数据库专题图成员的初始化</para>
        /// </remarks>
        unsafe public ChartTheme3D()
        {
            //初始化对象
            try
            {
                // Module1.CreateChartTheme3D allocates the native theme, and the same pointer is
                // stored in both fields.
                m_native_inner = Module1.CreateChartTheme3D();
                m_native = (G3DTheme*)m_native_inner;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }
        /// <summary>
        /// Frees the native theme only while this wrapper owns it; a wrapped or appended theme is
        /// left to its owner.
        /// </summary>
        unsafe private void ReleaseNativeResources()
        {
            if (m_isFree && m_native_inner != null)
            {
                Module1.delete(m_native_inner);
                // Both fields hold the same address, so both are cleared and neither keeps the
                // deleted pointer.
                m_native_inner = null;
                m_native = null;
            }
        }
        unsafe private void InnerDispose()
        {
            ReleaseNativeResources();
        }
        #endregion

        #region Properties
        /// <summary>
        ///获取无数据库专题图的句柄
        /// </summary> 
        unsafe public override IntPtr Handle
        {
            // Returns zero once the native theme has been released, or if it was never created.
            get { return m_native_inner == null ? new IntPtr(0) : new IntPtr(m_native_inner); }
        }
        unsafe public override Theme3DType Type
        {
            get
            {
                // Reports Unknown after release, so callers can tell a disposed theme from a live
                // chart theme.
                if (m_native_inner == null)
                    return Theme3DType.Unknown;
                return Theme3DType.Type_3DChartTheme;
            }
        }
        /// <summary>
        /// 获取或设置专题图中所有专题元素的类型
        /// </summary>
        unsafe public Chart3DType ChartTypeWraper
        {
            get
            {
                // Type_Unknown marks a released theme. Otherwise the native CChart3DType value is
                // cast directly, so the two enums must share numeric values.
                if (m_native_inner == null)
                    return Chart3DType.Type_Unknown;
                CChart3DType type = Module1.get_chartType_G3DChartTheme(m_native_inner);
                return (Chart3DType)type;
            }
            set
            {
                if (m_native_inner == null)
                {
                    return;
                }
                // The managed value is cast straight to CChart3DType without a range check.
                Module1.set_chartType_G3DChartTheme(m_native_inner, (CChart3DType)value);
            }
        }
        /// <summary>
        /// 只读属性，得到图表专题图中包含的专题元素个数 
        /// </summary>
        unsafe public int Count
        {
            get
            {
                // Returns -1 rather than 0, which tells a released theme apart from one that
                // simply has no items.
                if (m_native_inner == null)
                    return -1;
                return Module1.get_chartCount_G3DChartTheme(m_native_inner);
            }
        }
	    /// <summary>
	    /// 给专题图设置对图表专题图的风格描述信息对象，为后续的具体单个元素的辅助设置；只设置一次，用于设置图表专题图类型的专属部分；
	    /// </summary>
        unsafe public RalteTec.GeoMap.ChartThemeRepresentInfo themeRepresentInfo
        {
            set
            {
                if (m_native_inner == null || value == null)
                {
                    return;
                }
                // Only the native record behind value.Handle is passed on. A representation object
                // whose handle is zero is ignored without any error.
                CGeoMap.ChartThemeRepresentInfo* pRepresentInfo = (CGeoMap.ChartThemeRepresentInfo*)(value.Handle);
                if (pRepresentInfo == null)
                {
                    return;
                }
                Module1.set_themeRepresentInfo_G3DChartTheme(m_native_inner, pRepresentInfo);
            }
        }
        #endregion

        #region methods
        /// <summary>
        ///<para>在结果图专题图的末尾添加一个具体的专题元素。</para>
        /// </summary>
        ///<param name="themeInfo">要添加的专题元素</param>
        /// <returns>true,false</returns>
        unsafe public bool AppendChartItem(RalteTec.GeoMap.ChartThemeInfo themeInfo)
        {
            if (m_native_inner == null || themeInfo == null)
            {
                return false;
            }
            // The item's handle is cast to the native record type, and a zero handle fails before
            // any native call is made.
            CGeoMap.ChartThemeInfo* pThemeInfo = (CGeoMap.ChartThemeInfo*)(themeInfo.Handle);
            if (pThemeInfo == null)
            {
                return false;
            }
            // Native status codes above zero mean success, while zero and negative codes both map
            // to false.
            return Module1.AppendChartItem_G3DChartTheme(m_native_inner, pThemeInfo) > 0;
        }
        /// <summary>
        ///<para>插入结果图专题图的具体专题元素，以达到添加专题元素的效果</para>
        /// </summary>
        ///<param name="index">index 序号</param>
        ///<param name="themeInfo">要插入的专题元素</param>
        /// <returns>true,false</returns>
        unsafe public bool InsertItem(int index, RalteTec.GeoMap.ChartThemeInfo themeInfo)
        {
            if (m_native_inner == null || themeInfo == null)
            {
                return false;
            }
            CGeoMap.ChartThemeInfo* pThemeInfo = (CGeoMap.ChartThemeInfo*)(themeInfo.Handle);
            if (pThemeInfo == null)
            {
                return false;
            }
            // The index is passed through unchecked, and any failure reported by the native insert
            // as a result of 0 or less becomes false.
            return Module1.InsertChartItem_G3DChartTheme(m_native_inner, index, pThemeInfo) > 0;
        }
        /// <summary>
        ///<para>
        ///根据输入的序列号删除结果图专题图中的某个具体的专题元素;
        ///</para>
        /// </summary>
        ///<param name="index">index 序号</param>
        /// <returns>true,false</returns>
        unsafe public bool Remove(int index)
        {
            if (m_native_inner == null)
            {
                return false;
            }
            return Module1.Remove_G3DChartTheme(m_native_inner, index) > 0;
        }

        /// <summary>
        ///<para>
        ///寻取图表专题图中指定专题元素的表达式在专题图中的序号。
        ///</para>
        /// </summary>
        ///<param name="strItemExpression">strItemExpression 项的字符串表达式</param>
        /// <returns>返回专题元素的序号;-1表示出错</returns>
        unsafe public int IndexOf(string strItemExpression)
        {
            if (this.m_native_inner == null || strItemExpression == null) return -1;
            int retCode = -1;
            // The expression is converted to an ANSI buffer, which is freed after the native
            // lookup. A released theme, a null string or a failed conversion all return -1.
            sbyte* pStrExpression = Module1.ManagedString2UnmanagedStringA(strItemExpression);
            if (pStrExpression == null) return -1;

            retCode = Module1.IndexOf_G3DChartTheme(m_native_inner, pStrExpression);
            Module1.Free(pStrExpression);
            return retCode;
        }
        /// <summary>
        /// 清除结果图专题图中的所有专题元素
        /// </summary>
        /// <returns>true,false</returns>
        unsafe public bool Clear()
        {
            if (m_native_inner == null)
                return false;
            // Returns false for a released theme, and otherwise true only when the native clear
            // reports a positive status.
            return Module1.Clear_G3DChartTheme(m_native_inner) > 0;
        }

        /// <summary>
        ///<para>
        ///根据输入的序列号，交换结果图专题图中的两个具体的专题元素的项的值;
        ///</para>
        /// </summary>
        ///<param name="index1">index1 序号1</param>
        ///<param name="index2">index2 序号2</param>
        /// <returns>true,false</returns>       
        unsafe public bool ExchangeItem(int index1, int index2)
        {
            if (m_native_inner == null)
                return false;
            // Both indexes go to the native swap without range checks.
            return Module1.ExchangeItem_G3DChartTheme(m_native_inner, index1, index2) > 0;
        }
        #endregion

        unsafe private CG3DChartTheme* m_native_inner;

        #region IDisposable 成员
        #region override Dispose
        /// <summary>
        /// Both branches run ReleaseNativeResources, the disposing branch through InnerDispose.
        /// Each then passes the same flag to the base Dispose in finally, so base cleanup runs even
        /// if releasing the native theme throws.
        /// </summary>
        unsafe protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.InnerDispose();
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
                    this.ReleaseNativeResources();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
        #endregion
        #endregion
    }
}
