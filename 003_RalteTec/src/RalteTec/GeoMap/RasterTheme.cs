/*
 * Wraps native raster themes and their style records. RasThemeInfo keeps a base pointer to the
 * shared colour, visibility, note and caption fields, and the range and unique info classes point
 * it at their own native record without owning it. RasterTheme holds the native theme pointer plus
 * a listener it allocates itself; the range, unique and RGB theme classes attach a layer-owned
 * handle through AttachNative and keep a typed copy of the same pointer. Every theme method checks
 * the typed pointer and the listener and returns 0, null or false when either is gone, which is
 * the state Dispose leaves.
 */
using System;
using RalteTec.GeoMap;
using RalteTec.GeoObjects.Info;

namespace RalteTec.GeoMap
{
	/// <summary> 栅格专题图风格信息基类 </summary>
	#region
	public abstract class RasThemeInfo
	{
		/// <summary>
		/// Base view of the record; subclasses set it to the same address as their typed pointer.
		/// </summary>
		unsafe protected global::RasThemeInfo* nativeInfo;
		/// <summary>
		/// Ownership flag read by the subclasses' FreeNative; their constructors set it to false.
		/// </summary>
		protected bool m_isFree;

		public unsafe System.IntPtr Handle
		{
			get
			{
				return (new System.IntPtr((void*)nativeInfo));
			}
		}


		/// <summary> 获取或设置颜色中 R 值  </summary>
		public unsafe byte R
		{
			get
			{
				unsafe
				{
					// R, G and B read and write the native record directly, so a stored value is
					// seen by any other wrapper on the same record.
					return nativeInfo->R;
				}
			}
			set
			{
				unsafe
				{
					nativeInfo->R = value;
				}
			}
		}

		/// <summary> 获取或设置颜色中 G 值  </summary>
		public unsafe byte G
		{
			get
			{
				unsafe
				{
					return nativeInfo->G;
				}
			}
			set
			{
				unsafe
				{
					nativeInfo->G = value;
				}
			}
		}

		/// <summary> 获取或设置颜色中 B 值  </summary>
		public unsafe byte B
		{
			get
			{
				unsafe
				{
					return nativeInfo->B;
				}
			}
			set
			{
				unsafe
				{
					nativeInfo->B = value;
				}
			}
		}

		/// <summary> 获取或设置是否显示  </summary>
		public unsafe bool IsVisible
		{
			get
			{
				if (nativeInfo == null)
					return false;

				// Any non-zero native byte reads as visible; writes store 1 or 0.
				return (nativeInfo->IsVisible != 0);
			}
			set
			{
				unsafe
				{
					if (nativeInfo == null)
						return;

					nativeInfo->IsVisible = (byte)(value ? 1 : 0);
				}
			}
		}
		
		/// <summary> 获取或设置备注 </summary>
		public unsafe string Note
		{
			get
			{
				unsafe
				{
					if (nativeInfo == null)
						return null;

					return Module1.UnManagedString2ManagedStringA(nativeInfo->Note);
				}
			}
			set
			{
				unsafe
				{
					if (nativeInfo == null)
						return;

					// Temporary ANSI copy of the value, freed once it has been copied into the
					// fixed field.
					sbyte* pStr = Module1.ManagedString2UnmanagedStringA(value);

					if (pStr != null)
					{
						// lstrcpynA copies at most 255 characters plus the terminator, so a
						// 300-character note keeps its first 255; a failed conversion leaves the
						// old note in place.
						Module1.lstrcpynA(nativeInfo->Note, pStr, 256);

						Module1.delete_voidArray(pStr);
						pStr = null;
					}

				}
			}
		}
		/// <summary> 获取或设置标题 </summary>
		public unsafe string Caption
		{
			get
			{
				unsafe
				{
					if (nativeInfo == null)
						return null;

					return Module1.UnManagedString2ManagedStringA(nativeInfo->Caption);
				}
			}
			set
			{
				unsafe
				{
					if (nativeInfo == null)
						return;

					sbyte* pStr = Module1.ManagedString2UnmanagedStringA(value);

					if (pStr != null)
					{
						// Uses the same 256-byte limit as Note.
						Module1.lstrcpynA(nativeInfo->Caption, pStr, 256);

						Module1.delete_voidArray(pStr);
						pStr = null;
					}

				}
			}
		}
	}
	#endregion

	/// <summary> 栅格专题图风格信息--范围法风格信息 </summary>
	#region
	public class RasRangeThemeInfo : RasThemeInfo, System.IDisposable
	{
		/// <summary>
		/// Typed pointer to the range record, at the same address as nativeInfo.
		/// </summary>
		unsafe global::RasRangeThemeInfo* m_native;
		/// <summary> 构造函数 </summary>
		public unsafe RasRangeThemeInfo(System.IntPtr handle)
		{
			unsafe
			{
				m_native = (global::RasRangeThemeInfo*)(void*)handle;

				nativeInfo = (global::RasThemeInfo*)m_native;

				// Wrappers built by this constructor start with m_isFree false, so FreeNative
				// leaves the record alone unless that flag is changed.
				m_isFree = false;
			}
		}

		private unsafe void FreeNative()
		{
			// Deletes only when this wrapper owns the record; both pointers are then cleared, so
			// the base properties fall back to their null cases.
			if (m_isFree == true && m_native != null)
			{
				unsafe
				{
					Module1.delete((void*)m_native);

				}
				m_native = null;
				nativeInfo = null;
			}
		}

		private void Release()
		{
			FreeNative();
		}
		/// <summary>
		/// Returns the typed pointer, which is the same address the base Handle gives.
		/// </summary>
		public unsafe System.IntPtr Handle
		{
			get
			{
				return (new System.IntPtr((void*)m_native));
			}
		}

		#region 函数定义
		/// <summary> 获取或设置地理值的最小值 </summary>
		public unsafe double MinVal
		{
			get
			{
				unsafe
				{

					// Without a record, the getter reads 0 and the setter does nothing.
					if (m_native == null)
						return 0;

					return m_native->MinVal;
				}
			}
			set
			{
				unsafe
				{

					if (m_native == null)
						return;

					m_native->MinVal = value;
				}
			}
		}
		/// <summary> 获取或设置地理值的最大值 </summary>
		public unsafe double MaxVal
		{
			get
			{
				unsafe
				{

					if (m_native == null)
						return 0;

					return m_native->MaxVal;
				}
			}
			set
			{
				unsafe
				{

					if (m_native == null)
						return;

					m_native->MaxVal = value;
				}
			}
		}
		#endregion
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				Release();
			}
			else
			{
				FreeNative();
			}
		}
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}
	#endregion

	/// <summary> 栅格专题图风格信息--单值法风格信息 </summary>
	#region
	public unsafe class RasUniqueThemeInfo : RasThemeInfo, System.IDisposable
	{
		unsafe global::RasUniqueThemeInfo* m_native;
		/// <summary> 构造函数 </summary>
		public unsafe RasUniqueThemeInfo(System.IntPtr handle)
		{
			// Casts the handle twice to the same address: once typed, for ClsVal, and once as the
			// base record, for the shared fields.
			m_native = (global::RasUniqueThemeInfo*)(void*)handle;

			nativeInfo = (global::RasThemeInfo*)m_native;

			m_isFree = false;

		}

		private unsafe void FreeNative()
		{
			if (m_isFree == true && m_native != null)
			{
				unsafe
				{
					// Plain delete of the record, reached only when m_isFree is true.
					Module1.delete((void*)m_native);

				}
				m_native = null;
				nativeInfo = null;
			}
		}


		private void Release()
		{
			FreeNative();
		}
		public unsafe System.IntPtr Handle
		{
			get
			{
				return (new System.IntPtr((void*)m_native));
			}
		}


		#region 函数定义

		/// <summary> 获取或设置地理值的类本身信息 </summary>
		public unsafe byte ClsVal
		{
			get
			{
				unsafe
				{

					if (m_native == null)
						return 0;

					// The class value is one byte in the unique record; 0 is also what a missing
					// record reads.
					return m_native->ClsVal;
				}
			}
			set
			{
				unsafe
				{

					if (m_native == null)
						return;

					m_native->ClsVal = value;
				}
			}
		}

		#endregion
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				Release();
			}
			else
			{
				FreeNative();
			}
		}
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}
	#endregion

	/// <summary> 栅格专题图类基类 </summary>
	#region
	public abstract class RasterTheme : Theme
	{
		/// <summary>
		/// False for themes attached through AttachNative; ReleaseNative passes it to
		/// HandleGlue.Release to decide whether the theme is deleted.
		/// </summary>
		unsafe public bool m_isFree;

		unsafe protected CGRasterTheme* m_native;
		/// <summary>
		/// Listener allocated by AttachNative; the theme methods treat a null listener the same as
		/// a missing theme.
		/// </summary>
		unsafe protected CGeoMapListener* m_listener;

		unsafe public override System.IntPtr Handle
		{
			get
			{
				return (new System.IntPtr((void*)m_native));
			}
		}

		/// <summary>
		/// 序列化(利用XML)。Empty when there is no native theme or the engine gives no text.
		/// </summary>
		unsafe public override string ToXML()
		{
			if (m_native == null || m_listener == null)
			{
				// Empty covers both a released wrapper and a theme for which the engine returned
				// no text.
				return string.Empty;
			}
			sbyte* pXml = Module1.GRasterTheme_ToXML(m_native);
			if (pXml == null)
			{
				return string.Empty;
			}
			return Module1.UnManagedString2ManagedStringA(pXml);
		}

		/// <summary>
		/// 反序列化(利用XML)。The text crosses as a temporary ANSI copy, freed after the call.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		unsafe public override bool FromXML(string strXML)
		{
			if (m_native == null || m_listener == null || strXML == null)
			{
				return false;
			}
			sbyte* pXml = Module1.ManagedString2UnmanagedStringA(strXML);
			if (pXml == null)
			{
				return false;
			}
			int iRet = Module1.GRasterTheme_FromXML(m_native, pXml);
			// The ANSI copy is freed before the result is checked; only a positive native result
			// counts as success.
			Module1.free(pXml);
			return iRet > 0;
		}

		/// <summary>
		/// Adopts a native raster theme owned by its layer (m_isFree false) and gives the wrapper
		/// its own listener.
		/// </summary>
		unsafe protected void AttachNative(System.IntPtr handle)
		{
			m_native = (CGRasterTheme*)handle.ToPointer();
			// The listener is raw memory of CGeoMapListener size and belongs to this wrapper,
			// whatever m_isFree says.
			m_listener = (CGeoMapListener*)Module1.@new((uint)sizeof(CGeoMapListener));
			m_isFree = false;
		}

		/// <summary>
		/// Deletes the native theme only when this wrapper owns it, then frees the listener. Both
		/// pointers are cleared, so a second call does nothing.
		/// </summary>
		unsafe protected void ReleaseNative()
		{
			HandleGlue.Release(m_isFree, ref m_native);
			if (m_listener != null)
			{
				Module1.delete(m_listener);
				m_listener = null;
			}
		}
	}
	#endregion

	/// <summary> 栅格范围专题图类 </summary>
	#region
	public partial class RasRangeTheme : RasterTheme, System.IDisposable
	{
		unsafe CGRasRangeTheme* m_pRasRangeTheme;
		private object m_parent;

		/// <summary> 从非托管的专题图指针构造（不拥有该指针） </summary>
		public unsafe RasRangeTheme(System.IntPtr handle)
		{
			AttachNative(handle);
			// Typed copy of the same pointer AttachNative stored; the methods below use this one.
			m_pRasRangeTheme = (CGRasRangeTheme*)handle.ToPointer();
		}

		/// <summary> 获取专题图类型 </summary>
		public override ThemeType Type => ThemeType.RasterRangeTheme;

		private unsafe void FreeNative()
		{
			ReleaseNative();
			// Cleared after ReleaseNative, so the typed guards also fail once the theme is
			// released.
			m_pRasRangeTheme = null;
		}

		private void Release()
		{
			FreeNative();
		}

		#region 函数定义
		/// <summary> 返回某栅格数据集合的是否符合范围专题
		/// </summary>
		/// <param name="Data">栅格数据集合</param> 
		/// <returns>bool</returns> 
		public static unsafe bool CanTheme(RalteTec.GeoDataBase.GeoRaster.RasterCatalog Data)
		{
			CRasCatalog* pData = null;
			if (Data == null)
				return false;

			unsafe
			{

				System.IntPtr Dataptr = Data.Handle;

				// The catalog handle is taken as a CRasCatalog pointer; a zero handle returns
				// false before the native check.
				pData = (CRasCatalog*)(void*)Dataptr;
			}

			if (pData == null)
				return false;

			// Asks native code whether the catalog suits a range theme.
			return Module1.ThemeCanTheme(pData, global::ThemeType.RangeThemeT);

		}
		/// <summary> 返回某栅格数据集是否符合范围专题
		/// </summary>
		/// <param name="Data">栅格数据集</param> 
		/// <returns>bool</returns> 
		public static unsafe bool CanTheme(RalteTec.GeoDataBase.GeoRaster.RasterDataSet Data)
		{
			void* pData = null;

			if (Data == null)
				return false;


			unsafe
			{

				System.IntPtr Dataptr = Data.Handle;

				// The data set reaches ThemeCanTheme as an untyped pointer, unlike in the catalog
				// overload.
				pData = (void*)Dataptr;
			}


			if (pData == null)
				return false;

			return Module1.ThemeCanTheme(pData, global::ThemeType.RangeThemeT);

		}

		/// <summary> 根据风格名获取风格索引 </summary>
		public int IndexOf(string itemname)
		{
			unsafe
			{
				// Returns 0 when the theme is gone, the same value a match at index 0 would give.
				if (m_pRasRangeTheme == null || m_listener == null)
					return 0;
				sbyte* pItemname = null;
				int nRet = 0;
				pItemname = Module1.ManagedString2UnmanagedStringA(itemname);

				if (pItemname != null)
				{
					// The name crosses as a temporary ANSI copy that is freed right after the
					// lookup; a failed conversion leaves the result at 0.
					nRet = Module1.rasRangeTheme_IndexOf(m_pRasRangeTheme, pItemname);

					Module1.delete_voidArray(pItemname);
					pItemname = null;
				}

				return nRet;
			}
		}

		/// <summary> 添加风格
		/// </summary>
		/// <param name="item">风格</param> 
		/// <returns>int</returns> 
		public int AddItem(RasRangeThemeInfo item)
		{
			unsafe
			{
				if (m_pRasRangeTheme == null || m_listener == null || item == null)
					return 0;

				global::RasRangeThemeInfo* pItemptr = null;
				if (item == null)
				{
					pItemptr = null;
				}
				else
				{
					System.IntPtr nativeSrc = item.Handle;

					// Passes the address of the item's native record, not a managed copy.
					pItemptr = (global::RasRangeThemeInfo*)(void*)nativeSrc;
				}

				return Module1.rasRangeTheme_AddItem(m_pRasRangeTheme, pItemptr);
			}
		}
		/// <summary> 移除风格
		/// </summary>
		/// <param name="index"> index</param> 
		/// <returns>int</returns> 
		public int Remove(int index)
		{
			unsafe
			{
				if (m_pRasRangeTheme == null || m_listener == null)
					return 0;
				// The index passes to native code unchecked, and the result is whatever the native
				// remove returns.
				return Module1.rasRangeTheme_Remove(m_pRasRangeTheme, index);
			}
		}

		/// <summary> 清除所有风格
		/// </summary> 
		/// <returns>int</returns> 
		public int Clear()
		{
			unsafe
			{
				if (m_pRasRangeTheme == null || m_listener == null)
					return 0;
				return Module1.rasRangeTheme_Clear(m_pRasRangeTheme);
			}
		}
		/// <summary> 修改某个风格
		/// </summary>
		/// <param name="index"> 风格索引</param> 
		/// <param name="item">风格</param>  
		/// <returns>int</returns> 
		public int SetItem(int index, RasRangeThemeInfo item)
		{
			unsafe
			{
				if (m_pRasRangeTheme == null || m_listener == null || item == null)
					return 0;

				global::RasRangeThemeInfo* pItemptr = null;
				if (item == null)
				{
					pItemptr = null;
				}
				else
				{
					System.IntPtr nativeSrc = item.Handle;

					pItemptr = (global::RasRangeThemeInfo*)(void*)nativeSrc;
				}

				return Module1.rasRangeTheme_SetItem(m_pRasRangeTheme, index, pItemptr);
			}
		}

		/// <summary> 获取风格
		/// </summary>
		/// <param name="index"> 风格索引</param> 
		/// <returns>RasRangeThemeInfo</returns> 
		public RasRangeThemeInfo GetItem(int index)
		{
			unsafe
			{
				if (m_pRasRangeTheme == null || m_listener == null)
					return null;
				global::RasRangeThemeInfo* gPtr = Module1.rasRangeTheme_GetItem(m_pRasRangeTheme, index);

				if (gPtr != null)
				{
					// A non-null record is wrapped without ownership, so disposing the returned
					// info leaves the record in the theme.
					return new RasRangeThemeInfo((System.IntPtr)(void*)gPtr);
				}
				else
				{
					return null;
				}
			}

		}
		/// <summary> 获取专题图风格信息 </summary>
		public RasRangeThemeInfo GetThemeInfo()
		{
			RasRangeThemeInfo Retvalue = null;

			System.IntPtr Retvalue_ = System.IntPtr.Zero;
			unsafe
			{
				if (m_pRasRangeTheme == null || m_listener == null)
					return Retvalue;
				// Theme-wide style info, wrapped in the same non-owning way as in GetItem.
				global::RasRangeThemeInfo* gPtr = Module1.rasRangeTheme_GetThemeInfor(m_pRasRangeTheme);

				if (gPtr != null)
				{
					Retvalue_ = (System.IntPtr)(void*)gPtr;

					Retvalue = new RasRangeThemeInfo(Retvalue_);
				}

				return Retvalue;
			}
		}


		/// <summary> 设置波段号 </summary>
		public void SetBandNo(int bandNo)
		{
			unsafe
			{
				if (m_pRasRangeTheme == null || m_listener == null)
					return;
				// The band number passes through unchecked.
				Module1.rasRangeTheme_SetBandNo(m_pRasRangeTheme, bandNo);
			}
		}

		/// <summary> 获取波段号
		/// </summary> 
		/// <returns>int</returns> 
		public int GetBandNo()
		{
			unsafe
			{
				if (m_pRasRangeTheme == null || m_listener == null)
					return 0;

				return Module1.rasRangeTheme_GetBandNo(m_pRasRangeTheme);
			}
		}
		#endregion
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Both branches reach FreeNative, which calls ReleaseNative and clears the typed
				// pointer.
				Release();
			}
			else
			{
				FreeNative();
			}
		}
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}
	#endregion

	/// <summary> 栅格单值专题图类 </summary>
	#region
	public partial class RasUniqueTheme : RasterTheme, System.IDisposable
	{
		unsafe CGRasUniqueTheme* m_pRasUniqueTheme;
		private object m_parent;

		/// <summary> 从非托管的专题图指针构造（不拥有该指针） </summary>
		public unsafe RasUniqueTheme(System.IntPtr handle)
		{
			AttachNative(handle);
			// Typed copy used by the unique-theme calls below.
			m_pRasUniqueTheme = (CGRasUniqueTheme*)handle.ToPointer();
		}

		/// <summary> 获取专题图类型 </summary>
		public override ThemeType Type => ThemeType.RasterUniqueTheme;

		private unsafe void FreeNative()
		{
			ReleaseNative();
			m_pRasUniqueTheme = null;
		}

		private void Release()
		{
			FreeNative();
		}

		#region 函数定义
		/// <summary> 返回某栅格数据集合的是否符合单值专题
		/// </summary>
		/// <param name="Data">栅格数据集合</param> 
		/// <returns>bool</returns> 
		public static unsafe bool CanTheme(RalteTec.GeoDataBase.GeoRaster.RasterCatalog Data)
		{
			CRasCatalog* pData = null;
			if (Data == null)
				return false;

			unsafe
			{

				System.IntPtr Dataptr = Data.Handle;

				pData = (CRasCatalog*)(void*)Dataptr;
			}

			if (pData == null)
				return false;

			// The same catalog check, with the unique theme type.
			return Module1.ThemeCanTheme(pData, global::ThemeType.UniqueThemeT);

		}
		/// <summary> 返回某栅格数据集是否符合单值专题
		/// </summary>
		/// <param name="Data">栅格数据集</param> 
		/// <returns>bool</returns> 
		public static unsafe bool CanTheme(RalteTec.GeoDataBase.GeoRaster.RasterDataSet Data)
		{
			void* pData = null;

			if (Data == null)
				return false;


			unsafe
			{

				System.IntPtr Dataptr = Data.Handle;

				pData = (void*)Dataptr;
			}


			if (pData == null)
				return false;

			return Module1.ThemeCanTheme(pData, global::ThemeType.UniqueThemeT);

		}


		/// <summary> 根据风格名获取风格索引 </summary>
		public int IndexOf(string itemname)
		{
			unsafe
			{
				// Unlike the range theme, a null name also returns 0 here, before any conversion.
				if (m_pRasUniqueTheme == null || m_listener == null || itemname == null)
					return 0;
				sbyte* pItemname = null;
				int nRet = 0;
				pItemname = Module1.ManagedString2UnmanagedStringA(itemname);

				if (pItemname != null)
				{
					nRet = Module1.rasUniqueTheme_IndexOf(m_pRasUniqueTheme, pItemname);

					Module1.delete_voidArray(pItemname);
					pItemname = null;
				}

				return nRet;
			}
		}

		/// <summary> 修改某个风格
		/// </summary>
		/// <param name="index"> 风格索引</param> 
		/// <param name="item">风格</param>  
		/// <returns>int</returns> 
		public int SetItem(int index, RasUniqueThemeInfo item)
		{
			unsafe
			{
				if (m_pRasUniqueTheme == null || m_listener == null)
					return 0;

				global::RasUniqueThemeInfo* pItemptr;
				System.IntPtr nativeSrc = item.Handle;

				// Passes the address of the item's native record to the setter.
				pItemptr = (global::RasUniqueThemeInfo*)(void*)nativeSrc;

				return Module1.rasUniqueTheme_SetItem(m_pRasUniqueTheme, index, pItemptr);
			}
		}
		/// <summary> 获取风格
		/// </summary>
		/// <param name="index"> 风格索引</param> 
		/// <returns>RasUniqueThemeInfo</returns> 
		public RasUniqueThemeInfo GetItem(int index)
		{
			unsafe
			{
				if (m_pRasUniqueTheme == null || m_listener == null)
					return null;
				global::RasUniqueThemeInfo* gPtr = Module1.rasUniqueTheme_GetItem(m_pRasUniqueTheme, index);

				if (gPtr != null)
				{
					// Non-owning wrapper over the theme's record.
					return new RasUniqueThemeInfo((System.IntPtr)(void*)gPtr);
				}
				else
				{
					return null;
				}
			}

		}
		/// <summary> 获取专题图风格信息 </summary>
		public RasUniqueThemeInfo GetThemeInfo()
		{
			RasUniqueThemeInfo Retvalue = null;

			System.IntPtr Retvalue_ = System.IntPtr.Zero;
			unsafe
			{
				if (m_pRasUniqueTheme == null || m_listener == null)
					return Retvalue;
				global::RasUniqueThemeInfo* gPtr = Module1.rasUniqueTheme_GetThemeInfor(m_pRasUniqueTheme);

				if (gPtr != null)
				{
					Retvalue_ = (System.IntPtr)(void*)gPtr;

					Retvalue = new RasUniqueThemeInfo(Retvalue_);
				}

				return Retvalue;
			}

		}

		/// <summary> 设置波段号 </summary>
		public void SetBandNo(int bandNo)
		{
			unsafe
			{
				if (m_pRasUniqueTheme == null || m_listener == null)
					return;
				Module1.rasUniqueTheme_SetBandNo(m_pRasUniqueTheme, bandNo);
			}
		}

		/// <summary> 获取波段号
		/// </summary> 
		/// <returns>int</returns> 
		public int GetBandNo()
		{
			unsafe
			{
				if (m_pRasUniqueTheme == null || m_listener == null)
					return 0;

				return Module1.rasUniqueTheme_GetBandNo(m_pRasUniqueTheme);
			}
		}
		#endregion
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				Release();
			}
			else
			{
				FreeNative();
			}
		}
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}
	#endregion

	/// <summary> 栅格RGB专题图类 </summary>
	#region
	public partial class RasRGBTheme : RasterTheme, System.IDisposable
	{
		unsafe CGRasRGBTheme* m_pRasRGBTheme;
		private object m_parent;

		/// <summary> 从非托管的专题图指针构造（不拥有该指针） </summary>
		public unsafe RasRGBTheme(System.IntPtr handle)
		{
			AttachNative(handle);
			// Typed copy used by SetRGBBands.
			m_pRasRGBTheme = (CGRasRGBTheme*)handle.ToPointer();
		}

		/// <summary> 获取专题图类型 </summary>
		public override ThemeType Type => ThemeType.RasterRGBTheme;

		private unsafe void FreeNative()
		{
			ReleaseNative();
			m_pRasRGBTheme = null;
		}

		private void Release()
		{
			FreeNative();
		}

		#region 函数定义
		/// <summary> 返回某栅格数据集合的是否符合RGB专题
		/// </summary>
		/// <param name="Data">栅格数据集合</param> 
		/// <returns>bool</returns> 
		public static unsafe bool CanTheme(RalteTec.GeoDataBase.GeoRaster.RasterCatalog Data)
		{
			CRasCatalog* pData = null;
			if (Data == null)
				return false;

			unsafe
			{

				System.IntPtr Dataptr = Data.Handle;

				pData = (CRasCatalog*)(void*)Dataptr;
			}

			if (pData == null)
				return false;

			// The same check as the other themes, with the RGB theme type.
			return Module1.ThemeCanTheme(pData, global::ThemeType.RgbThemeT);

		}
		/// <summary> 返回某栅格数据集是否符合RGB专题
		/// </summary>
		/// <param name="Data">栅格数据集</param> 
		/// <returns>bool</returns> 
		public static unsafe bool CanTheme(RalteTec.GeoDataBase.GeoRaster.RasterDataSet Data)
		{
			void* pData = null;

			if (Data == null)
				return false;


			unsafe
			{

				System.IntPtr Dataptr = Data.Handle;

				pData = (void*)Dataptr;
			}


			if (pData == null)
				return false;

			return Module1.ThemeCanTheme(pData, global::ThemeType.RgbThemeT);

		}

		/// <summary> 设置RGB波段
		/// </summary>
		/// <param name="rBandNo"> 设置第R波段</param> 
		/// <param name="gBandNo"> 设置第G波段</param>  
		/// <param name="bBandNo"> 设置第B波段</param>  
		public void SetRGBBands(int rBandNo, int gBandNo, int bBandNo)
		{
			unsafe
			{
				// Does nothing once the theme or listener is gone; the band numbers pass through
				// unchecked.
				if (m_pRasRGBTheme != null && m_listener != null)
					Module1.rasRGBTheme_SetRGBBands(m_pRasRGBTheme, rBandNo, gBandNo, bBandNo);
			}
		}

		#endregion
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Release and FreeNative both end in ReleaseNative, so a second Dispose finds null
				// pointers and does nothing.
				Release();
			}
			else
			{
				FreeNative();
			}
		}
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}
	#endregion
}
