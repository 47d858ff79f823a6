/*
 * Wraps a native color library pointer so managed code can open, save and query a color table and
 * its separate list of special colors. Every member first checks that the pointer is still set,
 * then forwards to a Module1 call and turns a positive int result into true. A detached or
 * disposed wrapper answers false, 0, null or String.Empty instead of throwing. Dispose and the
 * finalizer both end in UpDate, which frees the native object only when this wrapper owns it and
 * then clears the pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
    /// <summary>
    ///ColorLibrary 的摘要说明
    /// </summary>
    public class ColorLibrary : IDisposable
    {
        /// <summary>
        /// Runs only when Dispose was never called, because Dispose suppresses finalization; it
        /// releases through the same UpDate path.
        /// </summary>
        ~ColorLibrary ()
        {
            Dispose(false);
        }
        public void Dispose ()
        {
            Dispose(true);
            // Keeps the finalizer from running again after an explicit Dispose has already cleared
            // the pointer.
            GC.SuppressFinalize(this);
        }

        // 构造或释放用到的函数
        public unsafe ColorLibrary ( IntPtr handle )//内部调用
        {
            // Borrows an existing native library without taking ownership: with m_bfree false,
            // UpDate drops the pointer but never frees it.
            m_native = (CGColorLibrary*) handle.ToPointer();
            m_bfree = false;
        }
        /// <summary>
        /// Frees through Module1.cqz only for an owned pointer, then nulls m_native in every case,
        /// so a second Dispose does nothing and each later call takes its null branch.
        /// </summary>
        unsafe void UpDate ()
        {
            if( m_native != null && m_bfree )
            {
                Module1.cqz(m_native, 1);
            }
            m_native = null;
        }
        void Release ()
        {
            UpDate();
        }
        /// <summary>
        /// Called with true from Dispose and false from the finalizer; both branches reach UpDate,
        /// so the two disposal paths release the same way.
        /// </summary>
        protected virtual void Dispose ( bool bfree )
        {
            if(bfree)
            {
                Release();
            }
            else
            {
                UpDate();
            }
        }



        /// <summary>
        /// Native library pointer; null after disposal, and every member tests it before touching
        /// native code.
        /// </summary>
        private unsafe CGColorLibrary* m_native;
        /// <summary>
        /// Ownership flag; the only constructor in this class sets it to false.
        /// </summary>
        private bool m_bfree;

        #region 属性
        public unsafe IntPtr Handle
        {
            get { return (IntPtr) m_native; }
        }
        #endregion

        #region 操作颜色库的方法
        /// <summary>
        /// Copies filename into a temporary ANSI buffer, calls the native open, frees the buffer,
        /// and reports success for any result above zero.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Open ( String filename )
        {
            sbyte*  pfilenameSc = null;
            int iout = 0; ;
            if(m_native == null)
                return false;

            iout = 0;
            pfilenameSc = Module1.ManagedString2UnmanagedStringA(filename);
            iout = Module1.iuc(m_native, pfilenameSc);
            // The buffer must outlive the native call, so it is freed only after that call returns
            // and before the result is tested.
            if( pfilenameSc != null )
            {
                Module1.dic(pfilenameSc);
                pfilenameSc = null;
            }
            if(   iout > 0 ) return true;
            else return false;
        }

        /// <summary>
        /// Takes no file name; it works on whatever the native object already holds.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool ReOpen ()
        {
            if(m_native == null)
                return false;
            if(   Module1.iub(m_native) > 0)
                return true;
            else return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Close ()
        {
            int iout = 0;
            if(m_native == null)
                return false;
            iout = 0;
            iout = Module1.iua(m_native);
            if(   iout > 0 ) return true;
            else return false;
        }

        /// <summary>
        /// False when detached; otherwise true only for a native result above zero.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Save ()
        {
            int iout = 0;
            if(m_native == null)
                return false;
            iout = 0;
            iout = Module1.itz(m_native);
            if(   iout > 0 ) return true;
            else return false;
        }

        /// <summary>
        /// Each read copies the native ANSI string into a new managed string; String.Empty when
        /// detached.
        /// </summary>
        public unsafe String LibraryFileName
        {
            get
            {
                String pstrOut;
                String pstrManaged = null;

                if(m_native == null)
                    return String.Empty;
                pstrManaged = Module1.UnManagedString2ManagedStringA(Module1.ity(m_native));
                pstrOut = pstrManaged;
                return pstrOut;
            }
        }

        public unsafe String FilePath
        {
            get
            {
                String pstrOut;
                String pstrManaged = null;

                if(m_native == null)
                    return String.Empty;
                pstrManaged = Module1.UnManagedString2ManagedStringA(Module1.itx(m_native));
                pstrOut = pstrManaged;
                return pstrOut;
            }
        }

        /// <summary>
        /// A null native result maps to null; otherwise the returned pointer is wrapped through
        /// SystemLibrary's handle constructor.
        /// </summary>
        public unsafe SystemLibrary GetSystemLibrary ()
        {
            if(m_native == null)
                return null;
            CGSystemLibrary* pCCgsyslibOut = Module1.itw(m_native);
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
        /// Returns 0 when detached, so an empty library and a disposed wrapper look the same here.
        /// </summary>
        public unsafe int ColorCount
        {
            get
            {
                int iOut;
                if(m_native == null)
                    return 0;
                iOut = Module1.itv(m_native);
                return iOut;
            }
        }

        //指定索引的颜色
        public unsafe Color GetColor ( int index )
        {
            Color pColorOut;

            Color pColor = null;
            if(m_native == null)
                return null;
            // A fresh Color is created and its Handle passed as the target of the native lookup;
            // if the lookup returns 0 or less, null is returned instead of that Color.
            pColor = new Color();
            IntPtr r = pColor.Handle;
            if(   Module1.itu(m_native, index, (CGColor*) r) > 0)
            {
                pColorOut = pColor;
                return pColorOut;
            }
            pColorOut = null;
            return pColorOut;
        }

        //取指定编号的颜色
        public unsafe Color GetColorByNo ( int no )
        {
            Color pColorOut;

            Color pColor = null;
            Color pColor1 = null;
            if(m_native == null)
                return null;
            // Same pattern as GetColor, but the lookup takes a number where GetColor takes an
            // index.
            pColor = new Color();
            CGColor* pCCgcolor = null;
            if(pColor != null)
            {
                IntPtr r = pColor.Handle;
                pCCgcolor = (CGColor*) r;
            }
            if(   Module1.itt(m_native, no, pCCgcolor) > 0)
            {
                pColor1 = pColor;
                pColorOut = pColor1;
                return pColorOut;
            }
            pColorOut = null;
            return pColorOut;
        }

        public unsafe int IndexOf ( int lNo )
        {
            int iOut;
            // Returns 0 when detached; otherwise the native result is passed through unchanged.
            if(m_native == null)
                return 0;
            iOut = Module1.its(m_native, lNo);
            return iOut;
        }

        public unsafe int GetColorNo ( int index )
        {
            int iOut;
            if(m_native == null)
                return 0;
            iOut = Module1.itr(m_native, index);
            return iOut;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool RemoveLastColor ()
        {
            if(m_native == null)
                return false;
            if(   Module1.ito(m_native) > 0) return true;
            else return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Clear ()
        {
            if(m_native == null)
                return false;
            if(   Module1.itn(m_native) > 0) return true;
            else return false;
        }

        //设置某编号颜色的有效无效标志,若无效,其颜色按指定的为准
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetColorValidFlag ( int lNo, [MarshalAs(UnmanagedType.U1)] bool bValid )
        {
            if(m_native == null)
                return false;
            // bValid is marshalled as a one-byte boolean; a positive native result counts as
            // success.
            if(   Module1.itm(m_native, lNo, bValid) > 0) return true;
            else return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsColorValid ( int lNo )
        {
            if(m_native == null)
                return false;
            // Unlike the other queries, this returns the native bool directly, with no above-zero
            // test.
            return Module1.itl(m_native, lNo);
        }

        /// <summary>
        ///  查找最接近的颜色
        /// </summary>
        public unsafe int FindNearColorNoByCmyk ( byte c, byte m, byte y, byte k )
        {
            int iOut;
            if(m_native == null)
                return 0;
            // A detached wrapper returns 0 for any CMYK input.
            iOut = Module1.itj(m_native, c, m, y, k);
            return iOut;
        }
        public unsafe int FindNearColorNoByRgb ( byte r, byte g, byte b )
        {
            int iOut;
            if(m_native == null)
                return 0;
            iOut = Module1.iti(m_native, r, g, b);
            return iOut;
        }

        #endregion

        #region 操作专色的方法
        /// <summary>
        /// Special colors form a separate list, addressed by index and set or appended as four CMYK
        /// bytes.
        /// </summary>
        public unsafe int SpecialColorCount
        {
            get
            {
                int iOut;
                if(m_native == null)
                    return 0;
                iOut = Module1.ith(m_native);
                return iOut;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetSpecialColor ( int index, byte c, byte m, byte y, byte k )
        {
            if(m_native == null)
                return false;
            if(   Module1.itg(m_native, index, c, m, y, k) > 0) return true;
            else return false;
        }

        public unsafe int AddSpecialColor ( byte c, byte m, byte y, byte k )
        {
            int iOut;
            if(m_native == null)
                return 0;

            // The native result is returned unchanged; 0 when detached.
            iOut = Module1.ite(m_native, c, m, y, k);
            return iOut;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool RemoveLastSpecialColor ()
        {
            if(m_native == null)
                return false;
            // True only for a native result above zero; false when detached.
            if(   Module1.itb(m_native) > 0) return true;
            else return false;
        }
        #endregion
    }
}
