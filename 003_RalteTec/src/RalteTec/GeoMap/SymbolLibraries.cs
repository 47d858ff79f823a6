/*
 * Wraps native symbol-library objects in managed classes that each hold one raw pointer and pass
 * every call to Module1. The usual path starts at the static SystemLibrarys.GetSystemLibrarys.
 * From there it picks a SystemLibrary by index, GUID or default, then asks that library for its
 * symbol, font, color or 3D libraries. A SymbolLibrary in turn creates Symbol wrappers and has
 * native code fill them in place. Each member that calls native code first checks its pointer and
 * returns 0, -1, false, null, an empty string or SymbolType.Unknown instead. MapSetLog reads a
 * native log record by fixed byte offsets.
 */
namespace RalteTec.GeoMap
{
    using System;
    using System.Runtime.InteropServices;


    /// <summary>
    /// 符号库类
    /// </summary>
    public class SymbolLibrary:IDisposable
    {

  /// <summary>
  /// Pointer to the native symbol library, taken from the constructor handle. It is cleared by
  /// delete, after which every member takes its null branch and returns an empty default.
  /// </summary>
  private unsafe CGSymbolLibrary* m_native;
  /// <summary>
  /// Ownership flag: delete releases the native object only when this is true. The constructor sets
  /// it to false, so disposing a wrapper built from a handle just clears the pointer and leaves the
  /// native library in place.
  /// </summary>
  private Boolean m_bfree;

  /// <summary>
  /// RalteTec.GeoMap.SymbolLibrary 构造
  /// </summary>
  /// <param name="handle">RalteTec IGS符号库指针对象</param>
        public unsafe  SymbolLibrary(System.IntPtr handle)
        {
			// The handle is cast without checks. IntPtr.Zero gives a wrapper whose members all
			// return their empty defaults.
			m_native  = (CGSymbolLibrary * )handle;
            m_bfree   = false;
        }

        /// <summary>
        /// Shared release path for both Dispose branches. The pointer is nulled whether or not it
        /// was freed, so a second Dispose or any later call finds null and makes no native call.
        /// </summary>
        unsafe private void delete()
        {
            if(m_native != null && m_bfree)
            {
                CGSymbolLibrary * native = m_native;
                void * deleted = Module1.delete(native, 1u);
            }
            m_native = null;
        }

        private void Destroy()
        {
            delete();
        }

        /// <summary>
        /// RalteTec.GeoMap.SymbolLibrary 句柄
        /// </summary>
        unsafe public IntPtr Handle
        {
            get
            {
                IntPtr retu;
                // Gives the raw pointer so it can be handed to other wrappers. After Dispose this
                // is IntPtr.Zero.
                IntPtr nativeRetu = (IntPtr) m_native;
                retu = nativeRetu;
                return (retu);
            }
        }

        /// <summary>
        /// 打开符号库
        /// </summary>
        /// <param name="name">符号库文件路径</param>
        /// <returns>操作成功返回１否则返回 0</returns>
        unsafe public int  Open(string name)
		{

			sbyte * inName;
			int retu;


			// A null or empty path returns 0 before any conversion, so no unmanaged buffer is
			// created for it.
			if (m_native == null || string.IsNullOrEmpty(name)) 
			{
				return  0;
			}

			inName = Module1.ManagedString2UnmanagedStringA(name);
			// Unlike ReOpen, Close and Save, the native int result is returned as is rather than
			// folded into a Boolean.
			int nativeRetu = Module1.Open(m_native, inName);
			retu = nativeRetu;
			// The converted ANSI buffer is handed to DeleteUnmanagedPointer only after the native
			// Open call has returned, because that call reads it.
			if ( inName != null)
		{
				Module1.DeleteUnmanagedPointer( inName);
				inName = null;
		}
			return (retu);
		}

        /// <summary>
        /// 重新打开符号库  
        /// 适用于外界改动了符号库而刷新
        /// </summary>
        /// <returns>成功与否</returns>
        unsafe public System.Boolean ReOpen()
		{
			bool retu;
	
	
			if (m_native == null) 
			{
				return false;
			}
            int nativeRetu = Module1.ReOpen(m_native);
		// Any native result of zero or below, negative codes included, becomes false. The same
		// folding is used by every Boolean method in this file.
		retu =(nativeRetu > 0) ? true :false;
			return (retu);
		}

        /// <summary>
        /// 关闭符号库
        /// </summary>
        /// <returns>成功与否</returns>
        unsafe public System.Boolean Close()
		{
			bool retu;	
	
	
			if (m_native == null) 
			{
				return false;
			}
            int nativeRetu = Module1.Close(m_native);
		retu =(nativeRetu > 0) ? true :false;
			return (retu);
		}

        /// <summary>
        /// 保存符号库
        /// </summary>
        /// <returns>成功与否</returns>
        unsafe public System.Boolean Save()
		{
			bool retu;
	
				if (m_native == null) 
				{
					return false;
				}
            int nativeRetu = Module1.Save(m_native);
		retu =(nativeRetu > 0) ? true :false;
			return (retu);
		}

        /// <summary>
        /// 符号库名，不包含路径
        /// </summary>
        unsafe public string LibraryFileName
		{
			get {
				string retu;

				sbyte * outName;

				if (m_native == null) 
				{
					return string.Empty;
				}

                // The native ANSI text is copied into a new managed string. The native buffer
                // itself is not released here.
                outName = Module1.GetLibraryFileName(m_native);
				retu = Module1.UnManagedString2ManagedStringA(outName);
				return (retu);
			}
		}

        /// <summary>
        /// 符号库路径（不含符号库名）
        /// </summary>
        unsafe public string FilePath
		{
			get {
				string retu;

				sbyte * outPath;

				if (m_native == null) 
				{
					return string.Empty;
				}

                // Same conversion as LibraryFileName. Together the two properties split the
                // library's location into directory and file name.
                outPath = Module1.GetFilePath(m_native);
				retu = Module1.UnManagedString2ManagedStringA(outPath);
				return (retu);
			} 
		}

        /// <summary>
        /// 获取符号库所属的系统库
        /// </summary>
        unsafe public SystemLibrary GetSystemLibrary()
		{
			SystemLibrary retu;
	
				if (m_native == null) 
				{
					return null;
				}

                // The native result is wrapped without a null check. A null pointer still yields a
                // SystemLibrary whose members then return empty strings, false or null.
                CGSystemLibrary * objSysLib = Module1.GetSystemLibrary(m_native);
				IntPtr nativeObjSysLib = (IntPtr)objSysLib;
				
				retu = new SystemLibrary (nativeObjSysLib);
				return (retu);
		}

        /// <summary>
        /// 获取符号库中的符号数量
        /// </summary>
        unsafe public int SymbolCount
		{
			get {
				int retu;

				if (m_native == null) 
				{
					return 0;
				}

				// Returned unchanged from native code. 0 also results once the wrapper has been
				// disposed, so an empty library and a disposed one look alike.
				retu = Module1.GetSymbolCount(m_native);
				return (retu);
			} 
		}
        

        /// <summary>
        /// 获取符号库中的某个符号的类型
        /// </summary>
        /// <param name="index"></param>
        unsafe public SymbolType GetSymbolType(int index)
		{
			global:: SymbolType stype;
			SymbolType retu;

				if (m_native == null) 
				{
					return  SymbolType.Unknown;
				}

				// The native enum value is cast to the managed SymbolType, which relies on both
				// enums sharing the same numeric values.
				stype = Module1.GetSymbolType(m_native, index);
				retu = (SymbolType )stype;
				return (retu);
		}

        /// <summary>
        /// 获取符号库中的一个符号　根据符号类型　符号号　副号
        /// </summary>
        /// <param name="geomType">符号类型 点 线 面</param>
        /// <param name="symbolNo">符号号</param>
        /// <param name="symbolSubNo">符号副号</param>
        unsafe public Symbol GetSymbol( SymbolGeomType geomType, int symbolNo, int symbolSubNo)
		{
			Symbol psymbol = null;
			Symbol retu;

				if (m_native == null) 
				{
					return null;
				}
				psymbol = null;

				global:: SymbolType stype;
                // Two-step lookup: the four-argument native GetSymbolType turns type, number and
                // sub-number into an index, the same call IndexOf returns. The two-argument
                // overload then reads that index's storage type.
                int psymbolType = Module1.GetSymbolType(m_native, (global::SymbolGeomType)geomType, symbolNo, symbolSubNo);
				stype = Module1.GetSymbolType(m_native, psymbolType);

			// The storage type picks the wrapper class, and the caller's geomType is passed to it
			// unchanged. For example, a RasterPnt entry yields new RasterSymbol(geomType). Types
			// with no case here, including Unknown, leave psymbol null, so no native fill is
			// tried.
			switch ((SymbolType)stype)
			{ 
			case SymbolType.VectorPnt:
			case SymbolType.VectorLin:
			case SymbolType.VectorReg:
				psymbol = new VectorSymbol(geomType);
				break;
			case SymbolType.RasterPnt:
			case SymbolType.RasterReg:
				psymbol = new RasterSymbol(geomType);
				break;
			case  SymbolType.TrueTypePnt:
			case  SymbolType.TrueTypeReg:
				psymbol = new TrueTypeSymbol(geomType);
				break;
			case  SymbolType.GIFPnt:
				psymbol = new GIFSymbol(geomType);
				break;
			default:
					psymbol = null;
					break;
				}
				

			if (psymbol!=null)
			{
				IntPtr pnativepSymbol = psymbol.Handle;
                // Native code fills the newly created wrapper through its handle. A result of zero
                // or below drops the wrapper and the method returns null.
                int bret = Module1.GetSymbol(m_native, (global::SymbolGeomType)geomType, symbolNo, (GSymbol*)pnativepSymbol, symbolSubNo);
				if (bret> 0)
				{
					return (psymbol);
				}
			}
				
			return null;
		}

        /// <summary>
        /// 获取符号库中的符号内存对象
        /// </summary>
        /// <param name="index">符号索引</param>
        unsafe public Symbol GetSymbol(int index)
		{
			Symbol psymbol = null;
			Symbol retu;

				if (m_native == null) 
				{
					return null;
				}
				psymbol = null;

				global:: SymbolType stype;
				// Reads the storage type straight from the index, with no number-to-index step as
				// in the other overload.
				stype = Module1.GetSymbolType(m_native, index);

			// Here the geometry comes from the storage type, not from a parameter. VectorLin
			// becomes GeomLin, RasterReg becomes GeomReg and GIFPnt becomes GeomPnt, so every
			// wrapper matches the entry it will be filled from.
			switch ((SymbolType)stype)
			{ 
			case SymbolType.VectorPnt:
				psymbol = new VectorSymbol( SymbolGeomType.GeomPnt );
				break;
			case SymbolType.VectorLin:
				psymbol = new VectorSymbol(  SymbolGeomType.GeomLin);
				break;
			case SymbolType.VectorReg:
				psymbol = new VectorSymbol(  SymbolGeomType.GeomReg );
				break;
			case SymbolType.RasterPnt:
				psymbol = new RasterSymbol( SymbolGeomType.GeomPnt );
				break;
			case SymbolType.RasterReg:
				psymbol = new RasterSymbol( SymbolGeomType.GeomReg );
				break;
			case SymbolType.TrueTypePnt:
				psymbol = new TrueTypeSymbol( SymbolGeomType.GeomPnt );
				break;
			case SymbolType.TrueTypeReg:
				psymbol = new TrueTypeSymbol( SymbolGeomType.GeomReg );
				break;
			case SymbolType.GIFPnt:
				psymbol = new GIFSymbol( SymbolGeomType.GeomPnt );
				break;
			default:
					psymbol = null;
					break;
				}


			if (psymbol!=null)
			{
				IntPtr pnativepSymbol = psymbol.Handle;
                // GetSymbolByIndex fills the wrapper from the same index that was used to choose
                // its class. A failed fill returns null.
                int bret = Module1.GetSymbolByIndex(m_native, index, (GSymbol*)pnativepSymbol);
				if (bret> 0)
				{
					return (psymbol);
				}
			}

			return null;
		}

        /// <summary>
        /// 获取符号库中的符号索引　根据符号类型　符号号　副号
        /// </summary>
        /// <param name="geomType">符号类型 点 线 面</param>
        /// <param name="symbolNo">符号号</param>
        /// <param name="symbolSubNo">符号副号</param>
        /// <returns>索引号，小于零则是没找到</returns>
        unsafe public int IndexOf( SymbolGeomType geomType, int symbolNo, int symbolSubNo)
		{
			int retu;

				if (m_native == null) 
				{
					return -1;
				}

                global::SymbolGeomType nativeType = (global::SymbolGeomType)geomType;
                // Same native lookup as the first step of GetSymbol. The doc treats a negative
                // result as not found, and -1 is also returned after Dispose.
                retu = Module1.GetSymbolType(m_native, nativeType, symbolNo, symbolSubNo);
				return (retu);
		}

        /// <summary>
        /// 获取符号库中的符号类型
        /// </summary>
        unsafe public SymbolClasses GetSymbolClasses()
		{
			SymbolClasses retu;

				if (m_native == null) 
				{
					return null;
				}

                // A null classes pointer returns null rather than an empty SymbolClasses wrapper.
                CGSymbolClasses * pnativeclasses = Module1.GetClasses(m_native);
				if (pnativeclasses == null)
				{
						return null;
				}

				IntPtr pclasses = (IntPtr)pnativeclasses;

				retu = new SymbolClasses (pclasses);
				return (retu);
		}

        /// <summary>
        /// 设置默认符号
        /// </summary>
        /// <param name="type">需要设置默认符号的符号几何类型</param>
        /// <param name="symbolNo">符号号</param>
        /// <param name="symbolSubNo">符号副号</param>
        unsafe public System.Boolean SetDefaultSymbol(SymbolGeomType type, int symbolNo, int symbolSubNo)
		{
			bool retu;
	
				if (m_native == null) 
				{
					return false;
				}

			int nativeRet;
			global::SymbolGeomType nativetype = (global::SymbolGeomType)type;
			// The managed geometry type is cast to the native enum by value, as in every
			// type-taking method below.
			nativeRet = Module1.SetDefaultSymbol(m_native, nativetype, symbolNo, symbolSubNo);
			retu =(nativeRet > 0) ? true :false;
			return (retu);
		}

        /// <summary>
        /// 取消默认符号
        /// </summary>
        /// <param name="type">需要取消默认符号的符号几何类型</param>
        unsafe public System.Boolean CancelDefaultSymbol(SymbolGeomType type)
		{
			bool retu;


			if (m_native == null) 
			{
				return false;
			}

			int nativeRetu;
			global::SymbolGeomType nativetype = (global::SymbolGeomType)type;
			// Clears the default for one geometry type only, so defaults set for other types stay.
			nativeRetu= Module1.CancelDefSymbol(m_native, nativetype);
			retu =(nativeRetu > 0) ? true :false;
			return (retu);
		}

        /// <summary>
        /// 删除符号库中对应的符号
        /// </summary>
        unsafe public System.Boolean Remove(SymbolGeomType type, int symbolNo, int symbolSubNo)
		{
			bool retu;
			if (m_native == null) 
			{
				return false;
			}

			int nativeRetu;

			global::SymbolGeomType nativetype = (global::SymbolGeomType)type;

			// The symbol is addressed by the same type, number and sub-number triple that
			// GetSymbol and IndexOf use.
			nativeRetu= Module1.RemoveSymbol(m_native, nativetype, symbolNo, symbolSubNo);
			retu =(nativeRetu > 0) ? true :false;
			return (retu);
		}

        /// <summary>
        /// 删除符号库中指定类型的符号
        /// </summary>
        unsafe public System.Boolean RemoveAll( SymbolGeomType type)
		{
			bool retu;
	
				if (m_native == null) 
				{
					return false;
				}

				int nativeRetu;
			global::SymbolGeomType nativetype = (global::SymbolGeomType)type;

            // Acts on every symbol of the given geometry type in one native call, and the Boolean
            // reflects only that call's result.
            nativeRetu = Module1.RemoveAllSymbol(m_native, nativetype);
			retu =(nativeRetu > 0) ? true :false;
			return (retu);

		}

        /// <summary>
        /// 将删除的符号恢复
        /// </summary>
        unsafe public System.Boolean ReUseSymbol(SymbolGeomType type, int symbolNo, int symbolSubNo)
		{
			bool retu;
	
				if (m_native == null) 
				{
					return false;
				}

				int nativeRetu;
				global::SymbolGeomType nativetype = (global::SymbolGeomType)type;


                // Takes the same triple as Remove, so a symbol is restored by passing the values
                // it was removed with.
                nativeRetu = Module1.ReUseSymbol(m_native, nativetype, symbolNo, symbolSubNo);
			retu =(nativeRetu > 0) ? true :false;
			return (retu);
		}

        /// <summary>
        /// 将被删除的符号都恢复
        /// </summary>
        unsafe public System.Boolean ReUseSymbols(SymbolGeomType type)
		{
			bool retu;
				if (m_native == null) 
				{
					return false;
				}

				int nativeRetu;
				global::SymbolGeomType nativetype = (global::SymbolGeomType)type;
				// Type-wide form of ReUseSymbol, in one native call.
				nativeRetu = Module1.ReUseSymbols(m_native, nativetype);
			retu =(nativeRetu > 0) ? true :false;
			return (retu);

		}

        /// <summary>
        /// 永久删除某类型下的所有被删除的符号
        /// </summary>
        unsafe public System.Boolean PermanentRemoveSymbols(SymbolGeomType type)
		{
			bool retu;
	
				if (m_native == null) 
				{
					return false;
				}

				int nativeRetu;
				global::SymbolGeomType nativetype = (global::SymbolGeomType)type;

                // Type-wide like RemoveAll, but for symbols already removed.
                nativeRetu = Module1.PermanentRemoveSymbols(m_native, nativetype);
			retu =(nativeRetu > 0) ? true :false;
			return (retu);
		}

        /// <summary>
        /// 获取符号起始号
        /// </summary>
        unsafe public int GetBaseNum(SymbolGeomType type)
		{
			int retu;

				if (m_native == null) 
				{
					return 0;
				}
				global::SymbolGeomType nativetype = (global::SymbolGeomType)type;
                // 0 is also returned after Dispose, which callers cannot tell apart from a native
                // base number of 0.
                retu = Module1.GetBaseNum(m_native, nativetype);

			return (retu);
		}

        /// <summary>
        /// 将符号库保存为XML格式化文件
        /// </summary>
        unsafe public System.Boolean SymbolToXML(string filename)
		{

			sbyte * inFileName;
			bool retu;

				if (m_native == null) 
				{
					return false;
				}
				inFileName = Module1.ManagedString2UnmanagedStringA(filename);
                // Argument order differs from most calls here: the file name comes before the
                // library pointer. The buffer is released only after the call returns.
                int nativeRetu = Module1.SymLibToXMLFile(inFileName, m_native);
				if (inFileName != null)
				{
                    Module1.DeleteUnmanagedPointer(inFileName);
                inFileName = null;
				}

		retu =(nativeRetu > 0) ? true :false;
			return (retu);
		}

        /// <summary>
        /// 读取XML格式化文件,将文件路径指定为符号库的管理文件
        /// </summary>
        unsafe public System.Boolean XMLFileToSymbol(string filename)
		{

			sbyte * inFileName;
			bool retu;

				if (m_native == null) 
				{
					return false;
				}
				inFileName = Module1.ManagedString2UnmanagedStringA(filename);
                // Same argument order and buffer lifetime as SymbolToXML, with the file read into
                // the library instead of written from it.
                int nativeRetu = Module1.XMLFileToSymbol(inFileName, m_native);
				if (inFileName != null)
				{
                    Module1.DeleteUnmanagedPointer(inFileName);
                inFileName = null;
				}

		retu =(nativeRetu > 0) ? true :false;
			return (retu);
		}

        /// <summary>
        /// Both branches end in delete, so both release paths behave the same. Destroy only adds
        /// one level of indirection.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
			    Destroy();
            }
            else
            {
                delete();
            }

        }

        /// <summary>
        /// Releases through the disposing branch, then tells the GC to skip finalization for this
        /// object.
        /// </summary>
        public void Dispose()
        {
			Dispose(true);
			System.GC.SuppressFinalize(this);
        }
    }




    /// <summary>
    /// 子系统库类
    /// </summary>
    public class SystemLibrary:IDisposable
    {
  /// <summary>
  /// Pointer to the native system library, cleared on Dispose. The ownership rules are the same as
  /// in SymbolLibrary.
  /// </summary>
  private unsafe CGSystemLibrary* m_native;
  /// <summary>
  /// Set to false by the constructor, so delete clears the pointer without releasing the native
  /// object.
  /// </summary>
  private Boolean m_bfree;

			/// <summary>
			/// RalteTec.GeoMap.SystemLibrary 构造
			/// </summary>
			/// <param name="handle">RalteTec IGS子系统库指针对象</param>
        public unsafe  SystemLibrary(System.IntPtr handle)
        {
			m_native  = (CGSystemLibrary* )handle;
            m_bfree   = false;
        }

        unsafe private void delete()
        {
            // The native object is released only when this wrapper owns it. The pointer is nulled
            // either way.
            if(m_native != null && m_bfree)
            {
                CGSystemLibrary * native = m_native;
                void * deleted = Module1.delete(native, 1u);
            }
            m_native = null;
        }

        private void Destroy()
        {
            delete();
        }

        /// <summary>
        /// RalteTec.GeoMap.SystemLibrary 句柄
        /// </summary>
        unsafe public IntPtr Handle
        {
            get
            {
                IntPtr retu;
                // Gives the raw pointer, or IntPtr.Zero once disposed.
                IntPtr nativeRetu = (IntPtr) m_native;
                retu = nativeRetu;
                return (retu);
            }
        }

        /// <summary>
        /// 子系统库名
        /// 不包含扩展名
        /// </summary>
        unsafe public string Name
		{
			get {
				string retu;

				sbyte * outName;

				if (m_native == null) 
				{
					return string.Empty;
				}

                // The native ANSI name is copied into a managed string. The doc says it carries no
                // extension.
                outName = Module1.GetName(m_native);
				retu = Module1.UnManagedString2ManagedStringA(outName);
				return (retu);
			} 
		}

        /// <summary>
        /// 子系统库路径(不含库名）
        /// </summary>
        unsafe public string FilePath
		{
			get {
				string retu;

				sbyte * outPath;

				if (m_native == null) 
				{
					return string.Empty;
				}

                outPath = Module1.GetFilePath(m_native);
				retu = Module1.UnManagedString2ManagedStringA(outPath);
				return (retu);
			} 
		}

        /// <summary>
        /// 重新打开子系统
        /// </summary>
        unsafe public System.Boolean ReOpen()
		{
			bool retu;
	
			if (m_native == null) 
			{
				return false;
			}

            // Native result above zero maps to true. A disposed wrapper returns false without
            // calling native code.
            int nativeRetu = Module1.ReOpen(m_native);
		retu =(nativeRetu > 0) ? true :false;
			return (retu);
		}

        /// <summary>
        /// 取得子系统库管理的 RalteTec 符号库对象
        /// </summary>
        unsafe public SymbolLibrary GetSymbolLibrary()
		{
			SymbolLibrary retu;

				if (m_native == null) 
				{
					return null;
				}

                // Unlike SymbolLibrary.GetSystemLibrary, a null native result returns null here,
                // so callers must check before use.
                CGSymbolLibrary * objSymLib = Module1.GetSymbolLibrary(m_native);
				if (objSymLib == null)
				{
						return null;
				}

				IntPtr nativeObjSymLib = (IntPtr)objSymLib;
				
				retu = new SymbolLibrary (nativeObjSymLib);
				return (retu);
		} 

        /// <summary>
        /// 取得子系统库管理的 RalteTec 字体库对象
        /// </summary>
        unsafe public FontLibrary GetFontLibrary()
		{
			FontLibrary retu;

				if (m_native == null) 
				{
					return null;
				}

                // Same pattern as GetSymbolLibrary: a null native pointer becomes null rather than
                // an empty wrapper.
                CGFontLibrary * objFontLib = Module1.GetFontLibrary(m_native);
				if (objFontLib == null)
				{
						return null;
				}

				IntPtr nativeObjFontLib = (IntPtr)objFontLib;
				retu = new FontLibrary (nativeObjFontLib);
				return (retu);
		}

        /// <summary>
        /// 取得子系统库管理的 RalteTec 颜色库对象
        /// </summary>
        /// <returns>RalteTec.GeoMap.ColorLibrary</returns>
        unsafe public ColorLibrary GetColorLibrary()
		{
			ColorLibrary retu;

				if (m_native == null) 
				{
					return null;
				}

                // Same null handling. Each call builds a new ColorLibrary wrapper around the
                // pointer returned.
                CGColorLibrary * objColorLib = Module1.GetColorLibrary(m_native);
				if (objColorLib == null)
				{
						return null;
				}
				IntPtr nativeObjColorLib = (IntPtr)objColorLib;
				retu = new ColorLibrary (nativeObjColorLib);
				return (retu);
		}

        /// <summary>
        /// 取得子系统库管理的 RalteTec 三维符号库对象
        /// </summary>
        /// <returns>three dimension symbol library</returns>
        unsafe public Symbol3DLibrary GetSymbol3DLibrary()
		{
			Symbol3DLibrary retu;

				if (m_native == null) 
				{
					return null;
				}

                // The 3D symbol library comes from a call specific to system libraries,
                // GetSym3DLibBySysLib. A null result returns null.
                CGSymbol3DLibrary * objSym3DLib = Module1.GetSym3DLibBySysLib(m_native);
				if (objSym3DLib == null)
				{
						return null;
				}

				IntPtr nativeObjSym3DLib = (IntPtr)objSym3DLib;

				retu = new Symbol3DLibrary (nativeObjSym3DLib);
				return (retu);
		}

        /// <summary>
        /// 取得子系统库管理的 RalteTec 三维资源库对象
        /// </summary>
        /// <returns>three dimension resource library</returns>
        unsafe public Resource3DLibrary GetResource3DLibrary()
		{
			Resource3DLibrary retu;

				if (m_native == null) 
				{
					return null;
				}

                // The 3D resource library follows the same path through GetRes3DLibBySysLib.
                CGResource3DLibrary * objRes3DLib = Module1.GetRes3DLibBySysLib(m_native);
				if (objRes3DLib == null)
				{
						return null;
				}

				IntPtr nativeObjRes3DLib = (IntPtr)objRes3DLib;

				retu = new Resource3DLibrary (nativeObjRes3DLib);
				return (retu);
		}


        /// <summary>
        /// Both branches reach delete, which releases only when the wrapper owns the native object.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
			    Destroy();
            }
            else
            {
                delete();
            }

        }

        /// <summary>
        /// Releases through the disposing branch and skips finalization.
        /// </summary>
        public void Dispose()
        {
			Dispose(true);
			System.GC.SuppressFinalize(this);
        }
    }




    /// <summary>
    /// 子系统库集类
    /// </summary>
    public class SystemLibrarys:IDisposable
    {
  /// <summary>
  /// Pointer to the native collection of system libraries, used as the starting point for the
  /// lookups below.
  /// </summary>
  private unsafe CGSystemLibrarys* m_native;
  private Boolean m_bfree;

			/// <summary>
			/// RalteTec.GeoMap.SystemLibrarys 构造
			/// </summary>
			/// <param name="handle">RalteTec IGS子系统库集合的指针对象</param>
        public unsafe  SystemLibrarys(System.IntPtr handle)
        {
			m_native  = (CGSystemLibrarys* )handle;
            m_bfree   = false;
        }

        unsafe private void delete()
        {
            if(m_native != null && m_bfree)
            {
                CGSystemLibrarys * native = m_native;
                void * deleted = Module1.delete(native, 1u);
            }
            m_native = null;
        }

        private void Destroy()
        {
            delete();
        }

        /// <summary>
        /// 获取子系统库集合管理类
        /// </summary>
        /// <returns>子系统库集合管理类</returns>
        unsafe static public SystemLibrarys GetSystemLibrarys()
		{
			SystemLibrarys retu;

            // Static entry point that needs no instance. It returns null, not an empty wrapper,
            // when native code gives no collection.
            CGSystemLibrarys * nativecgSystemLibrarys = Module1.GetSystemLibrarys();
			if(nativecgSystemLibrarys !=null)
			{
				IntPtr nativeObj = (IntPtr)nativecgSystemLibrarys;
				retu = new SystemLibrarys(nativeObj);
			}
			else
			{
				retu = null;
			}
			return (retu);
		}

        /// <summary>
        /// RalteTec.GeoMap.SystemLibrarys 句柄
        /// </summary>
        unsafe public IntPtr Handle
        {
            get
            {
                IntPtr retu;
                IntPtr nativeRetu = (IntPtr) m_native;
                retu = nativeRetu;
                return (retu);
            }
        }


        /// <summary>
        /// 重新打开子系统集
        /// </summary>
        /// <returns>成功返回true,失败返回false</returns>
        unsafe public System.Boolean ReOpen()
		{
			bool retu;
	
				if (m_native == null) 
				{
					return false;
				}

            // Reopens the whole collection in one native call. Native results above zero mean
            // true.
            int nativeRetu = Module1.ReOpen(m_native);
		retu =(nativeRetu > 0) ? true :false;
			return (retu);
		}

        /// <summary>
        /// 获取子系统库的数量
        /// </summary>
        /// <returns>子系统数量</returns>
        unsafe public int Count
		{
			get {
				int retu;

				if (m_native == null) 
				{
					return 0;
				}

				// Returned unchanged from native code, and 0 after Dispose. GetSystemLibrary(int)
				// takes its index from this collection.
				retu = Module1.GetCount(m_native);
				return (retu);
			} 
		}

        /// <summary>
        /// 获取子系统库
        /// </summary>
        /// <param name="index">序号</param>
        /// <returns>子系统库</returns>
        unsafe public SystemLibrary GetSystemLibrary(int index)
		{
			SystemLibrary retu;

				if (m_native == null) 
				{
					return null;
				}

                // Lookup by position. An index outside the collection is left to native code, and
                // a null result becomes null here.
                CGSystemLibrary * objSysLib = Module1.GetSysLibByID(m_native, index);

				if (objSysLib == null)
				{
					return null;
				}

				IntPtr nativeObj = (IntPtr)objSysLib;
				
                retu = new SystemLibrary(nativeObj);
				return (retu);
		}

        /// <summary>
        /// 获取子系统库
        /// </summary>
        /// <param name="guid">子系统库的GUID</param>
        /// <returns>子系统库</returns>
        unsafe public SystemLibrary GetSystemLibrary(Guid guid)
		{
				if (m_native == null) 
				{
					return null;
				}

                // The managed Guid is reinterpreted as the native _GUID by address, which relies
                // on both sharing one 16-byte layout. The pointer addresses the parameter itself,
                // so it is valid only during this call.
                CGSystemLibrary * objSysLib = Module1.GetSysLibByGuid(m_native, (_GUID*)&guid);

				if (objSysLib == null)
				{
					return null;
				}

				return new SystemLibrary((IntPtr)objSysLib);
		}

        /// <summary>
        /// 获取默认的系统库
        /// </summary>
        /// <returns>默认的系统库</returns>
        unsafe public SystemLibrary GetDefaultSystemLibrary()
		{
			SystemLibrary retu;

				if (m_native == null) 
				{
					return null;
				}

                // Native code chooses the default. A null pointer from it gives null instead of a
                // wrapper.
                CGSystemLibrary * objSysLib = Module1.GetDefSysLib(m_native);

				if (objSysLib == null)
				{
					return null;
				}

				IntPtr nativeObj = (IntPtr)objSysLib;
				
				retu = new SystemLibrary (nativeObj);
				return (retu);
		}


        /// <summary>
        /// Same release pattern as the other wrappers in this file.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
			    Destroy();
            }
            else
            {
                delete();
            }

        }

        /// <summary>
        /// Releases through the disposing branch and skips finalization.
        /// </summary>
        public void Dispose()
        {
			Dispose(true);
			System.GC.SuppressFinalize(this);
        }
    }


    /// <summary>
    /// 符号库转换类
    /// </summary>
    public class SysLibConvert:IDisposable
    {
  /// <summary>
  /// Pointer to the native converter between symbol-library formats.
  /// </summary>
  private unsafe CGSysLibConvert* m_native;
  private Boolean m_bfree;

			/// <summary>
			/// RalteTec.GeoMap.SysLibConvert 构造
			/// </summary>
			/// <param name="handle">RalteTec IGS符号库转换类的指针对象</param>
        public unsafe  SysLibConvert(System.IntPtr handle)
        {
			// Cast from the handle without checks, and not owned by this wrapper.
			m_native  = (CGSysLibConvert* )handle;
            m_bfree   = false;
        }

        unsafe private void delete()
        {
            if(m_native != null && m_bfree)
            {
                CGSysLibConvert * native = m_native;
                void * deleted = Module1.delete(native, 1u);
            }
            m_native = null;
        }

        private void Destroy()
        {
            delete();
        }

        /// <summary>
        /// RalteTec.GeoMap.SysLibConvert 句柄
        /// </summary>
        unsafe public IntPtr Handle
        {
            get
            {
                IntPtr retu;
                IntPtr nativeRetu = (IntPtr) m_native;
                retu = nativeRetu;
                return (retu);
            }
        }

	/// <summary>
	/// 转换成新符号库文件
	/// </summary>
	/// <param name="newLibName">
	/// 新符号库的文件路径如:d:\用户\NewLib.sym</param>
	/// <param name="oldPntLib">
	/// 旧点符号库文件路径如:"d:\数据\用户\点符号库"</param>
	/// <param name="oldLinLib">
	/// 旧线符号库文件路径如:"d:\数据\用户\线符号库"</param>
	/// <param name="oldPatLib">
	/// 旧面符号库文件路径如:"d:\数据\用户\面符号库"</param>
	/// <returns>
	/// 成功返回true,失败返回false
	/// </returns>
        unsafe public System.Boolean SymbolOldToNew( string newLibName, string oldPntLib, string oldLinLib, string oldPatLib)
		{

			sbyte * newlib;
			sbyte * pntlib;
			sbyte * linlib;
			sbyte * patlib;
			bool retu;

				if (m_native == null) 
				{
					return false;
				}
				// Four ANSI buffers are created up front, and all of them must stay alive until
				// OldSymLibToNew returns.
				newlib = Module1.ManagedString2UnmanagedStringA(newLibName);
				pntlib = Module1.ManagedString2UnmanagedStringA(oldPntLib);
				linlib = Module1.ManagedString2UnmanagedStringA(oldLinLib);
				patlib = Module1.ManagedString2UnmanagedStringA(oldPatLib);
                int nativeRetu = Module1.OldSymLibToNew(m_native, newlib, pntlib, linlib, patlib);
				// Each buffer is checked and released on its own, so a null conversion for one
				// path does not stop the others from being freed.
				if (newlib != null)
				{
                Module1.DeleteUnmanagedPointer(newlib);
                newlib = null;
				}

				if (pntlib != null)
				{
                Module1.DeleteUnmanagedPointer(pntlib);
                pntlib = null;
				}

				if (linlib != null)
				{
                Module1.DeleteUnmanagedPointer(linlib);
                linlib = null;
				}

				if (patlib != null)
				{
                Module1.DeleteUnmanagedPointer(patlib);
                patlib = null;
				}

			retu = (nativeRetu > 0) ? true :false;
			return (retu);
		}

	/// <summary>
	/// 转化为旧符号库文件
	/// </summary>
	/// <param name="newLibName">
	/// 新符号库文件路径如:"d:\用户\NewLib.sym"</param>
	/// <param name="oldPntLib">
	/// 旧点符号库文件路径如:"d:\数据\用户\点符号库"</param>
	/// <param name="oldLinLib">
	/// 旧线符号库文件路径如:"d:\数据\用户\线符号库"</param>
	/// <param name="oldPatLib">
	/// 旧面符号库文件路径如:"d:\数据\用户\面符号库"</param>
	/// <returns>
	/// 成功返回true,失败返回false
	/// </returns>
        unsafe public System.Boolean SymbolNewToOld( string newLibName, string oldPntLib, string oldLinLib, string oldPatLib, string indexName)
		{

			sbyte * newlib;
			sbyte * pntlib;
			sbyte * linlib;
			sbyte * patlib;
			sbyte * index;
			bool retu;

				if (m_native == null) 
				{
					return false;
				}
				newlib = Module1.ManagedString2UnmanagedStringA(newLibName);
				pntlib = Module1.ManagedString2UnmanagedStringA(oldPntLib);
				linlib = Module1.ManagedString2UnmanagedStringA(oldLinLib);
				patlib = Module1.ManagedString2UnmanagedStringA(oldPatLib);
				index = Module1.ManagedString2UnmanagedStringA(indexName);
                // Takes the same four paths as SymbolOldToNew plus the index file name, in that
                // order.
                int nativeRetu = Module1.NewSymLibToOld(m_native, newlib, pntlib, linlib, patlib, index);
				if (newlib != null)
				{
                Module1.DeleteUnmanagedPointer(newlib);
                newlib = null;
				}

				if (pntlib != null)
				{
                Module1.DeleteUnmanagedPointer(pntlib);
                pntlib = null;
				}

				if (linlib != null)
				{
                Module1.DeleteUnmanagedPointer(linlib);
                linlib = null;
				}

				if (patlib != null)
				{
                Module1.DeleteUnmanagedPointer(patlib);
                patlib = null;
				}

				// The fifth buffer, for the index name, is released the same way as the four path
				// buffers.
				if (index != null)
				{
                Module1.DeleteUnmanagedPointer(index);
                index = null;
				}

			// Native results above zero mean true. A disposed converter returns false before any
			// buffer is created.
			retu = (nativeRetu > 0) ? true :false;
			return (retu);
		}


        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
			    Destroy();
            }
            else
            {
                delete();
            }

        }

        public void Dispose()
        {
			Dispose(true);
			System.GC.SuppressFinalize(this);
        }
    }


    /// <summary>
    /// 取地图日志类
    /// </summary>
    public partial class MapSetLog  :IDisposable
    {

  /// <summary>
  /// Pointer to a native log record read as three 4-byte fields: a text pointer at offset 0, the
  /// polygon number at offset 4 and the region number at offset 8.
  /// </summary>
  private unsafe tagMSG_LOG * m_pLog;

        unsafe private void delete()
        {
            if (m_pLog != null)
            {
                // The text buffer named by the first field is released before the record itself,
                // because its address is read from the record and would be lost once the record is
                // freed.
                Module1.DeleteUnmanagedPointer((void *)(*(int *)m_pLog));
                Module1.delete(m_pLog);
                // The pointer is nulled, so a second Dispose finds null and the getters return
                // null or 0.
                m_pLog = null;
            }
        }

        private void Destroy()
        {
            delete();
        }

			/// <summary>
			/// 日志文本
			/// </summary>
        unsafe public string Log
		{
			get
			{
				string retu = null;
				retu = null;	
				
				if (m_pLog != null)
				{
					// The first field is read as an int and reinterpreted as a char pointer,
					// treating the pointer as 4 bytes wide to match the field offsets. The text is
					// copied into a new managed string.
					retu = Module1.UnManagedString2ManagedStringA((sbyte *)(*((int *)m_pLog))); 
				}
				return(retu);
			}
		}

			/// <summary>
			/// 面号
			/// </summary>
        unsafe public int Polygon
		{
			get
			{
				int retu = 0;
				
				if (m_pLog != null)
				{
					// Offset 4 holds the second field. 0 is returned when no record is held.
					retu =  *((int *)((byte *)m_pLog + 4));
				}

				return(retu);
			}
		}

			/// <summary>
			/// 区域编号
			/// </summary>
        unsafe public int Current
		{
			get
			{
				int retu = 0;
				
				if (m_pLog != null)
				{
					// Offset 8 holds the third field. 0 is returned when no record is held, as
					// with Polygon.
					retu =  *((int *)((byte *)m_pLog + 8));
				}

				return(retu);
			}
		}


        /// <summary>
        /// Both branches reach delete, which frees the text buffer and the record together.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
			    Destroy();
            }
            else
            {
                delete();
            }

        }

        /// <summary>
        /// Releases through the disposing branch and skips finalization.
        /// </summary>
        public void Dispose()
        {
			Dispose(true);
			System.GC.SuppressFinalize(this);
        }
    }


}
