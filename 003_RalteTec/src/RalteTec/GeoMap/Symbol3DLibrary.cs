/*
 * Wraps a pointer to a native 3D symbol library and forwards each operation to a matching G3DSMP_
 * function in Module1. Most methods first check m_native and return 0, an empty string or null
 * when it is missing, so a wrapper around a zero handle fails softly instead of calling native
 * code. Strings go out as ANSI buffers that are freed right after the call, and come back as
 * managed copies. Sub-objects such as the system library and symbol classes come back as new
 * wrappers around native pointers. Disposal and finalization both go through DeleteHandle, which
 * frees the library only when m_bfree is set.
 */
using System;
using RalteTec.GeoObjects.Geometry;
using System.Runtime.InteropServices;
namespace RalteTec.GeoMap
{
    /// <summary>
    /// 三维符号库类。
    /// </summary>
    public partial class Symbol3DLibrary:IDisposable
    {  
        #region 构造函数
        //
        // 摘要:
        //    用原生指针构造一个三维符号库
        //
        // 参数:
        //   handle:
        //    原生对象指针
        public unsafe Symbol3DLibrary(IntPtr handle)
        {
            // The pointer is taken as given, with no null check, so a zero handle yields a wrapper
            // whose methods return their failure values.
            this.m_native = (CGSymbol3DLibrary*)(void*)handle;     // 原生库指针
            // 释放内存标识
            // C++ Ptr is for wrap other native object, the outside must responsible for free it
            // C# Generator don'nt know whether it can free this Ptr, so give a param
            m_bfree = false;
        }
        #endregion

        #region IDispose的实现
        /// <summary>
        /// Frees the native library only when this wrapper owns it; the pointer is cleared in every
        /// case, so the second call from the finalizer does nothing.
        /// </summary>
        private unsafe void DeleteHandle() => HandleGlue.Release(m_bfree, ref m_native);

        // 释放对象
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches do the same work because the class holds only a native pointer and no
            // managed objects, so the finalizer path must release it too.
            if (disposing)
            {
                DeleteHandle();
            }
            else
            {
                DeleteHandle();
            }
        }


        /// 析构函数
        ~Symbol3DLibrary()
        {
            // Finalizer path: reaches DeleteHandle with disposing false, which still frees the
            // native library when this wrapper owns it.
            Dispose(false);
        }

        /// Default Implementation of IDisposable.
        public void Dispose()
        {
            Dispose(true);
            // Runs after the release, so a successful Dispose stops the finalizer from repeating
            // the cleanup.
            GC.SuppressFinalize(this);
        }
        #endregion

        #region 属性
        // 获取本对象的原生指针
        public unsafe IntPtr Handle
        {
          get
            {
                // Returns the raw pointer, zero when there is none; reading it does not change
                // m_bfree, so ownership stays where it was.
                return (IntPtr)this.m_native;
            }
        }

        /// <summary>
        /// 打开三维符号库。
        /// </summary>
        /// <param name="strLibraryFileName">库文件名。</param>
        /// <returns>成功返回非0,失败返回0。</returns>
        public  unsafe  int  Open( string  strLibraryFileName)
        {
            if(m_native==null)
                return 0;

            // A null buffer means the conversion failed; the method returns 0 without calling
            // native code, so there is nothing to free.
            sbyte* value1=Module1.ManagedString2UnmanagedStringA(strLibraryFileName);
            if(value1==null)
                return 0;
            int nResult = Module1.G3DSMP_OpenSymbol3DLibrary( m_native, value1 );
            // Freed after the native call and before the result is returned, so the buffer is
            // released whether the open succeeded or failed.
            Module1.SysFreeString( value1 );
            return nResult;
        }

        /// <summary>
        /// 重打开三维符号库。
        /// </summary>
        /// <returns>成功返回非0,失败返回0。</returns>
        public unsafe int ReOpen()
        {
            if(m_native==null)
                return 0;

            // Same convention as Open: 0 when there is no native library, otherwise the native
            // result passes through unchanged.
            return Module1.G3DSMP_ReOpenSymbol3DLibrary( m_native );
        }

        /// <summary>
        /// 关闭三维符号库。
        /// </summary>
        /// <returns>返回非0成功.返回0失败.</returns>
        public unsafe int Close()
        {
            if(m_native==null)
                return 0;
            return Module1.G3DSMP_CloseSymbol3DLibrary( m_native );
        }

       /// <summary>
        /// 保存库内容。
        /// </summary>
        /// <returns>返回非0成功.返回0失败.</returns>
        public unsafe  int  Save()
        {
            if(this.m_native==null)
                return 0;
            return Module1.G3DSMP_SaveSymbol3DLibrary( m_native );
        }

        /// <summary>
        /// 得到三维符号库文件名。
        /// </summary>
        /// <returns>文件名。</returns>
        public unsafe string  GetLibraryFileName()
        {
            if(this.m_native==null)
                return string.Empty;
            // The null-terminated native string is copied into a new managed string; this method
            // does not free the native buffer.
            sbyte* pStr=Module1.G3DSMP_GetLibraryFileName( m_native );
            if(pStr==null)
                return string.Empty;
            return new String( pStr );
        }

        /// <summary>
        /// 得到三维符号库文件路径。
        /// </summary>
        /// <returns>返回三维符号文件路径。</returns>
        public unsafe string  GetFilePath()
        {
            if(this.m_native==null)
                return string.Empty;
            sbyte* pStr=Module1.G3DSMP_GetFilePath( m_native );
            if(pStr==null)
                return string.Empty;
            return new String( pStr );

        }

        /// <summary>
        /// 得到系统级三维符号库。
        /// </summary>
        /// <returns>系统级三维符号库。</returns>
        public unsafe SystemLibrary GetSystemLibrary()
        {
            if(this.m_native==null)
                return null;
            // Each call creates a new SystemLibrary wrapper around the pointer the native library
            // returns.
            CGSystemLibrary* pSub=Module1.G3DSMP_GetSystemLibrary( m_native );
            if(pSub==null)
                return null;
            IntPtr pRet=(IntPtr)pSub;
            return new SystemLibrary(pRet);
       }

       /// <summary>
        /// 得到符号数。
        /// </summary>
        /// <returns>返回库中用户自定义符号数。</returns>
       public unsafe int GetSymbolCount()
        {
            if(this.m_native==null)
                return 0;
            return Module1.G3DSMP_GetSymbolCount( m_native );
        }
        /// <summary>
        /// 判断第几个符号的类型。
        /// </summary>
        /// <param name="lNo">第几个符号,从0开始。</param>
        /// <returns>符号的类型。</returns>
        public unsafe SymbolType GetSymbolType( int lNo)
        {
            // The native integer code is cast straight to the managed SymbolType.
            return (SymbolType)Module1.G3DSMP_GetSymbolType( m_native, lNo );
        }

        /// <summary>
        /// 得到库中符号类集合,返复制品。
        /// </summary>
        /// <returns>返回符号类集合的复制品。</returns>
        public unsafe SymbolClasses GetSymbolClasses()
        {
            if(this.m_native==null)
                return null;
            SymbolClasses result=null;
            // As with the system library, each call wraps the returned pointer in a new
            // SymbolClasses object.
            CGSymbolClasses* p=Module1.G3DSMP_GetSymbolClasses( m_native );
            if( p==null )
                return null;
            IntPtr symbolClassesPointer = (IntPtr)p;
            result = new SymbolClasses( symbolClassesPointer );

            return result;
        }

        /// <summary>
        /// 设置缺省的符号。
        /// </summary>
        /// <param name="type">点、线、面符号的类型。</param>
        /// <param name="lNo">符号ID。</param>
        /// <returns>成功返回非0,失败返回0。</returns>
        public unsafe int SetDefaultSymbol( SymbolType type, int lNo)
        {
            if(this.m_native==null)
                return 0;
            // The managed enum is cast to the native enum of the same name in the global
            // namespace; the numeric value is kept, so both enums must use the same numbering.
            global::SymbolType value5 = (global::SymbolType)(type);
            return Module1.G3DSMP_SetDefaultSymbol( m_native,  value5,  lNo );
        }

        /// <summary>
        /// 得到缺省的符号ID。
        /// </summary>
        /// <param name="type">点、线、面符号的类型。</param>
        /// <returns>返回符号的ID。没有设置时返回－1。</returns>
        public unsafe int GetDefaultSymbol( SymbolType type)
        {
            // Without a native library this method returns 0.
            if(this.m_native==null)
                return 0;
            global::SymbolType value6 = (global::SymbolType)(type);
            return Module1.G3DSMP_GetDefaultSymbol( m_native,  value6 );
        }

        /// <summary>
        /// 取消缺省的符号ID。
        /// </summary>
        /// <param name="type">点、线、面符号的类型。</param>
        /// <returns>成功返回非0,失败返回0。</returns>
        public unsafe int CancelDefaultSymbol( SymbolType type)
        {

            if(this.m_native==null)
                return 0;
            global::SymbolType value7 = (global::SymbolType)(type);
            return Module1.G3DSMP_CancelDefaultSymbol( m_native,  value7 );
        }

       /// <summary>
        /// 加入一个符号。
        /// </summary>
        /// <param name="lNo">符号的注记号，请参见符号库章节。</param>
        /// <param name="sym">加入的符号。</param>
        /// <returns>成功返回非0,失败返回0。</returns>
       public unsafe int AddSymbol( int lNo,  Symbol3D sym)
        {
            if(this.m_native==null)
                return 0;
            // The symbol is passed by its native pointer; a symbol whose Handle is zero returns 0
            // without a native call.
            CGSymbol3D* p=(CGSymbol3D*)(sym.Handle);
            if(p==null)
                return 0;
            // lNo passes through unchanged to G3DSMP_AddSymbolEx; the overload below calls
            // G3DSMP_AddSymbol with no ID at all.
            return Module1.G3DSMP_AddSymbolEx(m_native,  lNo,p);
        }

       /// <summary>
		///  加入一个符号。
       /// </summary>
       /// <param name="sym">加入的符号。</param>
       /// <returns>成功返回非0,失败返回0。</returns>
       public unsafe int AddSymbol( Symbol3D sym)
        {
            if(this.m_native==null)
                return 0;
            CGSymbol3D* p=(CGSymbol3D*)(sym.Handle);
            if(p==null)
                return 0;
            return Module1.G3DSMP_AddSymbol(m_native, p);
        }

        /// <summary>
        /// 更新一个符号。
        /// </summary>
        /// <param name="sym">更新的符号。</param>
        /// <returns>成功返回非0,失败返回0。</returns>
       public unsafe int UpdateSymbol( Symbol3D sym)
        {
            if(this.m_native==null)
                return 0;
            CGSymbol3D* p =(CGSymbol3D*)(sym.Handle);
            if(p==null)
                return 0;
            // Uses the same zero-handle rule as AddSymbol; only the symbol's pointer is passed,
            // with no ID.
            return Module1.G3DSMP_UpdateSymbol( m_native,p );
        }

         /// <summary>
        /// 删除符号。
        /// </summary>
        /// <param name="type">点、线、面符号的类型。</param>
        /// <param name="lNo">请参见符号库章节。</param>
        /// <returns>成功返回非0,失败返回0。</returns>
       public unsafe int RemoveSymbol( SymbolType type, int lNo)
        {
            if(this.m_native==null)
                return 0;
            global::SymbolType value8 = (global::SymbolType)(type);
            return Module1.G3DSMP_RemoveSymbol( m_native, value8, lNo );
        }

       /// <summary>
        /// 删除所有符号。
        /// </summary>
        /// <returns>成功返回非0,失败返回0。</returns>
        public unsafe int Clear(  SymbolType type)
        {
            if(this.m_native==null)
                return 0;
            global::SymbolType value9 = (global::SymbolType)(type);
            // Only a symbol type is passed, so each call acts on the symbols of that one type.
            return Module1.G3DSMP_Clear( m_native, value9 );
        }
         /// <summary>
        /// 复用符号。
        /// </summary>
        /// <param name="type">符号类型。</param>
        /// <param name="lNo">符号ID。</param>
        /// <returns>成功返回非0,失败返回0。</returns>
       public unsafe int ReUseSymbol( SymbolType type, int lNo)
        {
            if(this.m_native==null)
                return 0;
            global::SymbolType value10 = (global::SymbolType)(type);
            return Module1.G3DSMP_ReUseSymbol( m_native, value10, lNo );
        }

        /// <summary>
        /// 复用符号。
        /// </summary>
        /// <param name="type">要复用符号的类型。</param>
        /// <returns>成功返回非0，失败返回0。</returns>
        public unsafe int ReUseSymbols( SymbolType type)
        {
            if(this.m_native==null)
                return 0;
            global::SymbolType value11 = (global::SymbolType)(type);

            return Module1.G3DSMP_ReUseSymbols( m_native, value11 );
        }

        /// <summary>
        /// 永久删除已标记删除的符号。
        /// </summary>
        /// <param name="type">要删除的符号类型。</param>
        /// <returns>成功返回非0，失败返回0。</returns>
        public unsafe int PermanentRemoveSymbols( SymbolType type)
        {
            if(this.m_native==null)
                return 0;
            global::SymbolType value12 = (global::SymbolType)(type);
            return Module1.G3DSMP_PermanentRemoveSymbols( m_native, value12 );
        }

         ///<summary>
        /// 得到ID号基数。
        /// </summary>
        /// <param name="type">符号类型。</param>
        /// <returns>返回ID号基数。</returns>
        public unsafe int GetBaseNum( SymbolType type)
        {
            if(this.m_native==null)
                return 0;
            global::SymbolType value13 = (global::SymbolType)(type);
            return Module1.G3DSMP_GetSymbolBaseNum( m_native, value13 );
        }

        /// <summary>
        /// private protected, so only derived classes in this assembly can reach it; DeleteHandle
        /// passes it by ref to HandleGlue.Release.
        /// </summary>
        private protected unsafe CGSymbol3DLibrary* m_native;		// 原生的符号库
        /// <summary>
        /// The constructor shown sets it to false, so DeleteHandle does not free a library that was
        /// wrapped from a handle.
        /// </summary>
        protected bool m_bfree;	// 外面的调用者是否负责释放 m_native 内存
        #endregion
    }
}
