/*
 * Wraps a native font library pointer so managed code can open or close a library file, read its
 * name and type, and fetch fonts by name, index or number. Font lookups read the library type
 * first, create an empty VectorFont or TrueTypeFont to match, and pass its Handle for the native
 * call to fill; a result of 0 or less, or any other library type, yields null. Name arguments are
 * marshalled to temporary ANSI buffers that are freed after the last native call using them.
 * Ownership and disposal follow the same UpDate pattern as the other wrappers.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
    /// <summary>
    ///FontLibrary 的摘要说明
    /// </summary>
    public class FontLibrary : IDisposable
    {
        ~FontLibrary ()
        {
            Dispose(false);
        }
        public void Dispose ()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // 构造或释放用到的函数
        public unsafe FontLibrary ( IntPtr handle ) //内部调用
        {
            // Borrowed handle: m_bfree false, so UpDate clears the pointer but does not free it.
            m_native = (CGFontLibrary*) handle.ToPointer();
            m_bfree = false;
        }

        /// <summary>
        /// Frees through Module1.cra only for an owned pointer, then nulls m_native in every case,
        /// so each later call takes its detached branch.
        /// </summary>
        unsafe void UpDate ()
        {
            if( m_native != null && m_bfree )
            {
                Module1.cra(m_native, 1);
            }
            m_native = null;
        }

        void Release ()
        {
            UpDate();
        }

        protected virtual void Dispose ( bool bfree )
        {
            if( bfree )
            {
                Release();
            }
            else
            {
                UpDate();
            }
        }


        /// <summary>
        /// Native library pointer; null once disposed, and every member checks it first.
        /// </summary>
        private unsafe CGFontLibrary* m_native;
        private bool m_bfree;

        #region 属性

        public unsafe IntPtr Handle
        {
            get { return (IntPtr) m_native; }
        }
        #endregion

        #region 操作字体库的方法
        /// <summary>
        /// Marshals fileName to a temporary ANSI buffer, calls the native open, frees the buffer,
        /// and reports success only for a result above zero.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Open ( String fileName)
        {
            sbyte* pFileNameSc;
            bool bOut;

            if(m_native == null)
                return false;
            pFileNameSc = Module1.ManagedString2UnmanagedStringA(fileName);
            int iOut = Module1.isv(m_native, pFileNameSc);
            if( pFileNameSc != null )
            {
                Module1.dic(pFileNameSc);
                pFileNameSc = null;
            }
            if(   iOut > 0 )
                bOut = true;
            else
                bOut = false;

            return bOut;
        }

        /// <summary>
        /// Reopens with what the native object already holds; no file name is passed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool ReOpen ()
        {
            bool bOut;
            if(m_native == null)
                return false;
            int iOut = Module1.isu(m_native);
            if(   iOut > 0 ) bOut = true;
            else bOut = false;
            return bOut;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Close ()
        {
            bool bOut;
            if(m_native == null)
                return false;
            int iOut = Module1.ist(m_native);
            if(   iOut > 0 ) bOut = true;
            else bOut = false;
            return bOut;
        }

        /// <summary>
        /// Each read copies the native ANSI string into a new managed string; String.Empty when
        /// detached.
        /// </summary>
        public unsafe String LibFileName
        {
            get
            {
                sbyte* pOut;
                if(m_native == null)
                    return String.Empty;
                pOut = Module1.iss(m_native);
                return Module1.UnManagedString2ManagedStringA(pOut);
            }
        }

        public unsafe String FilePath
        {
            get
            {
                sbyte* pOut;
                if(m_native == null)
                    return String.Empty;
                pOut = Module1.isr(m_native);
                return Module1.UnManagedString2ManagedStringA(pOut);
            }
        }

        /// <summary>
        /// A null native result maps to null; otherwise the pointer is wrapped through
        /// SystemLibrary's handle constructor.
        /// </summary>
        public unsafe SystemLibrary GetSystemLibrary ()
        {
            if(m_native == null)
                return null;
            CGSystemLibrary* pCCgsyslibOut = Module1.isq(m_native);
            if(pCCgsyslibOut == null)
            {
                return null;
            }
            else
            {
                IntPtr iR = new IntPtr(pCCgsyslibOut);
                SystemLibrary pSystemLibraryOut = new SystemLibrary(iR);
                return pSystemLibraryOut;
            }

        }

        /// <summary>
        /// The managed FontLibType and native FontLibraryType are cast to each other by numeric
        /// value, so their members must keep matching values.
        /// </summary>
        public unsafe FontLibType LibType
        {
            get
            {
                // A detached wrapper reports TrueType rather than failing.
                if(m_native == null)
                    return FontLibType.TrueType;
                FontLibraryType eOut = Module1.isp(m_native);
                return (FontLibType) eOut;
            }
            set
            {
                // Setting the type on a detached wrapper is silently ignored.
                if(m_native == null)
                    return;
                Module1.iso(m_native, (FontLibraryType) value);
            }
        }

        /// <summary>
        /// Returns 0 when detached.
        /// </summary>
        public unsafe int Count
        {
            get
            {
                if(m_native == null)
                    return 0;
                return Module1.isn(m_native);
            }
        }
        //指定图库名称的字体
        public unsafe Font GetFont ( String strFontName )
        {
            // Empty or null names return null before any native buffer is allocated, so nothing
            // needs freeing on that path.
            if(m_native == null || string.IsNullOrEmpty(strFontName))
                return null;

            Font pFontOut;
            sbyte* pstrSc;
            int iOut;

            VectorFont pVectorFont = null;
            TrueTypeFont pTrueTypeFont = null;
            Font pFont = null;

            pFont = new Font();
            iOut = 0;
            // This buffer is used by both native lookups below, so it is freed only at the end of
            // the method, after the typed lookup.
            pstrSc = Module1.ManagedString2UnmanagedStringA(strFontName);
            GFont* ptrf = null;
            if(pFont != null)
            {
                IntPtr r = pFont.Handle;
                ptrf = (GFont*) r.ToPointer();
            }
            Module1.isl(m_native, pstrSc, ptrf);
            // 格式字体，非图库中的原始匹配字体
            FontLibraryType LibType = Module1.isp(m_native);
            // The library type picks the wrapper class; the font is fetched into that typed object
            // and returned only if the native call reports a result above zero.
            if(LibType == FontLibraryType.VectorFont)
            {
                pVectorFont = new VectorFont();
                GFont* p1 = null;
                if(pVectorFont != null)
                {
                    IntPtr r = pVectorFont.Handle;
                    p1 = (GFont*) r.ToPointer();
                }
                iOut = Module1.isl(m_native, pstrSc, p1);
                if( iOut > 0 )
                    pFontOut = pVectorFont;
                else
                    pFontOut = null;
            }
            else if(   LibType == FontLibraryType.TrueTypeFont   )
            {
                pTrueTypeFont = new TrueTypeFont();
                GFont* p2 = null;
                if(pTrueTypeFont != null)
                {
                    IntPtr r = pTrueTypeFont.Handle;
                    p2 = (GFont*) r.ToPointer();
                }
                iOut = Module1.isl(m_native, pstrSc, p2);
                if(   iOut > 0) pFontOut = pTrueTypeFont;
                else pFontOut = null;
            }
            else
            {
                // Any library type other than vector or TrueType yields null.
                pFontOut = null;
            }
            if( pstrSc != null )
            {
                Module1.dic(pstrSc);
                pstrSc = null;
            }

            return pFontOut;
        }

        //指定索引的字体
        public unsafe Font GetFont ( int index )
        {
            Font pFontOut;

            int iOut;
            VectorFont pVectorFont = null;
            TrueTypeFont pTrueTypeFont = null;

            if(m_native == null)
                return null;
            iOut = 0;
            // Same type dispatch as the name overload, but the lookup is made by index, so no
            // string buffer is needed.
            FontLibraryType LibType = Module1.isp(m_native);
            if(LibType == FontLibraryType.VectorFont)
            {
                pVectorFont = new VectorFont();
                GFont* p1 = null;
                if(pVectorFont != null)
                {
                    IntPtr r = pVectorFont.Handle;
                    p1 = (GFont*) r.ToPointer();
                }
                iOut = Module1.isl(m_native, index, p1);
                if(   iOut > 0) pFontOut = pVectorFont;
                else pFontOut = null;
            }
            else if(   LibType == FontLibraryType.TrueTypeFont   )
            {
                pTrueTypeFont = new TrueTypeFont();
                GFont* p2 = null;
                if(pTrueTypeFont != null)
                {
                    IntPtr r = pTrueTypeFont.Handle;
                    p2 = (GFont*) r.ToPointer();
                }
                iOut = Module1.isl(m_native, index, p2);
                if(   iOut > 0) pFontOut = pTrueTypeFont;
                else pFontOut = null;
            }
            else
            {
                pFontOut = null;
            }
            return pFontOut;
        }

        //查找指定编号的字体
        public unsafe Font GetFontByNo ( int No )
        {
            Font pFontOut;

            int iOut;
            VectorFont pVectorFont = null;
            TrueTypeFont pTrueTypeFont = null;
            if(m_native == null)
                return null;
            iOut = 0;
            // Same type dispatch again, using the number-based native lookup ism; a result of 0 or
            // less yields null.
            FontLibraryType LibType = Module1.isp(m_native);
            if(LibType == FontLibraryType.VectorFont)
            {
                pVectorFont = new VectorFont();
                GFont* p1 = null;
                if(pVectorFont != null)
                {
                    IntPtr r = pVectorFont.Handle;
                    p1 = (GFont*) r.ToPointer();
                }
                iOut = Module1.ism(m_native, No, p1);
                if(iOut > 0) pFontOut = pVectorFont;
                else pFontOut = null;
            }
            else if(   LibType == FontLibraryType.TrueTypeFont  )
            {
                pTrueTypeFont = new TrueTypeFont();
                GFont* p2 = null;
                if(pTrueTypeFont != null)
                {
                    IntPtr r = pTrueTypeFont.Handle;
                    p2 = (GFont*) r.ToPointer();
                }
                iOut = Module1.ism(m_native, No, p2);
                if(iOut > 0) pFontOut = pTrueTypeFont;
                else pFontOut = null;
            }
            else
            {
                pFontOut = null;
            }

            return pFontOut;
        }

        public unsafe int IndexOf ( int lNo )
        {
            int iOut;
            if(m_native == null)
                return 0;
            // Returns 0 when detached; otherwise the native result is passed through unchanged.
            iOut = Module1.isk(m_native, lNo);
            return iOut;
        }

        public unsafe int GetFontNo ( String fontName )
        {
            int iOut;

            sbyte* pFontNameSc;
            // Null or empty names return 0 without touching native code.
            if(m_native == null || string.IsNullOrEmpty(fontName))
                return 0;
            // The name buffer is freed right after the native call and before the result is
            // returned.
            pFontNameSc = Module1.ManagedString2UnmanagedStringA(fontName);
            iOut = Module1.isj(m_native, pFontNameSc);
            if( pFontNameSc != null )
            {
                Module1.dic(pFontNameSc);
                pFontNameSc = null;
            }
            return iOut;
        }

        public unsafe int GetFontNo ( int index )
        {
            int iOut;
            if(m_native == null)
                return 0;
            // The index overload calls the same-named native function with an int instead of a
            // string.
            iOut = Module1.isj(m_native, index);
            return iOut;
        }

        public unsafe String GetFontName ( int index )
        {
            String pstrOut;
            String pstrManaged = null;

            if(m_native == null)
                return String.Empty;
            // The native ANSI name is copied into a managed string on each call.
            pstrManaged = Module1.UnManagedString2ManagedStringA(Module1.isi(m_native, index));
            pstrOut = pstrManaged;

            return pstrOut;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool RemoveFont ( int index )
        {
            if(m_native == null)
                return false;
            // True only for a native result above zero; false when detached.
            if(   Module1.isf(m_native, index) > 0) return true;
            else return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool RemoveAll ()
        {
            if(m_native == null)
                return false;
            if(   Module1.ise(m_native) > 0) return true;
            else return false;
        }
        #endregion
    }
}
