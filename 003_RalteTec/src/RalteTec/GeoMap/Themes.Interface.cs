/*
 * Wraps a native GIS library's display themes: a theme list owned by a map or layer, and the
 * vector theme kinds that list can hold. Themes uses the native list pointer to read the count,
 * the visible base and surface themes and themes by index. For each native theme pointer it reads
 * the theme's kind code and builds the matching managed wrapper. VectorTheme keeps the shared
 * native pointer, an ownership flag and a listener pointer, and does the XML round trip through
 * temporary ANSI strings. Each concrete theme keeps its own typed pointer to the same native
 * object, and every member that calls the native library first checks that pointer, the listener
 * and the listener's validity, otherwise returning a fixed failure value or doing nothing.
 * Wrappers built from handles don't own their native object, so disposing them only clears their
 * pointers unless m_isFree has been set.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects.Info;

namespace RalteTec.GeoMap
{
	using static Module1;

	/// <summary>主题集类
	///</summary>
	///<remarks>GIS图件中可以包括多个主题，它们针对某一要素属性进行显示配置，把众多的主题集合为一起，叫主题集</remarks>
	/// 
	public partial class Themes : IDisposable
	{
		#region Members

		/// <summary>
		/// 主题集类
		///</summary>
		///<remarks>GIS图件中可以包括多个主题，它们针对某一要素属性进行显示配置，把众多的主题集合为一起，叫主题集</remarks>
		readonly ThemesHandle m_native;
		private object m_parent = null; //主题集可能是地图对象的属性，也可能是图层对象的属性
		#endregion

		/// <summary>
		/// 获得对象的句柄
		/// </summary>
		public unsafe IntPtr Handle 
		{
			get
			{
				IntPtr hRet;
				// The native list pointer is handed out as an IntPtr; a null pointer becomes
				// IntPtr.Zero, so a wrapper over no list reports zero here.
				IntPtr mp=new IntPtr(m_native.Target_);
				hRet=mp;
				return hRet;;
			}
		}

		/// <summary>
		/// 获得主题集合中主题的数目
		/// </summary>
		public unsafe Int32 Count
		{
			get
			{
				Int32 iRet;
				// -1 marks a missing native list and keeps it apart from the 0 of an empty list.
				// Remove and GetTheme test the pointer before they read Count, so short-circuiting
				// keeps them from ever bounding an index by this -1.
				if (m_native.Target_ == null)
				{
					iRet=-1;      
				}
				else
				{
					// Read from the native list on every access; nothing is cached on the managed
					// side, so each read costs a native call.
					iRet=CGThemes_Count(m_native.Target_);                   
				}
				return iRet; ;
			}
		}

		/// <summary>
		/// 获得当前可见的要素基础主题对象
		/// </summary>
		unsafe public Theme VisibleBaseTheme
		{
			get
			{
				Theme thmRet;
				GTheme* pTheme=null;
					
				// With no native list there is nothing to query, so null comes back before any
				// native call is made.
				if (m_native.Target_==null)
				{
					thmRet=null;      
				}
				else
				{
					// The native call gives the list's currently visible base theme, or null when
					// there is none; that null is passed on without wrapping.
					pTheme=CGThemes_GetVisibleBaseTheme(m_native.Target_);
				    if (pTheme==null)
					{
						thmRet=null;      
					}
					else
					{
						// Each read builds a new wrapper over the same native theme, so two reads
						// give two distinct managed objects for one native object. Neither wrapper
						// frees it, because WrapTheme clears the ownership flag.
						thmRet=CreateThemeByHandle(pTheme);                   
					}
				}
				return thmRet; ;
			}
		}

		/// <summary>
		/// 获得当前可见的表面主题对象
		/// </summary>
		unsafe public Theme VisibleSurfaceTheme
		{
			get
			{
				Theme thmRet;
				GTheme* pTheme=null;
					
				if (m_native.Target_==null)
				{
					thmRet=null;      
				}
				else
				{
					// Same path as VisibleBaseTheme, except that the native list is asked for its
					// visible surface theme.
					pTheme=CGThemes_GetVisibleSurfaceTheme(m_native.Target_);
					if (pTheme==null)
					{
						thmRet=null;      
					}
					else
					{
						// A theme kind that has no case in CreateThemeByHandle also comes back as
						// null here, so null can mean either no visible surface theme or an
						// unmapped kind.
						thmRet=CreateThemeByHandle(pTheme); 
					}
				}
				return thmRet; ;
			}
		}

		/// <summary>
		/// 移除主题集中的主题(主题添索引从 0 开始)，首先检查参数</summary>
		///<returns>成功则返回true，否则返回false
		///</returns>
		///<param name="index">主题的索引</param>
		/// 
		 
		[return: MarshalAs(UnmanagedType.U1)] 
		public unsafe  bool Remove(
			Int32 index
			)
		{
			bool bRet;
			// Bounds are checked on the managed side before any native call. With Count 3, indexes
			// 0 to 2 go on, while -1 or 3 return false at once. Count is evaluated only after the
			// null test, and it makes its own native call.
			if (m_native.Target_==null||index<0||index>=Count)
			{
				bRet=false;
			}
			else
			{
				// Only a positive native result counts as success; 0 or any negative value gives
				// false.
				if(CGThemes_Remove(m_native.Target_,index)<=0)
				{
					bRet=false;
				}
				else
				{
					bRet=true;
				}
			}
			return bRet;;
		}


		/// <summary>
		/// 清除主题集中的所有主题。
		/// </summary>
		/// <returns>成功则返回true，否则返回false</returns>
		/// 

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Clear()
		{
			bool bRet;

			Int32 iRet=0;
			// Clear needs only the list pointer; there is no index to validate.
			if (m_native.Target_==null)
			{
				bRet=false; 
			}
			else
			{
				iRet=CGThemes_Clear(m_native.Target_);
				// As in Remove, a positive native result means success and anything else means
				// failure.
				bRet=(iRet>0?true:false);
			}
			return bRet;;
		}

		/// <summary>
		/// 指定索引获得主题对象
		/// </summary>
		///<returns>成功返回主题对象，否则返回null</returns>
		///<param name="index">主题的索引</param>
		/// 
		unsafe public Theme GetTheme(
			Int32 index
			)
		{
			Theme thmRet;
			GTheme* pTheme=null;
					
			// Same bounds as Remove: an index outside 0 to Count-1 returns null without touching
			// the native list, for example index 5 on a list of 5.
			if (m_native.Target_==null||index<0||index>=Count)
			{
				thmRet=null;      
			}
			else
			{
				// A null native theme at a valid index also comes back as null, the same value as
				// an out-of-range index.
				pTheme=CGThemes_GetTheme(m_native.Target_,index);
				if (pTheme==null)
				{
					thmRet=null;      
				}
				else
				{
					// The wrapper class follows the native theme's own type code, so a caller must
					// test the result against the concrete class it expects; a kind without a case
					// yields null.
					thmRet=CreateThemeByHandle(pTheme);                   
				}
			}
			return thmRet; ;
		}


		#region IDisposable 成员
		public void Dispose() //释放所有对象
		{
			// Explicit disposal takes the isDisposing branch, which runs ReleaseManaged and then
			// disposes the native handle wrapper.
			Dispose(true);
			GC.SuppressFinalize(this);  //通知垃圾回收程序不在自动释放
		}

		protected virtual void Dispose(bool isDisposing) 
		{
			// Only the isDisposing path releases anything; with isDisposing false this method does
			// nothing at all.
			if (isDisposing) 
			{
				try 
				{
					// ReleaseManaged runs inside try, so the finally below disposes the handle
					// wrapper even if ReleaseManaged throws.
					ReleaseManaged();
				} 
				finally 
				{
					// Runs whether or not ReleaseManaged completed, so the handle wrapper is
					// always disposed on the explicit path.
					m_native.Dispose();
				}
			}
		}
		/// <summary>
		/// 释放额外的资源
		/// </summary>
		public void ReleaseManaged()
		{		
		}

		#endregion

		/// <summary>
		/// Wraps the native theme list of a map or layer; the list belongs to its owner, so this
		/// wrapper does not free it.
		/// </summary>
		public unsafe Themes(IntPtr handle)
		{
			// The IntPtr is cast back to a typed native list pointer and kept in the handle object
			// whose Target_ every member above tests before calling the native side.
			m_native = new ThemesHandle((CGThemes*)handle.ToPointer());
			m_native.SetFreeFlag(false);
		}

		/// <summary>
		/// Wraps a native theme in the managed class of its kind; a kind without a wrapper here
		/// gives null.
		/// </summary>
		unsafe private static Theme CreateThemeByHandle(GTheme* pTheme)
		{
			// A null pointer returns before the native type query, which needs a real theme to
			// read from.
			if (pTheme == null)
			{
				return null;
			}
			IntPtr handle = new IntPtr(pTheme);
			// The native type code is cast to ThemeType by numeric value, so both enums must keep
			// the same codes for the right wrapper to be chosen. Each case wraps the same pointer
			// in the class for that kind.
			switch ((ThemeType)GTheme_GetType(pTheme))
			{
				case ThemeType.SimpleTheme:
					return new SimpleTheme(handle);
				case ThemeType.UniqueTheme:
					return new UniqueTheme(handle);
				case ThemeType.RangeTheme:
					return new RangeTheme(handle);
				// The multi-expression kind maps onto MultiClassTheme, whose Type reports
				// MultiExpClassTheme back, so the kind survives the round trip.
				case ThemeType.MultiExpClassTheme:
					return new MultiClassTheme(handle);
				case ThemeType.DotDensityTheme:
					return new DotDensityTheme(handle);
				case ThemeType.FourColorTheme:
					return new FourColorTheme(handle);
				case ThemeType.RandomTheme:
					return new RandomTheme(handle);
				// Raster kinds get their own wrapper classes rather than the vector ones built in
				// the cases above.
				case ThemeType.RasterRangeTheme:
					return new RasRangeTheme(handle);
				case ThemeType.RasterUniqueTheme:
					return new RasUniqueTheme(handle);
				case ThemeType.RasterRGBTheme:
					return new RasRGBTheme(handle);
				// Any code without a case, including values unknown to ThemeType, gives null
				// rather than a generic wrapper.
				default:
					return null;
			}
		}
	}/* public class Themes*/

	///<summary>
	///主题的基类
	///</summary>
	///<remarks>主题定义了图件的显示方法，不同类型主题可对图层进行不同风格的显示</remarks>
	///
	 public abstract  class Theme
	{
		/// <summary>
		/// The raw native pointer behind a theme; each subclass supplies it from the pointer it
		/// stores.
		/// </summary>
		abstract public IntPtr Handle
		
		{	 get; }
		///<summary>
		///获取主题类型
		///</summary> 
		abstract public ThemeType Type
		{
			get;
		}

		/// <summary>
		/// 序列化(利用XML)。
		///</summary>
		abstract public string ToXML();

		/// <summary>
		/// 反序列化(利用XML)。
		///</summary>
		///<returns>成功则返回true，否则返回false</returns>
		///<param name="strXML">主题的XML字符包</param>
		[return: MarshalAs(UnmanagedType.U1)]
		abstract public bool FromXML(
			string strXML
			);

		/// <summary>
		///获取或设置主题是否可见
		///</summary> 
		public virtual bool Visible
		{
			 [return: MarshalAs(UnmanagedType.U1)]  
			
			get
			{
				// The base always reports visible and its setter discards the value, so a subclass
				// has to override both accessors for visibility to be stored anywhere.
				return true
					;
			}
			[param: MarshalAs(UnmanagedType.U1)]  
			set
			{
			}
		}

      	/// <summary>
		/// 主题名的获取与设置
		///</summary>
		///<remarks>图件可包含多个主题，主题名作为检索主题对象的索引值。一个主题集合内包含的主题名不能重名。</remarks>
		virtual public string Name
		{
			get
			{
				// The base name is empty and assignments are dropped, so without an override every
				// theme reports the same empty name.
				return string.Empty
					;
			}
			set
			{
			}
		}

		/// <summary>
		/// 获取主题是否为基础主题
		///</summary>
		public virtual bool IsBaseTheme
		{
			 [return: MarshalAs(UnmanagedType.U1)]  
			
			get
			{
				// The base reports false; only an override can mark a theme as a base theme.
				return false
					;
			}
		}


	} /*public abstract class Theme*/

	///<summary>
	///矢量主题的基类
	///</summary>
	///<remarks>主题定义了图件的显示方法，不同类型主题可对图层进行不同风格的显示,比如独立符号专题图、唯一值专题图等</remarks>
	///
    public abstract class VectorTheme : Theme
	{
		///<remarks>此模块为矢量主题类共有成员变量及方法的实现</remarks>
		public bool m_isFree;
        /// <summary>
        /// Common untyped view of the native theme, set by WrapTheme and cleared by DeleteTheme.
        /// Each subclass also keeps a typed pointer to the same address, and the two must stay in
        /// step.
        /// </summary>
        private protected unsafe GVectorTheme* m_native = null;
		/// <summary>
		/// Every native call in the concrete theme classes is gated on this pointer being non-null
		/// and passing Module1.IsHandleValid; while it is null, those members return their failure
		/// values or do nothing.
		/// </summary>
		private protected unsafe CGeoMapListener* m_listener = null;
        
		/// <summary>
		/// 获得主题的句柄
		/// </summary>
		unsafe public override IntPtr Handle 
		{
			get
			{
				IntPtr hRet;
				// A null native pointer becomes IntPtr.Zero, which is what a wrapper reports after
				// DeleteTheme has cleared it.
				IntPtr mp=new IntPtr(m_native);
				hRet=mp;
				return hRet;;
			}
		}

		/// <summary>
		/// 序列化(利用XML)。An empty string when there is no native theme or nothing comes back.
		///</summary>
		unsafe public override string ToXML()
		{
			// ToXML checks only the common pointer, not the listener that the typed members check.
			if (m_native == null)
			{
				return string.Empty;
			}
			// The native call returns an ANSI character pointer; a null result is handled the same
			// way as a missing theme, giving an empty string.
			sbyte* pXml = GVectorTheme_ToXML(m_native);
			if (pXml == null)
			{
				return string.Empty;
			}
			// Converted with the module's ANSI helper into a managed string.
			return UnManagedString2ManagedStringA(pXml);
		}

		/// <summary>
		/// 反序列化(利用XML)。The text crosses as a temporary ANSI copy, freed after the call.
		///</summary>
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public override bool FromXML(string strXML)
		{
			// A null string is rejected before conversion, so the native parser never gets a null
			// text; an empty string still goes through.
			if (m_native == null || strXML == null)
			{
				return false;
			}
			sbyte* pXml = ManagedString2UnmanagedStringA(strXML);
			// The native result is kept before freeing, so the temporary copy is released whether
			// or not parsing succeeded.
			int iRet = GVectorTheme_FromXML(m_native, pXml);
			if (pXml != null)
			{
				GlobalFree((void*)pXml);
			}
			// Only a positive native result counts as success; 0 or a negative value gives false.
			return iRet > 0;
		}

		/// <summary>
		/// Wraps a native theme (the derived class's typed pointer) that its theme list or layer owns.
		///</summary>
		private protected unsafe void WrapTheme(void* pTheme)
		{
			// The derived class's typed pointer arrives as void* and is stored as the shared
			// GVectorTheme pointer, so both fields refer to the same native object.
			m_native = (GVectorTheme*)pTheme;
			// Wrapping never takes ownership; m_isFree is public, and only after it is set to true
			// will DeleteTheme delete the native object.
			m_isFree = false;
		}

		/// <summary>
		/// Deletes the native theme (the derived class's typed pointer) when this wrapper owns it, and
		/// clears the common pointer.
		///</summary>
		private protected unsafe void DeleteTheme(void* pTheme)
		{
			// Deletion needs both the ownership flag and a non-null pointer, so a wrapper that
			// never owned its theme, or was already destroyed, deletes nothing.
			if (m_isFree && pTheme != null)
			{
				Module1.delete(pTheme);
			}
			// Cleared in every case, so later calls to ToXML, FromXML and Handle see a null
			// pointer and take their empty, false or zero branches.
			m_native = null;
		}
	} /*public abstract class VectorTheme*/

	/// <summary>
	/// 简单显示主题
	///</summary>
	///<remarks>简单显示主题是一种最简单的矢量主题。它简单、快速，而且为了节省空间不使用 Theme Item。
	///简单显示主题的优点是少占内存（只能绘属性数据库的图层）
	///</remarks>
	///
    public partial class SimpleTheme : VectorTheme, IDisposable
    {
        #region Members
        /// <summary>
        ///上下文指针，指向原生dll中定义的结构
        /// </summary>
        private unsafe CGSimpleTheme* m_ptNative = null;
        /// <summary>
        /// 简单显示主题可能是地图对象的属性，也可能是图层对象的属性
        /// </summary>
        private object m_parent = null;
        /// <summary>
        /// Wraps a native theme owned by its theme list or layer; this wrapper does not free it.
        /// </summary>
        public unsafe SimpleTheme(IntPtr handle)
        {
            // The typed pointer is stored first, then the same address goes to WrapTheme for the
            // common pointer; from here on both refer to one native object.
            m_ptNative = (CGSimpleTheme*)handle.ToPointer();
            WrapTheme(m_ptNative);
        }
        /// <summary>
        /// Frees the native theme only when this wrapper owns it; both pointers are cleared in every
        /// case, so a second call does nothing.
        /// </summary>
        private unsafe void DestroyMap()
        {
            // DeleteTheme receives the typed pointer and clears the common one; the next line then
            // clears the typed one.
            DeleteTheme(m_ptNative);
            m_ptNative = null;
        }
        /// <summary>
        /// 获取主题类型
        /// </summary>
        public override ThemeType Type => ThemeType.SimpleTheme;
        #endregion

        #region IDisposable 成员
        /// <summary>
        /// 默认的Dispose函数
        /// </summary>
        public void Dispose() 
        {
             // Explicit disposal passes true, which still ends in DestroyMap through
             // DestroyNativeObject.
             Dispose(true);
             GC.SuppressFinalize(this);  //通知垃圾回收程序不在自动释放
        }

         protected virtual void Dispose(bool isDisposing) 
         {
             // Both branches reach DestroyMap, directly or through DestroyNativeObject, so the
             // outcome does not depend on isDisposing, and a repeated call finds null pointers and
             // does nothing.
             if (isDisposing) 
             {
                 DestroyNativeObject();
             }
             else 
             {
                 DestroyMap();
             } 
        }

        /// <summary>
        /// 释放非托管的资源
        /// </summary>
        private void DestroyNativeObject()
        {
            DestroyMap();
        }

        #endregion
    }//SimpleTheme

    /// <summary>
    /// 四色图主题
    ///</summary>
    ///<remarks>应用四色图定理，显示四柔图（即相邻的要素显示不同的颜色）主题。 </remarks>
    ///
    public partial class FourColorTheme : VectorTheme, IDisposable 
    {
        #region Members
        /// <summary>
        ///上下文指针，指向原生dll中定义的结构 
        /// </summary>
        private unsafe CGFourColorTheme* m_ptNative = null;
        /// <summary>
        /// 四色图主题可能是地图对象的属性，也可能是图层对象的属性
        /// </summary>
        private object m_parent = null;
        /// <summary>
        /// Wraps a native theme owned by its theme list or layer; this wrapper does not free it.
        /// </summary>
        public unsafe FourColorTheme(IntPtr handle)
        {
            // Same pairing of typed and common pointers as the other theme wrappers, with
            // ownership cleared by WrapTheme.
            m_ptNative = (CGFourColorTheme*)handle.ToPointer();
            WrapTheme(m_ptNative);
        }
        /// <summary>
        /// Frees the native theme only when this wrapper owns it; both pointers are cleared in every
        /// case, so a second call does nothing.
        /// </summary>
        private unsafe void DestroyMap()
        {
            DeleteTheme(m_ptNative);
            m_ptNative = null;
        }
        /// <summary>
        /// 获取主题类型
        /// </summary>
        public override ThemeType Type => ThemeType.FourColorTheme;
        #endregion

        #region 公共方法

        /// <summary>
        /// 取得四色信息数组，数组的长度是图层个数（图层不包括注记层）。 
        /// </summary>
        ///<returns>成功则返回四色信息数组，否则返回null</returns>
        unsafe public int[] GetClrInfo()
        {
            // Builds a managed array from the native four-colour info block; every early exit
            // returns null, so null covers both a theme that isn't ready and a native failure.
            int[] iRets = null;

            GFourClrInfo* pclrInfo = null;
            int iLen = 0;
            pclrInfo = null;
            iRets = null;
            // 检查环境是否可用
            if (m_ptNative == null || m_listener == null)
            {
                // With no typed pointer or no listener the result is null, the same as when the
                // native side gives no info.
                return iRets;
            }
            // 检查句柄是否可用
            if (!Module1.IsHandleValid(m_listener))
            {
                return iRets;
            }

            // 调用Native函数
            pclrInfo = FourColorTheme_GetClrInfo(m_ptNative);

            // A null info block means the native side produced no colour info, so there is nothing
            // to copy.
            if (pclrInfo == null)
            {
                return iRets;
            }

            // The element count is read as an int at byte offset 64 of the returned block, while
            // the ints themselves are copied from the block's start. For example, if that int
            // reads 3, the first 12 bytes become a three-element array.
            iLen = ((int*)((byte*)pclrInfo + 64))[0];
             
            // A count of zero or below returns null rather than an empty array, so callers have to
            // test for null only.
            if (iLen <= 0) return null;
            
            //用于返回
            iRets = new int[iLen];
            if (iRets == null) return null;

            //内存拷贝
            Marshal.Copy((IntPtr)pclrInfo, iRets, 0, iLen);

            // Marshal.Copy fills a managed array, so the result no longer refers to the native
            // block.
            return iRets;
        }//GetClrInfo

        /// <summary>
        /// 根据矢量类创建四色主题对象。 
        /// </summary>
        ///<returns>创建是否成功，如果成功则返回零，否则返回-1，-2或-3</returns>
        ///<param name="xcls">矢量类</param>
        unsafe public int Make(
            GeoDataBase.IVectorCls xcls
            )
        {
            // ret starts at 0 and each guard below returns that value unchanged; only when all
            // guards pass is the native result returned.
            int ret = 0;

            // 检查环境是否可用
            if (m_ptNative == null || m_listener == null || xcls == null)
            {
                return ret;
            }
            // 检查句柄是否可用
            if (!Module1.IsHandleValid(m_listener))
            {
                return ret;
            }

            CAttributeSpace* xclsPtr = null;
            // The vector class's Handle is taken as a pointer to the native attribute space handed
            // to the native Make.
            IntPtr pXcls = xcls.Handle;
            xclsPtr = (CAttributeSpace*)pXcls.ToPointer();

            // 调用Native方法Make
            ret = FourColorTheme_Make(m_ptNative, xclsPtr);

            // The native code comes back as is, with no mapping to bool, unlike most members of
            // these classes.
            return ret;
        }
        #endregion
        #region IDisposable 成员

        /// <summary>
        /// 默认的Dispose函数
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool isDisposing)
        {
            // Both branches end in DestroyMap, so either path clears the pointers and deletes the
            // native theme only when owned.
            if (isDisposing)
            {
                DestroyNativeObject();
            }
            else
            {
                DestroyMap();
            }
        }
        /// <summary>
        /// 释放非托管数据
        /// </summary>
        private void DestroyNativeObject()
        {
            DestroyMap();
        }
        #endregion
    }//class : FourColorTheme
    /// <summary>
    /// 要素属性唯一值专题
    ///</summary>
    ///<remarks>用唯一值表达式构成的专题。根据要素属性字段的值，产生唯一值表达式，根据值表达式，进行显示和绘图，例如对土地利用图，“代码＝2”，以此可表示一种土地利用类型。<br/>
    ///计有两个构成要素：样式表达式，它由唯一值表达式构成；样式，它由使用者来定义。
    ///</remarks>
    ///
    public partial class UniqueTheme : VectorTheme, IDisposable 
    {
        #region Members
        /// <summary>
        ///上下文指针，指向原生dll中定义的结构
        /// </summary> 
        private unsafe CGUniqueTheme* m_ptNative = null;
        /// <summary>
        ///要素属性唯一值专题可能是地图对象的属性，也可能是图层对象的属性
        /// </summary>
        private object m_parent = null;
        /// <summary>
        /// Wraps a native theme owned by its theme list or layer; this wrapper does not free it.
        /// </summary>
        public unsafe UniqueTheme(IntPtr handle)
        {
            // Typed and common pointers are set to the same address, and WrapTheme clears the
            // ownership flag.
            m_ptNative = (CGUniqueTheme*)handle.ToPointer();
            WrapTheme(m_ptNative);
        }
        /// <summary>
        /// Frees the native theme only when this wrapper owns it; both pointers are cleared in every
        /// case, so a second call does nothing.
        /// </summary>
        private unsafe void DestroyMap()
        {
            DeleteTheme(m_ptNative);
            m_ptNative = null;
        }
        /// <summary>
        /// 获取主题类型
        /// </summary>
        public override ThemeType Type => ThemeType.UniqueTheme;
        #endregion
        #region IDisposable 成员
        /// <summary>
        /// 默认的Dispose函数
        /// </summary>
        public void Dispose() 
        {
            Dispose(true);
            GC.SuppressFinalize(this);  //通知垃圾回收程序不在自动释放
        }

        protected virtual void Dispose(bool isDisposing) 
        {
            // Both branches reach DestroyMap, so disposing clears the pointers whatever
            // isDisposing is.
            if (isDisposing) 
            {
                DestroyNativeObject();
            }
            else 
            {
                DestroyMap();
            } 
        }
        /// <summary>
        /// 释放额外的资源
        /// </summary>
        private void DestroyNativeObject()
        {
            DestroyMap();
        }

        #endregion
        #region 公共属性  

        /// <summary>
        /// 要素属性唯一值专题专题的表达式
        /// </summary>
        unsafe public string Expression
        {
            set
            {
                // 检查环境是否可用
                if (m_ptNative == null || m_listener == null || value == null)
                {
                    return;
                }
                // 检查句柄是否可用
                if (!Module1.IsHandleValid(m_listener))
                {
                    return;
                }

                // The value is copied to a temporary ANSI string for the native call; a setter has
                // no result, so callers can't tell a skipped assignment from a made one.
                sbyte* exp = ManagedString2UnmanagedStringA(value);

                UniqueTheme_put_Expression(m_ptNative, exp);

                // Only a non-null copy is freed, after the native setter has returned.
                if (exp != null)
                {
                    GlobalFree((void*)exp);
                }
            }
            get
            {
                string strRet;
                sbyte* exp = null;

                // 检查环境是否可用
                if (m_ptNative == null || m_listener == null)
                {
                    return string.Empty;
                }
                // 检查句柄是否可用
                if (!Module1.IsHandleValid(m_listener))
                {
                    return string.Empty;
                }

                // 调用Native方法取得属性
                exp = UniqueTheme_get_Expression(m_ptNative);

                // A null native string reads as empty, the same value the guards above return.
                if (exp != null)
                {
                    // new string(sbyte*) copies bytes up to the terminating zero into a managed
                    // string.
                    strRet = new string(exp);
                }
                else
                {
                    strRet = string.Empty;
                }

                return strRet;
            }
        }

        /// <summary>
        /// 要素属性唯一值专题专题的样式的个数
        /// </summary>
        unsafe public int Count
        {
            get
            {
				int iRet;

				// 检查环境是否可用
				if (m_ptNative == null || m_listener == null)
				{
					// -1 marks a theme that isn't ready and keeps it apart from a real count of 0.
					return -1;
				}
				// 检查句柄是否可用
				if (!Module1.IsHandleValid(m_listener))
				{
					return -1;
				}

				// 调用Native方法取得属性
				iRet = UniqueTheme_Size(m_ptNative);

                return iRet;
            }
        }

        /// <summary>
        /// 没有被专题化的要素应怎样被显示，是用唯一值信息的第一个样式显示，还是依图层自身的信息显示，对于相邻的唯一值，可以启用该属性。
        /// </summary>
        unsafe public AllOtherDataItemInfoSource AllOtherDataItemInfoSource
        {
            set
            {
                // 检查环境是否可用
                if (m_ptNative == null || m_listener == null)
                {
                    return;
                }
                // 检查句柄是否可用
                if (!Module1.IsHandleValid(m_listener))
                {
                    return;
                }

                // The managed enum is cast to the native enum of the same name by numeric value,
                // so both must share their codes.
                UniqueTheme_put_AllOtherDataItemInfoSource(m_ptNative, (global::AllOtherDataItemInfoSource)value);

                return;
            }
            get
            {
                AllOtherDataItemInfoSource eRet;

                // 检查环境是否可用
                if (m_ptNative == null || m_listener == null)
                {
                    // When not ready, this getter reports DefaultThemeInfo, while RangeTheme and
                    // MultiClassTheme report DataItemIntrinsicInfo in the same case.
                    return AllOtherDataItemInfoSource.DefaultThemeInfo;
                }
                // 检查句柄是否可用
                if (!Module1.IsHandleValid(m_listener))
                {
                    return AllOtherDataItemInfoSource.DefaultThemeInfo;
                }

                // 调用Native方法取得属性
                eRet = (AllOtherDataItemInfoSource)UniqueTheme_get_AllOtherDataItemInfoSource(m_ptNative);

                // The native value is cast back to the managed enum by its number.
                return eRet;
            }
        }

        #endregion      
        #region 公共方法

        /// <summary>
		///移除指定表达式的样式,成功则返回true
		///</summary>
		///<returns>成功则返回true，否则返回false</returns>
		///<param name="value">需要移除的样式的表达式</param>
		/// 
        [return: MarshalAs(UnmanagedType.U1)]  
    
         unsafe public bool Remove(String value)
        {
			sbyte* strExp =null; 
			bool bRet;

			Int32 iRet=0;
			strExp = null;
			// 检查环境是否可用
			if (m_ptNative == null || m_listener == null || value == null)
			{
				return false ;
			}
			// 检查句柄是否可用
			if (!Module1.IsHandleValid(m_listener))
			{
				return false ;
			}
		
			// 调用Native方法取得属性
			strExp = ManagedString2UnmanagedStringA(value);
			// The expression crosses as a temporary ANSI copy, which is freed once the native
			// removal returns; matching the expression to a style is left to the native call.
			iRet = UniqueTheme_RemoveByExpression(m_ptNative, strExp);
			if (strExp != null)
			{
				GlobalFree((void*)strExp);
			}

			// A positive native result means a style was removed; anything else gives false.
			bRet = (iRet>0?true:false);              

			return (bRet);
        }

        /// <summary>
        /// 移除指定索引的样式,成功则返回true
        ///</summary>
		///<returns>成功则返回true，否则返回false</returns>
		///<param name="index">要移除的样式的索引</param>
		/// 
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public bool Remove(
            Int32 index
            )
        {
			bool bRet;

			Int32 iRet=0;
			// 检查环境是否可用
			if (m_ptNative == null || m_listener == null)
			{
				bRet=false; 
			} 
			else
			{
				// 检查句柄是否可用
				if (!Module1.IsHandleValid(m_listener))
				{
					bRet=false; 
				}
				else
				{
					// 调用Native方法取得属性
					iRet = UniqueTheme_RemoveByIndex(m_ptNative, index);
					// Unlike RangeTheme.Remove, no Count check is made first, so the native call
					// decides how any index is handled, and a positive result means success.
					bRet = (iRet>0?true:false);   
				}
			}
			return (bRet);
        }

        /// <summary>
        /// 指定表达式获得样式对象的索引
        /// </summary>
		///<returns>成功则返回索引，否则返回-1</returns>
		///<param name="value">样式对象的模板</param>
		/// 
		unsafe public Int32 IndexOf(
            String value
            )
        {
            sbyte* strFtn = null;
            Int32 iRet;
            Int32 cRetCode = 0;
            strFtn = null;

            // 检查环境是否可用
            if (m_ptNative == null || m_listener == null || value==null)
            {
                // A null expression returns -1, while an empty one still goes to the native
                // lookup.
                return -1;
            }
            // 检查句柄是否可用
            if (!Module1.IsHandleValid(m_listener))
            {
                return -1;
            }

            // 调用Native方法取得属性
            strFtn = ManagedString2UnmanagedStringA(value);
            // Converted and freed the same way as in Remove(string).
            iRet = UniqueTheme_IndexOfByExpression(m_ptNative, strFtn);
            if (strFtn != null)
            {
                GlobalFree((void*)strFtn);
            }

			// The native result is passed back unchanged, whatever the native side returns for no
			// match.
			cRetCode=iRet;

            return cRetCode;
        }
        #endregion
     }/* public  class UniqueTheme*/
    /// <summary>
    /// 范围专题
    /// </summary> 
    ///<remarks>
    /// 用范围式表达式构成的专题。例如，“人口>=20000”。<br/>
    /// 它由范围式表达式构成，由各个范围的样式
    /// 生成范围专题后，在显示（或地图浏览打开地图时）用样式进行绘图。<br/>
    /// 也可批量转换样式，按样式用户数据（UserData易性域）的BBLONG属性的值进行代码转换。
    ///</remarks>
    ///
    public partial class RangeTheme : VectorTheme, IDisposable
    {
        #region Members
        /// <summary>
        ///上下文指针，指向原生dll中定义的结构 
        /// </summary>
        private unsafe CGRangeTheme* m_ptNative = null;
        /// <summary>
        ///范围专题可能是地图对象的属性，也可能是图层对象的属性
        /// </summary>
        private object m_parent = null;
        /// <summary>
        /// Wraps a native theme owned by its theme list or layer; this wrapper does not free it.
        /// </summary>
        public unsafe RangeTheme(IntPtr handle)
        {
            // Typed and common pointers are paired as in the other theme wrappers.
            m_ptNative = (CGRangeTheme*)handle.ToPointer();
            WrapTheme(m_ptNative);
        }
        /// <summary>
        /// Frees the native theme only when this wrapper owns it; both pointers are cleared in every
        /// case, so a second call does nothing.
        /// </summary>
        private unsafe void DestroyMap()
        {
            DeleteTheme(m_ptNative);
            m_ptNative = null;
        }
        /// <summary>
        /// 获取主题类型
        /// </summary>
        public override ThemeType Type => ThemeType.RangeTheme;
        #endregion
        #region IDisposable 成员
        /// <summary>
        /// 默认的Dispose函数
        /// </summary>
        public void Dispose() 
        {
            Dispose(true);
            GC.SuppressFinalize(this);  //通知垃圾回收程序不在自动释放
        }
        protected virtual void Dispose(bool isDisposing) 
        {
            if (isDisposing) 
            {
                DestroyNativeObject();
            }
            else 
            {
                DestroyMap();
            } 
        }
        /// <summary>
        /// 释放非托管资源
        /// </summary>
        private void DestroyNativeObject()
        {
            DestroyMap();
        }

        #endregion
        #region 公共属性  
        /// <summary>
        /// 要素属性范围专题专题的表达式
        /// </summary>
        unsafe public string Expression
        {
            set
            {
                // 检查环境是否可用
                if (m_ptNative == null || m_listener == null || value == null)
                {
                    return;
                }
                // 检查句柄是否可用
                if (!Module1.IsHandleValid(m_listener))
                {
                    return;
                }

                sbyte* exp = ManagedString2UnmanagedStringA(value);
                // Unlike UniqueTheme, a failed conversion stops here, so the native setter never
                // receives a null expression.
                if (exp == null)
                {
                    return;
                }

                RangeTheme_put_Expression(m_ptNative, exp);

                // The copy is known to be non-null at this point, so it is freed without a check.
                GlobalFree((void*)exp);
            }
            get
            {
                string strRet;
                sbyte* exp = null;

                // 检查环境是否可用
                if (m_ptNative == null || m_listener == null)
                {
                    return string.Empty;
                }
                // 检查句柄是否可用
                if (!Module1.IsHandleValid(m_listener))
                {
                    return string.Empty;
                }

                // 调用Native方法取得属性
                exp = RangeTheme_get_Expression(m_ptNative);

                if (exp != null)
                {
                    // Copied up to the terminating zero byte; a null native pointer reads as empty
                    // instead.
                    strRet = new string(exp);
                }
                else
                {
                    strRet = string.Empty;
                }

                return strRet;
            }
        }
        /// <summary>
        /// 要素属性范围专题专题的样式的个数
        /// </summary>
        unsafe public int Count
        {
            get
            {
				Int32 iRet;

				// 检查环境是否可用
				if (m_ptNative == null || m_listener == null)
				{
					// -1 for a theme that isn't ready. Remove tests its index against this before
					// its own handle check, so an invalid listener already fails there.
					iRet= -1;
				}
				else
				{
					// 检查句柄是否可用
					if (!Module1.IsHandleValid(m_listener))
					{
						iRet=-1; 
					}
					else
					{
						// 调用Native方法取得属性
						iRet = RangeTheme_Size(m_ptNative);
					}
				}
				return iRet;
            }
        }
        /// <summary>
        /// 没有被专题化的要素应怎样被显示，是用范围信息的第一个样式显示，还是依图层自身的信息显示，对于相邻的范围，可以启用该属性。
        /// </summary>
        unsafe public AllOtherDataItemInfoSource AllOtherDataItemInfoSource
        {
            set
            {
                // 检查环境是否可用
                if (m_ptNative == null || m_listener == null)
                {
                    return;
                }
                // 检查句柄是否可用
                if (!Module1.IsHandleValid(m_listener))
                {
                    return;
                }

                // Cast by numeric value to the native enum of the same name.
                RangeTheme_put_AllOtherDataItemInfoSource(m_ptNative, (global::AllOtherDataItemInfoSource)value);

                return;
            }
            get
            {
                AllOtherDataItemInfoSource eRet;

                // 检查环境是否可用
                if (m_ptNative == null || m_listener == null)
                {
                    // DataItemIntrinsicInfo is the fallback here, while UniqueTheme falls back to
                    // DefaultThemeInfo.
                    return AllOtherDataItemInfoSource.DataItemIntrinsicInfo;
                }
                // 检查句柄是否可用
                if (!Module1.IsHandleValid(m_listener))
                {
                    return AllOtherDataItemInfoSource.DataItemIntrinsicInfo;
                }
                
                // 调用Native方法取得属性
                eRet = (AllOtherDataItemInfoSource)RangeTheme_get_AllOtherDataItemInfoSource(m_ptNative);
                                
                return eRet;
            }
        }
        #endregion      
        #region 公共方法
        /// <summary>
        ///移除指定索引的样式,成功则返回true，否则返回false
        ///</summary>
        /// 
        [return: MarshalAs(UnmanagedType.U1)] 
        unsafe public bool  Remove(
            Int32 index
            )
        {
			bool bRet;

			// With Count 4, indexes 0 to 3 reach the native call, while -1 or 4 return false
			// without one. Count makes its own native call, so the bound is read fresh.
			Int32 iRet=0;
			// 检查环境是否可用
			if (m_ptNative == null || m_listener == null || index < 0 || index >= Count)
			{
				bRet=false; 
			}
			else
			{
				// 检查句柄是否可用
				if (!Module1.IsHandleValid(m_listener))
				{
					bRet=false;    
				}
				else
				{
					// 调用Native方法取得属性
					iRet = RangeTheme_RemoveByIndex(m_ptNative, index);

					// A positive native result means the style at that index was removed.
					bRet = (iRet>0?true:false);               
				}
			}
			return (bRet);
        }

        /// <summary>
        /// 指定表达式获得样式对象的索引,成功则返回索引，否则返回-1
        /// </summary>
        ///<param name="value">样式对象的模板</param>
        /// 
        unsafe public Int32 IndexOf(
            String value
            )
        {
			// -1 is the result for every early exit, including a null or empty expression;
			// UniqueTheme.IndexOf would pass an empty one on.
			Int32 iRet = -1;
			// 检查环境是否可用
			if (m_ptNative == null || m_listener == null|| string.IsNullOrEmpty(value))
			{
				return (iRet);
			}
			else
			{
				// 检查句柄是否可用
				if (!Module1.IsHandleValid(m_listener))
				{
					return (iRet);
				}
				else
				{		
					sbyte* strFtn = null;
					strFtn = ManagedString2UnmanagedStringA(value);
					// The native lookup runs only with a real ANSI copy, which is freed before the
					// index is returned.
					if (strFtn != null)
					{
						iRet = RangeTheme_IndexOfByExpression(m_ptNative, strFtn);
						GlobalFree((void*)strFtn);

						return (iRet);
					}
					else
					{
						return (iRet);
					}                        
				}				
			}
        }
        #endregion
     }/* public  class RangeTheme*/

    /// <summary>
    /// 复合专题
    /// </summary>
    public partial class MultiClassTheme : VectorTheme, IDisposable 
    {
        #region Members
        /// <summary>
        ///上下文指针，指向原生dll中定义的结构
        /// </summary> 
        private unsafe CGMultiClassTheme* m_ptNative = null;
        /// <summary>
        ///复合专题可能是地图对象的属性，也可能是图层对象的属性
        /// </summary>
        private object m_parent = null;
        /// <summary>
        /// Wraps a native theme owned by its theme list or layer; this wrapper does not free it.
        /// </summary>
        public unsafe MultiClassTheme(IntPtr handle)
        {
            // Typed and common pointers are paired as in the other theme wrappers.
            m_ptNative = (CGMultiClassTheme*)handle.ToPointer();
            WrapTheme(m_ptNative);
        }
        /// <summary>
        /// Frees the native theme only when this wrapper owns it; both pointers are cleared in every
        /// case, so a second call does nothing.
        /// </summary>
        private unsafe void DestroyMap()
        {
            DeleteTheme(m_ptNative);
            m_ptNative = null;
        }
        /// <summary>
        /// 获取主题类型
        /// </summary>
        public override ThemeType Type => ThemeType.MultiExpClassTheme;
        #endregion
        #region IDisposable 成员
        /// <summary>
        /// 默认的Dispose函数
        /// </summary>
        public void Dispose() 
        {
            Dispose(true);
            GC.SuppressFinalize(this);  //通知垃圾回收程序不在自动释放
        }

        protected virtual void Dispose(bool isDisposing) 
        {
            if (isDisposing) 
            {
                DestroyNativeObject();
            }
            else 
            {
                DestroyMap();
            } 
        }
        /// <summary>
        /// 释放额外的资源
        /// </summary>
        private void DestroyNativeObject()
        {
            DestroyMap();
        }

        #endregion
        #region 公共属性
        /// <summary>
        /// 专题复合表达式的总数
        /// </summary>
        unsafe public int ExpCount
        {
            get
            {
                // 检查环境是否可用
                if (m_ptNative == null || m_listener == null)
                {
                    return -1;
                }
                // 检查句柄是否可用
                if (!Module1.IsHandleValid(m_listener))
                {
                    return -1;
                }

                // Number of classification expressions; GetExpression and ExchangeExpressions
                // bound their indexes by this value.
                int expNum = MultiClassTheme_GetExpCount(m_ptNative);
                
                return expNum;
            }
        }
        /// <summary>
        /// 专题子项（样式）的总数
        /// </summary>
        unsafe public Int32 ItemCount
        {
            get
            {
                // 检查环境是否可用
                if (m_ptNative == null || m_listener == null)
                {
                    return -1;
                }

                // 检查句柄是否可用
                if (!Module1.IsHandleValid(m_listener))
                {
                    return -1;
                }

                // Total of style sub-items as counted by the native side; the -1 above marks a
                // theme that isn't ready.
                Int32 itemNum = MultiClassTheme_GetItemCount(m_ptNative);
                
                return itemNum;
            }
        }
        /// <summary>
        /// 没有被专题化的要素应怎样被显示，是用唯一值信息的第一个样式显示，还是依图层自身的信息显示，对于相邻的唯一值，可以启用该属性。
        /// </summary>
        unsafe public AllOtherDataItemInfoSource AllOtherDataItemInfoSource
        {
            set
            {
                // 检查环境是否可用
                if (m_ptNative == null || m_listener == null)
                {
                    return;
                }

                // 检查句柄是否可用
                if (!Module1.IsHandleValid(m_listener))
                {
                    return;
                }

                // Cast by numeric value to the native enum of the same name.
                MultiClassTheme_put_AllOtherDataItemInfoSource(m_ptNative, (global::AllOtherDataItemInfoSource)value);
                return;
            }
            get
            {
                AllOtherDataItemInfoSource eRet;

                // 检查环境是否可用
                if (m_ptNative == null || m_listener == null)
                {
                    // Same fallback as RangeTheme, DataItemIntrinsicInfo.
                    return AllOtherDataItemInfoSource.DataItemIntrinsicInfo; ;
                }

                // 检查句柄是否可用
                if (!Module1.IsHandleValid(m_listener))
                {
                    return AllOtherDataItemInfoSource.DataItemIntrinsicInfo; ;
                }

                // 调用Native方法取得属性
                eRet = (AllOtherDataItemInfoSource)MultiClassTheme_get_AllOtherDataItemInfoSource(m_ptNative);
                
                return eRet;
            }
        }
        #endregion      
        #region 公共方法

        /// <summary>
        /// 添加分类表达式
        /// </summary>
        ///<returns> 返回表达式的索引，出错时返回-1</returns>
        ///<param name="exp">分类表达式</param>
        ///<param name="type">样式表达式类型</param>
        unsafe public Int32 AppendExpression(
            String exp,
            ClassItemType type
            )
        {
			Int32 iRet;
			sbyte* pszFeature = null;
			// 检查环境是否可用
			if (m_ptNative == null || m_listener == null || exp == null)
			{
				return -1;
			}

			// 检查句柄是否可用
			if (!Module1.IsHandleValid(m_listener))
			{
				return -1;
			}
			pszFeature = ManagedString2UnmanagedStringA(exp);
			// The item type is cast by numeric value to the native enum and sent with the
			// expression; the index the native side returns is passed back unchanged.
			iRet = MultiClassTheme_AppendExpression(m_ptNative, pszFeature, (global::ClassItemType)type);

			if (pszFeature != null)
			{
				// The copy is freed after the native call, whatever it returned.
				GlobalFree((void*)pszFeature);
			}
            return iRet;
        }

        /// <summary>
        /// 移除表达式和匹配该表达式的所有子项（样式）
        /// </summary>
        ///<returns>成功则返回true，否则返回false</returns>
        ///<param name="exp">分类表达式</param>
        /// 
        [return: MarshalAs(UnmanagedType.U1)] 
        unsafe public bool  RemoveExpression(
            String exp
            )
        {
			bool bRet;
			sbyte* pszFeature = null;
			Int32 iRet=0;
			// 检查环境是否可用
			if (m_ptNative == null || m_listener == null || exp == null)
			{
				bRet=false; 
			}
			else
			{
				// 检查句柄是否可用
				if (!Module1.IsHandleValid(m_listener))
				{
					bRet=false; 
				}
				else
				{
					// 调用Native方法取得属性
					pszFeature = ManagedString2UnmanagedStringA(exp);
					// The expression crosses as a temporary ANSI copy and the native side removes
					// it together with its matching sub-items.
					iRet = MultiClassTheme_RemoveExpression(m_ptNative, pszFeature);
					if (pszFeature != null)
					{
						GlobalFree((void*)pszFeature);
					}

					// A positive native result means the expression was removed.
					bRet = (iRet>0?true:false);                 
				}
			}
			return (bRet);
        }

        /// <summary>
        /// 获得指定分类表达式的索引
        /// </summary>
        ///<returns> 返回表达式的索引</returns>
        ///<param name="exp">分类表达式</param>
        /// 
        unsafe public Int32 IndexOfExpression(
            String exp
            )
        {
			Int32 iRet=-1;
			sbyte* pszFeature = null;
			// 检查环境是否可用
			if (m_ptNative == null || m_listener == null || exp == null)
			{
				return iRet;
			}

			// 检查句柄是否可用
			if (!Module1.IsHandleValid(m_listener))
			{
				return iRet;
			}

			pszFeature = ManagedString2UnmanagedStringA(exp);
			// Converted and freed like the other expression lookups; the native index is returned
			// as is.
			iRet = MultiClassTheme_IndexOfExpression(m_ptNative, pszFeature);

			if (pszFeature != null)
			{
				GlobalFree((void*)pszFeature);
			}

			return iRet;
        }


        /// <summary>
        /// 获得指定索引对应的分类值
        /// </summary>
        ///<returns> 返回值的表达式</returns>
        ///<param name="index">分类表达式的索引</param>
        /// 
        unsafe public  String GetExpression(Int32 index)
        {
			// The index is bounded by ExpCount, which queries the native side again: with 2
			// expressions, indexes 0 and 1 pass and 2 returns an empty string.
			string strRet;
			sbyte* pszRet=null;

			// 检查环境是否可用
			if (m_ptNative == null || m_listener == null||index<0||index>=ExpCount)
			{
				return string.Empty;
			}

			// 检查句柄是否可用
			if (!Module1.IsHandleValid(m_listener))
			{
				return string.Empty;
			}
			pszRet = MultiClassTheme_GetExpression(m_ptNative, index);

			if (pszRet!=null)
			{
				// Copied up to the terminating zero byte; a null pointer gives an empty string.
				strRet = new string(pszRet);
			}
			else
			{
				strRet=string.Empty;
			}

			return strRet;
        }

        /// <summary>
        /// 设置专题表达式的顺序
        /// </summary>
        ///<returns>成功则返回true，否则返回false</returns>
        ///<param name="index1">表达式1的索引</param>
        ///<param name="index2">表达式2的索引</param>
        /// 
        [return: MarshalAs(UnmanagedType.U1)] 
        unsafe public bool  ExchangeExpressions(
            Int32 index1,
            Int32 index2
            )
        {
            // Both indexes are checked against ExpCount before anything changes. With 3
            // expressions, (0, 2) reaches the native swap, (0, 3) returns false, and (1, 1)
            // returns true without a native call.
            Int32 exchanged = 0;

            // 检查环境是否可用
            if (m_ptNative == null || m_listener == null)
            {
                return false;
            }

            // 检查句柄是否可用
            if (!Module1.IsHandleValid(m_listener))
            {
                return false;
            }

            // 检查index1是否有效
            if (index1 < 0 || index1 >= ExpCount)
            {
                return false;
            }

            // 检查index2是否有效
            if (index2 < 0 || index2 >= ExpCount)
            {
                return false;
            }

            // 检查index1和index2是否相等
            if (index1 == index2)
            {
                return true;
            }

            // 调用Native方法取得属性
            exchanged = MultiClassTheme_ExchangeExpressions(m_ptNative, index1, index2);

            // A positive native result means the two expressions were swapped.
            return (exchanged>0?true:false);           
        }

        /// <summary>
        /// 获得指定表达式的样式项的分类类型
        /// </summary>
        ///<returns>返回指定表达式的样式项的分类类型</returns>
        ///<param name="exp">分类表达式</param>
        /// 
        unsafe public ClassItemType GetExpressionClassItemType(String exp)
        {
            sbyte* pszExp = null;
            ClassItemType eRet;

            // 检查环境是否可用
            if (m_ptNative == null || m_listener == null || exp == null)
            {
                return ClassItemType.Unknown;
            }

            // 检查句柄是否可用
            if (!Module1.IsHandleValid(m_listener))
            {
                return ClassItemType.Unknown;
            }

            pszExp = ManagedString2UnmanagedStringA(exp);
            // A failed conversion also gives Unknown, so Unknown covers every early exit as well
            // as any native code that maps to it.
            if (pszExp == null)
            {
                return ClassItemType.Unknown;
            }

            // The native enum value is cast back to the managed ClassItemType by number.
            global::ClassItemType expType = MultiClassTheme_GetExpressionClassItemType(m_ptNative, pszExp);

            // The copy is freed before the result is mapped.
            GlobalFree((void*)pszExp);

            eRet = (ClassItemType)expType;
            return eRet;
        }

        /// <summary>
        /// 移除指定表达式的样式项的子项
        /// </summary>
        ///<returns>成功则返回true，否则返回false</returns>
        ///<param name="exp">分类表达式</param>
        ///<param name="index">子项索引</param>
        /// 
        [return: MarshalAs(UnmanagedType.U1)] 
        unsafe public bool  RemoveSubItem(
            String exp,
            Int32 index
            )
        {
			// GetSubItemCount converts and frees its own copy of exp, so exp crosses to the native
			// side twice: once for the count and once for the removal.
			sbyte* pszFeature=null;
			bool bRet;

			int iRet=0;            

			// 检查环境是否可用
			if (m_ptNative == null || m_listener == null || exp == null)
			{
				bRet=false; 
			}
			else
			{
				// 检查句柄是否可用
				if (!Module1.IsHandleValid(m_listener))
				{
					bRet=false;  
				}
				else
				{
					// 检查index是否有效
					if (index < 0 || index >= GetSubItemCount(exp))
					{
						// With 5 sub-items, indexes 0 to 4 pass; a count of 0 or below makes every
						// index fail.
						bRet=false; 
					}
					else
					{
						pszFeature = ManagedString2UnmanagedStringA(exp);
						iRet = MultiClassTheme_RemoveSubItem(m_ptNative, pszFeature, index);
						if (pszFeature != null)
						{
							GlobalFree((void*)pszFeature);
						}   

						bRet = (iRet>0?true:false);                                
					}
				}
			}
			return (bRet);
        }

        /// <summary>
        /// 合并指定表达式的样式项的子项
        /// </summary>
        ///<returns>成功则返回true，否则返回false</returns> 
        ///<param name="exp">分类表达式</param> 
        ///<param name="index">开始合并的子项索引</param>
        ///<param name="count">要合并的子项数量</param>
        /// 
        [return: MarshalAs(UnmanagedType.U1)] 
        unsafe public bool  MergeSubItem(
            String exp,
            Int32 index,
            Int32 count
            )
        {
			sbyte* pszFeature  =null;
			bool bRet;

			// index + count must stay strictly below the sub-item count. With 5 sub-items, index 1
			// and count 3 give 4 and pass, while index 2 and count 3 give 5 and return false;
			// count must be at least 1.
			int iRet=0;            

			// 检查环境是否可用
			if (m_ptNative == null || m_listener == null || exp == null)
			{
				bRet=false; 
			}
			else
			{
				// 检查句柄是否可用
				if (!Module1.IsHandleValid(m_listener))
				{
					bRet=false; ;
				}
				else
				{
					// 检查index和count是否有效
					if (index < 0 || count <= 0 || (index + count) >= GetSubItemCount(exp))
					{
						bRet=false; 
					}
					else
					{
						pszFeature = ManagedString2UnmanagedStringA(exp);
						// The start index and count go to the native merge unchanged.
						iRet = MultiClassTheme_MergeSubItem(m_ptNative, pszFeature, index, count);
						if (pszFeature != null)
						{
							GlobalFree((void*)pszFeature);
						}   
						bRet = (iRet>0?true:false);                                  
					}
				}
			}
			return (bRet);
        }

        /// <summary>
        /// 按指定的分类值，分割指定表达式的样式项
        /// </summary>
        ///<returns>成功则返回true，否则返回false</returns>
        ///<param name="exp">分类表达式</param> 
        ///<param name="index">要分割的子项索引</param>
        ///<param name="splitValue">分割值</param> 
        /// 
        [return: MarshalAs(UnmanagedType.U1)] 
        unsafe public bool  SplitSubItem(
            String exp,
            Int32 index,
            Double splitValue
            )
        {
			sbyte* pszFeature =null;

			bool bRet;

			int iRet=0;            

			// 检查环境是否可用
			if (m_ptNative == null || m_listener == null || exp == null)
			{
				bRet=false; 
			}
			else
			{
				// 检查句柄是否可用
				if (!Module1.IsHandleValid(m_listener))
				{
					bRet=false; 
				}
				else
				{
					// 检查index是否有效
					if (index < 0 || index >= GetSubItemCount(exp))
					{
						// Same index bound as RemoveSubItem, taken from GetSubItemCount.
						bRet=false; 
					}
					else
					{
						// 调用Native方法取得属性
						pszFeature = ManagedString2UnmanagedStringA(exp);
						// splitValue is passed as a double, and dividing the sub-item at that
						// value is left to the native call.
						iRet = MultiClassTheme_SplitSubItem(m_ptNative, pszFeature, index, splitValue);
						if (pszFeature != null)
						{
							GlobalFree((void*)pszFeature);
						}  

						bRet = (iRet>0?true:false);                                 
					}
				}
			}
			return (bRet);
        }

        /// <summary>
        /// 按子项值获得指定表达式的样式项的子项索引
        /// </summary>
        ///<returns>成功则返回索引，否则返回-1</returns>
        ///<param name="exp">分类表达式</param>
        ///<param name="itemValue">子项值</param> 
        /// 
        unsafe public Int32 IndexOfSubItem(
            String exp, 
            String itemValue
            )
        {
			// Two separate ANSI copies are needed here, one for the expression and one for the
			// sub-item value.
			sbyte* pszFeature =null, pszItemValue=null;

			int iRet = -1;

			pszItemValue = null;
			pszFeature = null;
			// 检查环境是否可用
			if (m_ptNative == null || m_listener == null || exp == null || itemValue == null)
			{
				return (iRet); 
			}
			else
			{
				// 检查句柄是否可用
				if (!Module1.IsHandleValid(m_listener))
				{
					return (iRet); 
				}
				else
				{
					// 调用Native方法取得属性
					pszFeature = ManagedString2UnmanagedStringA(exp);
					// Both strings are converted before the native lookup, and each copy is freed
					// afterwards only if its conversion gave a non-null pointer.
					pszItemValue = ManagedString2UnmanagedStringA(itemValue);
					iRet = MultiClassTheme_IndexOfSubItemByValue(m_ptNative, pszFeature, pszItemValue);
					if (pszFeature != null)
					{
						GlobalFree((void*)pszFeature);
					}
					if (pszItemValue != null)
					{
						GlobalFree((void*)pszItemValue);
					}  

					// The native result is returned unchanged; -1 is certain only for the early
					// exits above.
					return (iRet);    
				}
			}
        }

        /// <summary>
		///清空指定表达式的样式项
		///</summary>
		///<returns>成功则返回true，否则返回false</returns>
		///<param name="exp">分类表达式</param>
		/// 
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public bool ClearSubItems(
            String exp
            )
        {
			sbyte* pszFeature  =null;
			bool bRet;

			int iRet=0;            

			// 检查环境是否可用
			if (m_ptNative == null || m_listener == null || exp == null)
			{
				bRet=false; 
			}
			else
			{
				// 检查句柄是否可用
				if (!Module1.IsHandleValid(m_listener))
				{
					bRet=false; 
				}
				else
				{
					// 调用Native方法取得属性
					pszFeature = ManagedString2UnmanagedStringA(exp);
					// The expression crosses as a temporary ANSI copy, freed once the native call
					// returns.
					iRet = MultiClassTheme_ClearSubItems(m_ptNative, pszFeature);
					if (pszFeature != null)
					{
						GlobalFree((void*)pszFeature);
					}                

					// A positive native result means the sub-items were cleared.
					bRet = (iRet>0?true:false);                                
				}
			}
			return (bRet);
        }

		/// <summary>
		/// 获得指定表达式的样式项的子项的数量
		/// </summary>
		///<returns>子项的数量</returns>
		///<param name="exp">分类表达式</param>
		/// 
        unsafe public Int32 GetSubItemCount(
            String exp
            )
        {
			sbyte* pcExp=null;
			// -1 for every early exit. RemoveSubItem, MergeSubItem, SplitSubItem and
			// GetSubItemValue compare against this value, so -1 makes every index they are given
			// fail.
			Int32 iRet=-1;

			pcExp = null;
			// 检查环境是否可用
			if (m_ptNative == null || m_listener == null|| exp==null)
			{
				return (iRet);
			}
			else
			{
				// 检查句柄是否可用
				if (!Module1.IsHandleValid(m_listener))
				{
					return (iRet);
				}
				else
				{				
						// 调用Native方法取得属性
					pcExp = ManagedString2UnmanagedStringA(exp);
					// The copy is made and freed inside this call, so callers can pass the same
					// exp on to other members.
					iRet = MultiClassTheme_GetSubItemCount(m_ptNative, pcExp);
					if (pcExp != null)
					{
						GlobalFree((void*)pcExp);
					}

					return (iRet);
				}
			}
        }

        /// <summary>
		/// 获得指定表达式的样式项的子项的分类值
		/// </summary>
		///<returns>子项的分类值</returns>
		///<param name="exp">分类表达式</param>
		///<param name="index">子项索引</param> 
		/// 
        unsafe public ClassItemValue GetSubItemValue(String exp, Int32  index)
        {
			ClassItemValue rclass = null;

			global::ClassItemValue* itemValue=null;
			ClassItemValue xclass=null;

			sbyte* pszFeature=null;
			int ulType;
			sbyte* pValue1=null;
			sbyte* pValue2=null;
			sbyte* pValue3=null;    

			pszFeature  = null;
			pValue1     = null;
			pValue2     = null;
			pValue3     = null;

			rclass = null;

			// 检查环境是否可用
			if (m_ptNative == null || m_listener == null || exp == null)
			{
				return rclass; 
			}

			// 检查句柄是否可用
			if (!Module1.IsHandleValid(m_listener))
			{
				return rclass; 
			}

			// 检查index是否有效
			if (index < 0 || index >= GetSubItemCount(exp))
			{
				return rclass; 
			}

			// 调用Native方法取得属性

			pszFeature = ManagedString2UnmanagedStringA(exp);

			// The native call returns a pointer to a sub-item value block, whose fields are read
			// below at fixed byte offsets.
			itemValue = MultiClassTheme_GetSubItemValue(m_ptNative, pszFeature, index); 

			if (itemValue == null) 
			{
				return rclass; 
			}

			// A new managed value is filled from the block, so the result holds managed strings
			// rather than pointers into the block.
			xclass = new ClassItemValue();

			if (xclass==null)
			{
				return  rclass; 
			}

			// 赋值
			ulType = ((int*)((byte*)itemValue+0))[0];

			switch (ulType) 
			{
			case 1: //唯一值类
				{
					// For code 1 both start and end are read from the string at offset 4, so
					// StartValue and EndValue come out equal.
					pValue1 = (sbyte*)((byte*)itemValue+4);
					pValue3 = (sbyte*)((byte*)itemValue+4);
                
					xclass.StartValue=new string(pValue1);
					xclass.EndValue=new string(pValue3);
					xclass.Type= ClassItemType.UniqueTheme;
                 
					break;
				}

			case 2:   //范围类
				{
					pValue1 = (sbyte*)((byte*)itemValue+4);
					// For code 2 the start string is read at offset 4 and the end string at offset
					// 260.
					pValue2 = (sbyte*)((byte*)itemValue+260);
                
					xclass.StartValue=new string(pValue1);
					xclass.EndValue=new string(pValue2);
					xclass.Type= ClassItemType.RangeTheme;
                  
					break;
				}

			default:
				// Any other code gives empty values with Type Unknown, still as a non-null result.
				xclass.StartValue=string.Empty;
				xclass.EndValue=string.Empty;
				xclass.Type= ClassItemType.Unknown;
				break;
			}

			if (pszFeature != null)
			{
				// The temporary expression copy is freed only after the block has been read.
				GlobalFree((void*)pszFeature);
			}

			return  xclass; 
		}

        /// <summary>
		/// 依据复合专题子项的表达式生成样式，成功则返回true，否则返回false
		/// </summary>
		///<returns>成功则返回true</returns>
		///<param name="maintainExistentStyle">是否保持已有的子项样式</param>
		/// 
		[return: MarshalAs(UnmanagedType.U1)] 
		unsafe public bool  Make(
            Boolean maintainExistentStyle
            )
        {
			bool bRet;

			int iRet = 0;

			// 检查环境是否可用
			if (m_ptNative == null || m_listener == null)
			{
				bRet=false; 
			}
			else
			{
				// 检查句柄是否可用
				if (!Module1.IsHandleValid(m_listener))
				{
					bRet=false; 
				}
				else
				{
					// 调用Native方法取得属性
					iRet = MultiClassTheme_Make(m_ptNative, maintainExistentStyle);

					// maintainExistentStyle went to the native build unchanged; a positive native
					// result means styles were generated.
					bRet = (iRet>0?true:false);                   
				}
			}
			return (bRet);
        }
        #endregion
    }/* public  class MultiClassTheme*/

    /// <summary>
    /// 点密度图专题，实际上是一种伪像非要素属性的专题
    ///</summary>
    ///<remarks>
    ///是通过表达式确定目标范围，然后根据符号的计算结果，再计算出要在该范围内应显示多少点而得到的专题<br/>
    ///点密度图专题的重要成员
    ///1. 专题表达式
    ///2. 样式
    ///3. 值
    ///<br/>
    ///可以利用专题表达式来得到一个多边形集合，然后按样式的计算结果显示。这些专题的本质是一样的。
    ///专题表达式不仅可以是数据库的字段，也可以是用户素质化程序的返回值，这就构成了专题应用的核心。
     ///</remarks>
    public partial class DotDensityTheme : VectorTheme, IDisposable 
    {
        #region Members
        /// <summary>
        ///上下文指针，指向原生dll中定义的结构
        /// </summary> 
        private unsafe CGDotDensityTheme* m_ptNative = null;
        /// <summary>
        ///点密度图专题可能是地图对象的属性，也可能是图层对象的属性
        /// </summary>
        private object m_parent = null;
        /// <summary>
        /// Wraps a native theme owned by its theme list or layer; this wrapper does not free it.
        /// </summary>
        public unsafe DotDensityTheme(IntPtr handle)
        {
            // Typed and common pointers are paired as in the other theme wrappers.
            m_ptNative = (CGDotDensityTheme*)handle.ToPointer();
            WrapTheme(m_ptNative);
        }
        /// <summary>
        /// Frees the native theme only when this wrapper owns it; both pointers are cleared in every
        /// case, so a second call does nothing.
        /// </summary>
        private unsafe void DestroyMap()
        {
            DeleteTheme(m_ptNative);
            m_ptNative = null;
        }
        /// <summary>
        /// 获取主题类型
        /// </summary>
        public override ThemeType Type => ThemeType.DotDensityTheme;
        #endregion
        #region IDisposable 成员
        /// <summary>
        /// 默认的Dispose函数
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);  //通知垃圾回收程序不在自动释放
        }

        protected virtual void Dispose(bool isDisposing) 
        {
            if (isDisposing) 
            {
                DestroyNativeObject();
            }
            else 
            {
                DestroyMap();
            } 
        }
        /// <summary>
        /// 释放额外的资源
        /// </summary>
        private void DestroyNativeObject()
        {
            DestroyMap();
        }

        #endregion
        #region 公共属性  

        /// <summary>
        /// 要素属性点密度图专题专题的表达式 
        /// </summary>
        unsafe public string Expression
        {
            set
            { 
                // 检查环境是否可用
                if (m_ptNative == null || m_listener == null || value == null)
                {
                    return;
                }

                // 检查句柄是否可用
                if (!Module1.IsHandleValid(m_listener))
                {
                    return;
                }

                sbyte* exp = ManagedString2UnmanagedStringA(value);
                // A failed conversion stops here, so the native setter only gets a real string.
                if (exp == null)
                {
                    return;
                }

                DotDensityTheme_put_Expression(m_ptNative, exp);

                // The copy is non-null at this point, so it is freed without a check.
                GlobalFree((void*)exp);
            }
            get
            {
                string strRet;
                sbyte* exp = null;

                // 检查环境是否可用
                if (m_ptNative == null || m_listener == null)
                {
                    return string.Empty;
                }

                // 检查句柄是否可用
                if (!Module1.IsHandleValid(m_listener))
                {
                    return string.Empty;
                }

                exp = DotDensityTheme_get_Expression(m_ptNative);

                if (exp != null)
                {
                    // Copied up to the terminating zero byte; a null pointer reads as empty.
                    strRet = new string(exp);
                }
                else
                {
                    strRet = string.Empty;
                }
                return strRet;
            }
        }

        /// <summary>
        /// 专题表达式的运算结果等于该值时，显示相应大小的点
        /// </summary>
        unsafe public Double Value
        {
            set
            {
                // 检查环境是否可用
                if (m_ptNative == null || m_listener == null || value < 0)
                {
                    // Negative values are dropped without notice: -1 is never sent to the native
                    // side, while 0 is accepted and passed on.
                    return;
                }

                // 检查句柄是否可用
                if (!Module1.IsHandleValid(m_listener))
                {
                    return;
                }

                DotDensityTheme_put_Value(m_ptNative, value);

                return;
            }
            get
            {
                double dRet;

                // 检查环境是否可用
                if (m_ptNative == null || m_listener == null)
                {
                    // 0 is returned when the theme isn't ready, which is also a value the setter
                    // accepts, so callers can't tell the two apart.
                    return 0;
                }

                // 检查句柄是否可用
                if (!Module1.IsHandleValid(m_listener))
                {
                    return 0;
                }

                // Read from the native theme on every access; nothing is cached here.
                dRet = DotDensityTheme_get_Value(m_ptNative);
                
                return dRet;
            }
        }
        #endregion      
        #region 公共方法

        /// <summary>
        /// 获取样式
        /// </summary>
        ///<returns>成功则返回样式的副本，否则返回null</returns>
        unsafe public PntInfo GetInfo()
        {
            PntInfo pntRet;

            PNTSYMBOL_INFOstruct* pInfo = null;

            // 检查环境是否可用
            if (m_ptNative == null || m_listener == null)
            {
                return null;
            }
            // 检查句柄是否可用
            if (!Module1.IsHandleValid(m_listener))
            {
                return null;
            }

            // Fetches the native point symbol info pointer for this theme; a null result gives
            // null.
            pInfo = DotDensityTheme_get_Info(m_ptNative);

            if (pInfo == null)
            {
                return null;
            }
            IntPtr pSymb = new IntPtr(pInfo);
            // A PntInfo is built over the native pointer and the result of its Clone is what
            // returns, not that wrapper.
            pntRet = new PntInfo(pSymb).Clone() as PntInfo;

            return pntRet;
        }

        /// <summary>
        /// 设置样式
        /// </summary>
        ///<param name="newVal">新的样式</param>
        unsafe public void SetInfo(PntInfo newVal)
        {
            // 检查环境是否可用
            if (m_ptNative == null || m_listener == null || newVal == null)
            {
                return;
            }
            // 检查句柄是否可用
            if (!Module1.IsHandleValid(m_listener))
            {
                return;
            }

            PNTSYMBOL_INFOstruct* pval;

            if (newVal == null)
            {
                pval = null;
            }
            else
            {
                // The PntInfo's Handle is taken as the native symbol info pointer and given to the
                // theme by the native setter.
                IntPtr pntInfo = newVal.Handle;
                pval = (PNTSYMBOL_INFOstruct*)pntInfo.ToPointer();
            }
            DotDensityTheme_put_Info(m_ptNative, pval);

            return;
        }
        #endregion
      
    }/* public  class DotDensityTheme*/
}/* namespace RalteTec.GeoMap*/
