/*
 * Reads and writes a graduated symbol theme's expression, base value, negative and zero display
 * switches and its three point symbol settings on the native object. Each accessor first checks
 * m_ptNative, m_listener and Module1.cyf(m_listener). If any check fails, getters return an empty
 * string, 0, false or null, and setters return without writing. Symbol getters wrap the native
 * PNTSYMBOL_INFOstruct pointer in a PntInfo and return its Clone(). The expression passes through
 * a temporary native string buffer in both directions.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects.Info;
namespace RalteTec.GeoMap
{
    public partial class GraduatedSymbolTheme : RalteTec.GeoMap.VectorTheme, IDisposable
    {
        private unsafe CGGraduatedSymbolTheme* m_ptNative;
        private object m_parent;
        #region Public Properties
        public unsafe string Expression      // 属性可读写   获取专题图专题变量，设置专题图专题变量，专题变量为字符串表达式，可以为单变量型，也可根据制图区域数据类型定制k节点表达式。
        {
            get
            {
                if (m_ptNative == null || m_listener == null)
                {
                    return String.Empty;
                }

                if (!Module1.cyf(m_listener))
                {
                    return String.Empty;
                }

                // A null native string yields String.Empty, so this getter never returns null.
                sbyte* pDest = Module1.iys(m_ptNative);
                if (pDest == null)
                {
                    return String.Empty;
                }
                // The native characters up to the first zero byte become a new managed string.
                return new string(pDest);
            }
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

                // A null expression is ignored, so null cannot be used to clear the current
                // expression.
                if (value == null)
                {
                    return;
                }

                if (!Module1.cyf(m_listener))
                {
                    return;
                }

                // A failed conversion returns before iyr is called, leaving the expression
                // unchanged.
                sbyte* pSource = Module1.ManagedString2UnmanagedStringA(value);
                if (pSource == null)				//转换失败	
                {
                    return;
                }
                Module1.iyr(m_ptNative, pSource); //拷贝		
                // The converted buffer is handed to Module1.dic only after iyr has used it.
                Module1.dic((void*)pSource);
            }
        }

        public unsafe double BaseValue      // 属性可读写   获取专题图专题变量进行分段的基准值。
        {
            get
            {
                if (m_ptNative == null || m_listener == null)
                {
                    return 0;
                }

                if (!Module1.cyf(m_listener))
                {
                    return 0;
                }
                // An unavailable theme also gives 0, so a result of 0 cannot be told apart from a
                // real base value of 0.
                return Module1.iyq(m_ptNative);
            }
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

                // Negative base values are rejected: -1.5 is ignored, while 0 is written.
                if (value < 0)
                {
                    return;
                }

                if (!Module1.cyf(m_listener))
                {
                    return;
                }

                Module1.iyp(m_ptNative, value);
            }
        }

        /// <summary>
        /// Returns null when the native side reports no positive symbol. Otherwise a PntInfo is
        /// built on the native pointer, and its Clone(), cast with as, is returned.
        /// </summary>
        public unsafe PntInfo GetPlusPntInfo() //获取正值符号字典
        {
            if (m_ptNative == null || m_listener == null)
            {
                return null;
            }

            if (!Module1.cyf(m_listener))
            {
                return null;
            }

            // The pointer comes from Module1.iyo and is checked for null before any wrapper is
            // created.
            PNTSYMBOL_INFOstruct* pSymbol = Module1.iyo(m_ptNative);
            if (pSymbol == null)
            {
                return null;
            }

            IntPtr pInfo = new IntPtr(pSymbol);
            return new PntInfo(pInfo).Clone() as PntInfo;
        }

        public unsafe bool DispMinus    // 属性可读写   获取或设置分段是否显示负部，为true时则显示，为false则不显示。
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (m_ptNative == null || m_listener == null)
                {
                    return false;
                }

                if (!Module1.cyf(m_listener))
                {
                    return false;
                }
                return Module1.iym(m_ptNative);
            }
            [param: MarshalAs(UnmanagedType.U1)]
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

                // The flag is written only after all three checks pass; otherwise the assignment
                // is dropped without any signal.
                Module1.iyl(m_ptNative, value);
            }
        }

        /// <summary>
        /// Follows the same steps as GetPlusPntInfo, reading the negative symbol through
        /// Module1.iyk.
        /// </summary>
        public unsafe PntInfo GetMinusPntInfo() //获取负值符号字典
        {
            if (m_ptNative == null || m_listener == null)
            {
                return null;
            }

            if (!Module1.cyf(m_listener))
            {
                return null;
            }

            PNTSYMBOL_INFOstruct* pSymbol = Module1.iyk(m_ptNative);
            if (pSymbol == null)
            {
                return null;
            }

            IntPtr pInfo = new IntPtr(pSymbol);
            return new PntInfo(pInfo).Clone() as PntInfo;
        }

        public unsafe bool DispZero      // 属性可读写  获取或设置分段是否显示0段，为true时则显示，为false则不显示。
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (m_ptNative == null || m_listener == null)
                {
                    return false;
                }

                if (!Module1.cyf(m_listener))
                {
                    return false;
                }
                // False is also what an unavailable theme returns, so false alone does not show
                // that the zero segment is hidden.
                return Module1.iyi(m_ptNative);
            }
            [param: MarshalAs(UnmanagedType.U1)]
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

                Module1.iyh(m_ptNative, value);
            }
        }

        /// <summary>
        /// Follows the same steps as GetPlusPntInfo, using Module1.iyg; a null native symbol gives
        /// null.
        /// </summary>
        public unsafe PntInfo GetZeroPntInfo()  //获取0值符号字典
        {
            if (m_ptNative == null || m_listener == null)
            {
                return null;
            }

            if (!Module1.cyf(m_listener))
            {
                return null;
            }

            PNTSYMBOL_INFOstruct* pSymbol = Module1.iyg(m_ptNative);
            if (pSymbol == null)
            {
                return null;
            }

            IntPtr pInfo = new IntPtr(pSymbol);
            return new PntInfo(pInfo).Clone() as PntInfo;
        }
        #endregion

        #region Common-Part
        /// <summary>
        /// disposing only picks which branch runs, and both branches call disconnect.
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
