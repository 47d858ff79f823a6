/*
 * Wraps a native 3D multi-class theme (CG3DMultiClassTheme) that styles data by one or more
 * classification expressions. Each expression holds a list of class values, called sub-items.
 * Callers register expressions and edit their sub-items by splitting, merging, removing or
 * clearing; MakeItems then builds the theme's class items, and SetItem sets one of them by index.
 * As in the chart wrapper, m_native_inner and the inherited m_native hold the same address, set
 * together by the constructors and cleared together on release. Every method checks m_native_inner
 * first and returns -1, 0 or null when it is gone. String arguments are converted to ANSI buffers
 * with Module1 and freed after the native call.
 */
using System;

using RalteTec.GeoMap;
using RalteTec.GeoObjects.Info;

namespace RalteTec.Scene3D
{
    /// <summary>
    ///	MultiClassTheme3D 类封装MapGIS的MultiClassTheme三维专题图的概念、功能。
    /// </summary>
    /// <remarks>
    /// <para>多分类风格模板三维专题图与多分类风格模板二维专题图的概念相似，但是多分类风格模板三维专题图的三维风格表元素是三维符号。</para>
	/// </remarks>
    /// <example>
    ///  <code>
    ///  using System;
    ///  using System.Collections.Generic;
    ///  using System.Linq;
    ///  using System.Text;
    ///  using RalteTec.GeoMap;
    ///  using RalteTec.GeoObjects;
    ///  using RalteTec.GeoObjects.Info;
    ///  using RalteTec.Scene3D;
    ///  /// C#代码实例
    ///  class theme
    ///  {
    ///		public void Test1()
    ///		{
    ///			MultiClassTheme3D mult = new MultiClassTheme3D();
    ///			mult.AddExpression ( "aa", ClassItemType.E_ITEMTYPE_SINGLEVALUE );
    ///			mult.IndexOfExpression ( "aa" );
    ///			mult.SetAllOtherDataItemInfoSource ( AllOtherDataItemInfoSource.MultiClassThemeInfo );
    ///			mult.ExchangeExpressions ( 1, 0 );
    ///			mult.AddExpression ( "aa", ClassItemType.E_ITEMTYPE_SINGLEVALUE );
    ///			mult.RemoveSubItem ( "aa", 0 );
    ///			mult.SplitSubItem ( "aa", 0, 352 );
    ///			mult.IndexOfSubItem ( "aa", "51" );
    ///			mult.IndexOfSubItem ( "aa", "aa" );
    ///			mult.GetExpression ( 0 );
    ///			mult.GetExpressionCount ();
    ///			mult.RemoveExpression ( "aa" );
    ///			mult.GetExpressionClassItemType ( "aa" );
    ///			mult.MergeSubItems ( "aa", 0, 2 );
    ///			mult.IndexOfSubItem ( "aa", "51" );
    ///			mult.ClearSubItems ( "aa" );
    ///			mult.GetSubItemCount ( "aa" );
    ///			mult.GetSubItemValue ( "aa", 0 );
    ///			mult.SplitSubItem ( "aa", 0, 654 );
    ///			mult.IndexOfSubItem ( "aa", "51" );
    ///			mult.IndexOfSubItem ( "aa", "351" );
    ///			mult.GetSubItemValue ( "aa", 1 );
    ///			mult.GetSubItemValue ( "aa", 2 );
    ///			mult.MergeSubItems ( "aa", 0, 2 );
    ///			mult.GetSubItemValue ( "aa", 0 );
    ///			mult.MakeItems ( true );
    ///			mult.GetItemCount ();
    ///			mult.GetAllOtherDataItemInfoSource ();
    ///		}
    ///   };
    ///  </code>
    /// </example>
	public partial class MultiClassTheme3D: Theme3D
	{
		#region Construction and Destruction
        /// <summary>
        /// Adopts an existing native multi-class theme. The inherited m_isFree flag, checked in
        /// ReleaseNativeResources, decides whether it is deleted.
        /// </summary>
        unsafe public MultiClassTheme3D(IntPtr handle): base (handle)
        {
            try
			{
				m_native_inner = (CG3DMultiClassTheme*)(handle.ToPointer());
				m_native = (G3DTheme*)m_native_inner;
			}
			catch
			{
				// Releases the base part before rethrowing, since the caller never gets the object
				// and so cannot dispose it.
				base.Dispose(true);
				throw;
			}
        }


		/// <summary>
		///MultiClassTheme3D 类的构造函数
		/// </summary>
		/// <remarks>
		///<para>用于生成 MultiClassTheme3D类的初始实例</para>
		/// </remarks>
		unsafe public MultiClassTheme3D()
		{
			//初始化对象
			try
			{
				// The new native theme is stored in both fields: m_native_inner for the
				// multi-class calls and m_native for the Theme3D base.
				m_native_inner = Module1.CreateMultiClassTheme3D();
				m_native = (G3DTheme*)m_native_inner;
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}
		/// <summary>
		/// Release runs through ReleaseNativeResources, the same path the finalizer branch of
		/// Dispose uses.
		/// </summary>
		/// <summary>
		/// Frees the native theme only while this wrapper owns it; a wrapped or appended theme is
		/// left to its owner.
		/// </summary>
		unsafe private void ReleaseNativeResources()
		{
		    if (m_isFree && m_native_inner != null)
		    {
				Module1.delete(m_native_inner);
				// With both fields nulled, every later call on this object takes its null-handle
				// early return instead of reaching freed memory.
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
		///获取该对象的句柄
		/// </summary>
		unsafe public override IntPtr Handle
		{
			// Returns zero after release, which lets callers detect a disposed theme without
			// exceptions.
			get { return m_native_inner == null ? new IntPtr(0) : new IntPtr(m_native_inner); }
		}
		unsafe public override Theme3DType Type
		{
			get
			{
				// Returns Unknown once the native theme is gone, and otherwise always returns the
				// multi-class type.
				if (m_native_inner == null)
					return Theme3DType.Unknown;
				return Theme3DType.Type_3DMultiClassTheme;
			}
		}
		#endregion

		#region methods
		/// <summary>
		///<para>设置专题图的默认风格信息</para>
		/// </summary>
		/// <remarks>
		///<para>默认风格信息是指专题图内没有对某个类别的数据设置风格，在这种情况下，专题图采用默认风格信息来绘制该类别的数据。</para>
		///<para>此函数在创建专题图时设置默认风格信息。</para>
		/// </remarks>
		/// <param name="geoInfo">专题图内部的默认风格信息</param>
		/// <returns>-1表示失败;否则返回操作结果</returns>
        unsafe public int SetDefaultInfo(RalteTec.GeoMap.ThemeInfo geoInfo/*[in] */)
        {
            // Returns -1 only for a released theme, and otherwise returns the native result.
            if (this.m_native_inner == null) return -1;
            int retcode = -1;
            RalteTec.GeoObjects.Info.GeomInfo gemInfo = null;
            int type;
            // geoInfo must not be null, because its Handle is read before any check.
            CGeoMap.ThemeInfo* handle = (CGeoMap.ThemeInfo*)(geoInfo.Handle.ToPointer());
            gemInfo = geoInfo.GeoInfo;
            // When GeoInfo is present, its type is sent to the native theme before the default
            // style. When GeoInfo is null, only the style is passed and the native data-info type
            // is left as it was.
            if (gemInfo != null)
            {
                type = (int)gemInfo.Type;
                Module1.SetThemeDataInfoType_G3DMultiClassTheme(m_native_inner, type);
            }
            retcode = Module1.SetDefaultInfo0_G3DMultiClassTheme(m_native_inner, handle);
			return retcode;

        }

		/// <summary>
		/// <para>在多分类风格模板专题图的体系中增加一个分类表达式</para>
		/// <para>增加一个分类表达式的定义，返回此分类表达式在多分类风格模板专题图内部表达式序列中的索引(排序号)</para>
		/// </summary>
		/// <param name="strExpression">分类表达式</param>
		/// <param name="itemType">分类数据的类别</param>
		/// <returns>-1表示失败;否则返回操作结果</returns>
        unsafe public int AddExpression(string strExpression,/* [in] */RalteTec.GeoMap.ClassItemType itemType)
        {
            if (this.m_native_inner == null || strExpression == null) return -1;
            int retCode = -1;
            sbyte* pStrExpression = Module1.ManagedString2UnmanagedStringA(strExpression);
            if (pStrExpression == null) return -1;

			// The result is the expression's position in the theme's expression list. It is -1 for
			// a released theme, a null string or a failed conversion, and itemType is cast to
			// CGeoMap.ClassItemType by numeric value.
			retCode = Module1.AddExpression_G3DMultiClassTheme(m_native_inner, pStrExpression, (CGeoMap.ClassItemType)itemType);
			Module1.Free(pStrExpression);
			return retCode;
        }

		/// <summary>
		///删除一个符合条件的分类表达式
		/// </summary>
		/// <remarks>
		///<para>删除一个符合条件的分类表达式，在专题图的体系中存在，将有关它的风格描述一起删除。</para>
		/// </remarks>
		/// <param name="strExpression">分类表达式</param>
		/// <returns>-1表示失败;否则返回操作结果</returns>
        unsafe public int RemoveExpression(string strExpression/*[in]*/)
        {
            if (this.m_native_inner == null || strExpression == null) return -1;
            int retCode = -1;
            sbyte* pStrExpression = Module1.ManagedString2UnmanagedStringA(strExpression);
            if (pStrExpression == null) return -1;

			// Removes the expression by matching the converted string, not by index.
			// IndexOfExpression gives its position if one is needed.
			retCode = Module1.RemoveExpression0_G3DMultiClassTheme(m_native_inner, pStrExpression);
			Module1.Free(pStrExpression);
			return retCode;

        }
        /// <summary>
        ///获取一个符合条件的分类表达式在专题图内部的序号(排序号)
        /// </summary>
        /// <remarks>
        ///<para>用于获取已经存在的分类表达式(前提必须对分类表达式作过规范:AddExpression。）</para>
        /// </remarks>
        /// <param name="strExpression">分类表达式</param>
        /// <returns>该分类表达式在专题图内的序号;-1表示失败</returns>
        unsafe public int IndexOfExpression(string strExpression/* [in]*/)
        {
            if (this.m_native_inner == null || strExpression == null) return -1;
            int retCode = -1;
            sbyte* pStrExpression = Module1.ManagedString2UnmanagedStringA(strExpression);
            if (pStrExpression == null) return -1;

            retCode = Module1.IndexOfExpression_G3DMultiClassTheme(m_native_inner, pStrExpression);
            Module1.Free(pStrExpression);
            return retCode;
        }
		/// <summary>
		/// 获取专题图的包含的分类表达式个数
		/// </summary>
        unsafe public int GetExpressionCount()
        {
            // Returns 0 rather than -1 for a released theme, so a loop over the count simply does
            // nothing.
            if (this.m_native_inner == null) return 0;
			return Module1.GetExpressionCount0_G3DMultiClassTheme(m_native_inner);
        }
		/// <summary>
		/// 获取指定的分类表达式
		/// </summary>
		/// <returns>返回指定位置的分类表达式</returns>
        unsafe public string GetExpression(int index/* [in]*/)
        {
            if (this.m_native_inner == null) return null;
            // The native string is copied into a managed string. No buffer is freed here, unlike
            // the methods that pass strings in.
            sbyte* pStrExpression = Module1.GetExpression_G3DMultiClassTheme(m_native_inner, index);
            return Module1.UnManagedString2ManagedStringA(pStrExpression);
        }
		/// <summary>
		/// 用以交换分类表达式在专题图内部的序号(排序号)
		/// </summary>
		/// <remarks>
		/// <para>分类表达式在专题图内部的序号(排序号)发生变化，在绘制多分类风格模板专题图时将以此为专题图层的优先显示的基础。</para>
		/// </remarks>
		/// <returns>-1表示失败;否则返回操作结果</returns>
        unsafe public int ExchangeExpressions(int index1, int index2)
        {

            if (this.m_native_inner == null) return -1;
            // Both indexes go to the native call without range checks.
            return Module1.ExchangeExpressions_G3DMultiClassTheme(m_native_inner, index1, index2);
        }
		/// <summary>
		/// 获取指定的分类表达式的分类数据类别
		/// </summary>
		/// <returns>返回指定分类表达式的分类数据类别</returns>
        unsafe public System.Enum GetExpressionClassItemType(string strExpression/*[in]*/)
        {

            // The boxed System.Enum return lets null stand for a released theme or a failed
            // conversion. Callers need a cast back to ClassItemType to use the value.
            if (this.m_native_inner == null) return null;
            sbyte* pStrExpression = Module1.ManagedString2UnmanagedStringA(strExpression);
            if (pStrExpression == null) return null;
            RalteTec.GeoMap.ClassItemType classItemType = (RalteTec.GeoMap.ClassItemType)Module1.GetExpressionClassItemType_G3DMultiClassTheme(m_native_inner, pStrExpression);
            Module1.Free(pStrExpression);
            return classItemType;

        }
		/// <summary>
		/// 删除某一个分类表达式指定位置的分类值
		/// </summary>
		/// <returns>-1表示失败;否则返回操作结果</returns>
        unsafe public int RemoveSubItem(string strExpression/* [in]*/, int index/* [in]*/)
        {
            if (this.m_native_inner == null || strExpression == null) return -1;
            sbyte* pStrExpression = Module1.ManagedString2UnmanagedStringA(strExpression);
            if (pStrExpression == null) return -1;
            // Here index is the position of a class value within that one expression, as returned
            // by IndexOfSubItem.
            int retCode = Module1.RemoveSubItem0_G3DMultiClassTheme(m_native_inner, pStrExpression, index);
            Module1.Free(pStrExpression);
            return retCode;
        }
		/// <summary>
		/// 合并某一个分类表达式指定续段的分类值
		/// </summary>
		/// <returns>-1表示失败;否则返回操作结果</returns>
        unsafe public int MergeSubItems(string strExpression/* [in]*/, int index/* [in]*/, int count/*[in]*/)
        {
            if (this.m_native_inner == null || strExpression == null) return -1;
            sbyte* pStrExpression = Module1.ManagedString2UnmanagedStringA(strExpression);
            if (pStrExpression == null) return -1;

            // index and count are forwarded unchanged, and no range check is made here.
            int retCode = Module1.MergeSubItems0_G3DMultiClassTheme(m_native_inner, pStrExpression, index, count);
            Module1.Free(pStrExpression);
            return retCode;
        }
		/// <summary>
		/// 分离某一个分类表达式指定位置的分类值
		/// </summary>
		/// <returns>-1表示失败;否则返回操作结果</returns>
        unsafe public int SplitSubItem(string strExpression/* [in]*/, int index/* [in]*/, double splitValue/* [in]*/)
        {
            if (this.m_native_inner == null || strExpression == null) return -1;
            sbyte* pStrExpression = Module1.ManagedString2UnmanagedStringA(strExpression);
            if (pStrExpression == null) return -1;

            // splitValue goes to the native call as a double, even though GetSubItemValue reads
            // sub-item values back as strings.
            int retCode = Module1.SplitSubItem0_G3DMultiClassTheme(m_native_inner, pStrExpression, index, splitValue);
            Module1.Free(pStrExpression);
            return retCode;
        }
		/// <summary>
		/// 获取指定分类值在某一个分类表达式中的序号
		/// </summary>
		/// <remarks>
		/// <para>获取前一定给该分类表达式赋值(一般说来：AddExpression)。</para>
		///</remarks>
		/// <returns>返回指定分类值的序号;-1表示失败</returns>
        unsafe public int IndexOfSubItem(string strExpression/* [in]*/, string itemValue/* [in]*/)
        {
            if (this.m_native_inner == null || strExpression == null || itemValue == null) return -1;
            sbyte* pStrExpression = Module1.ManagedString2UnmanagedStringA(strExpression);
            if (pStrExpression == null) return -1;

            // Two buffers are needed. If the second conversion fails, the first is freed before -1
            // is returned, so neither buffer leaks.
            sbyte* pItemValue = Module1.ManagedString2UnmanagedStringA(itemValue);
            if (pItemValue == null)
            {
                if (pStrExpression != null)
                {
                    Module1.Free(pStrExpression);
                    pStrExpression = null;
                }
                return -1;
            }

            int retCode = Module1.IndexOfSubItem_G3DMultiClassTheme(m_native_inner, pStrExpression, pItemValue);

            // Both buffers are freed only after the native lookup has used them.
            Module1.Free(pStrExpression);
            Module1.Free(pItemValue);

            return retCode;
        }
		/// <summary>
		/// 删除某一个分类表达式所有的分类值
		/// </summary>
		/// <returns>-1表示失败;否则返回操作结果</returns>
        unsafe public int ClearSubItems(string strExpression/* [in]*/)
        {
            if (this.m_native_inner == null || strExpression == null) return -1;
            sbyte* pStrExpression = Module1.ManagedString2UnmanagedStringA(strExpression);
            if (pStrExpression == null) return -1;

            int retCode = Module1.ClearSubItems0_G3DMultiClassTheme(m_native_inner, pStrExpression);
            Module1.Free(pStrExpression);
            return retCode;
        }
		/// <summary>
		/// 获取某一个分类表达式所有的分类值的个数
		/// </summary>
		/// <returns>返回某一个分类表达式所有的分类值的个数</returns>
        unsafe public int GetSubItemCount(string strExpression/* [in]*/)
        {
            // Returns 0 for a released theme, a null expression or a failed conversion, the same
            // result as an expression with no class values.
            if (this.m_native_inner == null || strExpression == null) return 0;
            sbyte* pStrExpression = Module1.ManagedString2UnmanagedStringA(strExpression);
            if (pStrExpression == null) return 0;
            int retCode = Module1.GetSubItemCount0_G3DMultiClassTheme(m_native_inner, pStrExpression);
            Module1.Free(pStrExpression);
            return retCode;
        }
		/// <summary>
		/// 获取某一个分类表达式指定位置的分类值
		/// </summary>
		/// <remarks>
		/// <para>获取前一定给该分类表达式赋值(一般说来：AddExpression)。</para>
		/// </remarks>
		/// <returns>返回某一个分类表达式指定位置的分类值;失败返回null</returns>
        unsafe public RalteTec.GeoMap.ClassItemValue GetSubItemValue(string strExpression/* [in]*/, int index/* [in]*/)
        {
            if (this.m_native_inner == null || strExpression == null) return null;
            RalteTec.GeoMap.ClassItemValue imClassItemValue = null;
            sbyte* pStrExpression = Module1.ManagedString2UnmanagedStringA(strExpression);
            if (pStrExpression == null) return null;

            // A null native result frees the expression buffer and returns null.
            CClassItemValue* tmp = Module1.GetSubItemValue_G3DMultiClassTheme(m_native_inner, pStrExpression, index);
            if (tmp == null)
            {
                if (pStrExpression != null)
                {
                    Module1.Free(pStrExpression);
                    pStrExpression = null;
                }
                return null;
            }
            imClassItemValue = new RalteTec.GeoMap.ClassItemValue();
            // The native CClassItemValue is read by offset: an int type code at byte 0, the start
            // string at byte 4 and the end string at byte 260. That gives the start field 260 - 4
            // = 256 bytes.
            imClassItemValue.Type = (RalteTec.GeoMap.ClassItemType)(*((int*)tmp));
            imClassItemValue.StartValue = Module1.UnManagedString2ManagedStringA((sbyte*)(((IntPtr)tmp) + 4));
            imClassItemValue.EndValue = Module1.UnManagedString2ManagedStringA((sbyte*)(((IntPtr)tmp) + 260));
            // The expression buffer is freed only after both strings have been copied into managed
            // memory.
            Module1.Free(pStrExpression);


            return imClassItemValue;
        }
		/// <summary>
		/// 根据类表达式及其类型，按照一定的方法产生多分类专题图的类别个数
		/// </summary>
		/// <param name="maintainExistentStyle">是否保持已有的风格</param>
		/// <returns>-1失败,>=0成功，返回内部的类别个数.</returns>
        unsafe public int MakeItems(bool maintainExistentStyle /* [in]*/)
        {
            if (this.m_native_inner == null) return -1;
            // maintainExistentStyle goes straight to the native builder. The result is the native
            // return, or -1 for a released theme.
            return Module1.MakeItems_G3DMultiClassTheme(m_native_inner, maintainExistentStyle);
        }
		/// <summary>
		/// 获取专题图的包含的类属性值项的个数
		/// </summary>
		/// <returns>返回专题图的包含的类属性值项的个数</returns>
        unsafe public int GetItemCount()
        {
            if (this.m_native_inner == null) return 0;

            // Returns 0 for a released theme, matching GetExpressionCount rather than the -1 used
            // by the editing methods.
            return Module1.GetItemCount_G3DMultiClassTheme(m_native_inner);
        }
		/// <summary>
		/// 设置专题图的某一个索引处对应的类属性值项
		/// </summary>
		/// <returns>-1表示失败;否则返回操作结果</returns>
        unsafe public int SetItem(int index/* [in]*/, RalteTec.GeoMap.MultiClassThemeInfo item/* [in]*/)
        {
            if (this.m_native_inner == null || item == null) return -1;

            // Only the managed reference is checked, so an item whose Handle is zero reaches the
            // native call as a null pointer.
            return Module1.SetItem_G3DMultiClassTheme(m_native_inner, index, (CGeoMap.CMultiClassThemeInfo*)(item.Handle.ToPointer()));
        }
		/// <summary>
		/// 设置专题图内分类数据风格信息源的类型
		/// </summary>
		/// <returns>失败：-1</returns>
        unsafe public int SetAllOtherDataItemInfoSource(System.Enum source/*[in]*/)
        {
            if (this.m_native_inner == null || source == null) return -1;

            CGeoMap.AllOtherDataItemInfoSource infoType;
            // Only DataItemIntrinsicInfo is tested. Any other value maps to E_MultiClassThemeInfo,
            // including a value of an unrelated enum type, because Equals across enum types is
            // false.
            if (source.Equals(RalteTec.GeoMap.AllOtherDataItemInfoSource.DataItemIntrinsicInfo))
                infoType = CGeoMap.AllOtherDataItemInfoSource.E_DataItemIntrinsicInfo;
            else
                infoType = CGeoMap.AllOtherDataItemInfoSource.E_MultiClassThemeInfo;

            return Module1.SetAllOtherDataItemInfoSource_G3DMultiClassTheme(m_native_inner, (CGeoMap.AllOtherDataItemInfoSource)infoType);

        }
		/// <summary>
		/// 获取专题图内分类数据风格信息源的类型
		/// </summary>
		/// <returns>返回专题图内分类数据风格信息源的类型;失败返回null</returns>
		unsafe public System.Enum GetAllOtherDataItemInfoSource()
        {
            if (this.m_native_inner == null) return null;

            // The native value is cast to the managed enum by number and boxed as System.Enum, and
            // null means a released theme.
            return (RalteTec.GeoMap.AllOtherDataItemInfoSource)Module1.GetAllOtherDataItemInfoSource_G3DMultiClassTheme(m_native_inner);

        }
		#endregion
        unsafe private CG3DMultiClassTheme* m_native_inner;

		#region IDisposable 成员
		#region override Dispose
		/// <summary>
		/// With disposing set to true, release goes through InnerDispose; with false,
		/// ReleaseNativeResources is called directly. In both cases the finally block passes the
		/// same flag to Theme3D.Dispose, so base cleanup runs even if the native delete throws.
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
