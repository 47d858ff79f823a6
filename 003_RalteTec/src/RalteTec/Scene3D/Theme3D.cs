/*
 * Defines the abstract managed theme base class and the managed wrapper for a native theme
 * collection. Each theme wrapper carries m_isFree as its ownership flag. It is true when the
 * wrapper created the native theme, and false when the wrapper holds a pointer from elsewhere or
 * after Themes3D.Append hands the theme to a collection. Collection lookups return a fresh
 * wrapper, picking the subclass from the native type code, and those wrappers never own what they
 * wrap. Every collection member that calls native code returns 0, false or null when its pointer
 * is missing.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.Scene3D
{
    /// <summary>
    /// 专题基类
    /// </summary>
    public abstract class Theme3D : IDisposable
    {
        #region 定义变量

        /// <summary>
        /// Ownership flag that derived DeleteHandle methods read. Only the parameterless
        /// constructor sets it true; the handle constructor and a successful Themes3D.Append set it
        /// false, the latter from outside this class.
        /// </summary>
        public bool m_isFree;

        /// <summary>
        /// 原生对象的指针
        /// </summary>
        private protected unsafe G3DTheme* m_native = null;

        #endregion

        #region 构造函数

        /// <summary>
        /// 透明托管专题类
        /// </summary>
        public unsafe Theme3D(IntPtr handle)
        {
            // Adopts a pointer owned elsewhere; with m_isFree false, a derived DeleteHandle will
            // not delete it.
            m_native = (G3DTheme*)(void*)handle;
            m_isFree = false;
        }

        /// <summary>
        /// 用缺省值构造
        /// </summary>
        public unsafe Theme3D()
        {
            // Derived parameterless constructors run after this and create the native object, so
            // the pointer starts null while ownership already starts true.
            m_native = null;
            m_isFree = true;
        }

        #endregion

        #region IDispose的实现

        #region IDisposable 成员

        public void Dispose()
        {
            // Calls the virtual overload so a derived class's Dispose releases its native theme,
            // then suppresses the finalizer.
            Dispose(true);
            GC.SuppressFinalize(this);

        }

        // 释放对象
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        /// <summary>
        /// 析构函数
        /// </summary>
        ~Theme3D()
        {
            // On the finalizer path, derived overrides still delete an owned native theme, with
            // disposing false.
            Dispose(false);
        }

        #endregion

        #endregion

        #region 属性

        /// <summary>
        /// 原生指针
        /// </summary>
        public virtual unsafe IntPtr Handle
        {
            get
            {
                // Derived classes override this to return their typed pointer, which holds the
                // same address.
                return (IntPtr)m_native;
            }
        }

        /// <summary>
        /// 专题的类型
        /// </summary>
        public abstract Theme3DType Type
        {
            get;
        }

        #endregion

        #region 函数

        //
        // 摘要:
        //    根据有效地理范围显示出地形网格
        //
        // 参数:
        //   rc:
        //     地理范围
        //
        // 返回结果:
        //   返回一个Terrain对象
        public virtual Terrain GetTerrain(RalteTec.GeoObjects.Geometry.Rect rc)
        {
            // The base version always returns null; derived classes can override it.
            Terrain result = null;

            return result;
        }

        #endregion
    }

    /// <summary>
    /// 专题集合
    /// </summary>
    public partial class Themes3D : IDisposable
    {
        #region 定义变量

        /// <summary>
        /// The collection's own ownership flag: DeleteHandle deletes the native collection only
        /// while it is true, and both constructors shown set it false.
        /// </summary>
        public bool m_isFree;

        // 原生指针
        internal unsafe CG3DThemes* m_native_inner = null;

        #endregion

        #region 构造函数

        //
        // 摘要:
        //    用原生指针构造一个专题集合
        //
        // 参数:
        //   handle:
        //     原生对象指针
        public unsafe Themes3D(IntPtr handle)
        {
            this.m_native_inner = (CG3DThemes*)(void*)handle;

            // 释放内存标识
            // C++ Ptr is for wrap other native object, the outside must responsible for free it
            // C# Generator don'nt know whether it can free this Ptr, so give a param
            m_isFree = false;
        }


        /// <summary>
        /// Wraps a native theme collection owned elsewhere.
        /// </summary>
        internal unsafe Themes3D(CG3DThemes* native)
            : this(new IntPtr(native))
        {
        }

        /// <summary>
        /// Frees the native collection only when this wrapper owns it.
        /// </summary>
        private unsafe void DeleteHandle()
        {
            if (m_isFree && m_native_inner != null)
            {
                Module1.delete(m_native_inner);
                m_native_inner = null;
            }
        }

        /// <summary>
        /// Wraps a theme of the collection in the managed class of its native type; the collection
        /// keeps owning it. A type with no concrete managed class gives null.
        /// </summary>
        private unsafe Theme3D GetThemeInstace(G3DTheme* theme)
        {
            // Example: a native type code equal to Type_3DUniqueTheme yields a new UniqueTheme3D
            // over the same pointer. Its handle constructor leaves m_isFree false, so disposing it
            // never deletes the collection's theme. A new wrapper is made on every call, so two
            // lookups of one theme give two distinct objects.
            IntPtr handle = new IntPtr((void*)theme);
            switch ((Theme3DType)Module1.G3DTHEME_GetThemeType(theme))
            {
                case Theme3DType.Type_3DBaseTheme:
                    return new SimpleTheme3D(handle);
                case Theme3DType.Type_3DUniqueTheme:
                    return new UniqueTheme3D(handle);
                case Theme3DType.Type_3DMultiClassTheme:
                    return new MultiClassTheme3D(handle);
                case Theme3DType.Type_3DChartTheme:
                    return new ChartTheme3D(handle);
                default:
                    return null;
            }
        }
        #endregion

        #region IDispose的实现

        #region IDisposable 成员

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);

        }

        // 释放对象
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // Both branches do the same work because the wrapper holds only native memory.
                DeleteHandle();
            }
            else
            {
                DeleteHandle();
            }
        }

        /// <summary>
        /// 析构函数
        /// </summary> 
        ~Themes3D()
        {
            Dispose(false);
        }

        #endregion

        #endregion

        #region 属性

        //
        // 摘要:
        //    获取专题集合中专题的个数
        //
        // 返回结果:
        //    专题集合中专题的个数
        public unsafe int Count
        {
            get
            {
                if (m_native_inner == null)
                    return 0;

                return Module1.G3DTHS_GetThemeCount(m_native_inner);
            }
        }

        //
        // 摘要:
        //    得到原生指针
        //
        // 返回结果:
        //    IntPtr
        //
        // 摘要:
        //    本对象原生专题集合指针
        public unsafe IntPtr Handle
        {
            get
            {
                return (IntPtr)m_native_inner;
            }
        }

        #endregion

        #region 添加、删除、清除

        //
        // 摘要:
        //    将一个专题加入集合
        //
        // 参数:
        //   theme:
        //     专题
        //
        // 返回结果:
        //    成功返回非0,失败返回0
        [return:MarshalAs(UnmanagedType.U1)]
        public unsafe bool Append(Theme3D theme)
        {
            bool bResult;
            if (this.m_native_inner == null)
                bResult = false;
            else
            {
                unsafe
                {
                    // theme.Handle gives the subclass's typed pointer, which is zero when that
                    // theme failed to create; a zero pointer is rejected before any native call.
                    G3DTheme *themeOne = ((G3DTheme*)(theme.Handle));
                    if (themeOne == null)
                        bResult = false;
                    else
                    {
                        if (Module1.G3DTHS_Append( m_native_inner, themeOne ) > 0 )
                        {
                            // Ownership moves to the collection, so the theme's Dispose and
                            // finalizer no longer delete the native theme. On failure the flag is
                            // left as it was, so the caller still owns the theme.
                            theme.m_isFree = false;
                            bResult = true;
                        }
                        else
                            bResult = false;
                    }
                }

            }
            return bResult;
        }

        //
        // 摘要:
        //    删除一个专题
        //
        // 参数:
        //   index:
        //     序号，从0开始计数
        //
        // 返回结果:
        //     成功返回非0,失败返回0
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Remove(int index)
        {
            bool bResult;
            if (this.m_native_inner == null)
                bResult = false;
            else
            {
                // Any native result above 0 counts as success; a result of 0 or below gives false.
                bool flag = Module1.G3DTHS_Remove(m_native_inner, index) > 0;
                
                if (flag)
                {
                    bResult = true;
                }
                else
                    bResult = false;
            }
            return bResult;
        }

        //
        // 摘要:
        //   清除
        //
        // 返回结果:
        //   成功返回非0,失败返回0
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Clear()
        {
            bool bResult;
            if (this.m_native_inner == null)
                bResult = false;
            else
            {
                // Same mapping as Remove: only a positive native result gives true.
                bool flag = Module1.G3DTHS_Clear(m_native_inner) > 0; 
                if ( flag )
                {
                    bResult = true;
                }
                else
                    bResult = false;
            }
            return bResult;
        }

        #endregion

        #region 获取专题

        //
        // 摘要:
        //    得到某一专题实例
        //
        // 参数:
        //    strName:
        //      专题名称
        //
        // 返回结果:
        //    返回指定名称的专题。没有相同名称的专题，或运行出现错误时返回null
        public unsafe Theme3D GetTheme(string strName)
        {
            // A null name returns null before any string conversion.
            if (this.m_native_inner == null || strName == null)
                return null;

            sbyte* value0 = null;
            G3DTheme* theme = null;
            unsafe
            {
                value0 = Module1.ManagedString2UnmanagedStringA(strName);
                if (value0 == null)
                    return null;

                // The buffer is freed right after the lookup and before the null check, so it is
                // released whether or not a theme was found.
                theme = Module1.G3DTHS_GetThemeByName( m_native_inner, value0, 0 );
                Module1.SysFreeString(value0);
                if (theme == null)
                    return null;

                return GetThemeInstace(theme);
            }

        }

        //
        // 摘要:
        //    得到某一专题
        //
        // 参数:
        //  index:
        //    专题的序号，从0开始计数，序号为0的专题就是基本专题
        //
        // 返回结果:
        //    返回指定序号的专题，失败时返回null
        public unsafe Theme3D GetTheme(int index)
        {
            unsafe
            {
                if (m_native_inner == null)
                    return null;

                G3DTheme* theme = null;
                theme = Module1.G3DTHS_GetTheme( m_native_inner, index );
                if (theme == null)
                    return null;
                // The returned wrapper does not own the theme, so disposing it leaves the
                // collection intact.
                return GetThemeInstace(theme);
            }
        }

        //
        // 摘要:
        //    得到可显示的基图专题
        //
        // 返回结果:
        //   返回专题，失败时返回null
        public unsafe Theme3D GetVisibleBaseTheme()
        {
            unsafe
            {
                if (m_native_inner == null)
                    return null;

                G3DTheme* theme = null;
                theme = Module1.G3DTHS_GetVisibleBaseTheme( m_native_inner );
                if (theme == null)
                    return null;
                // A null result can also mean the native theme has a type with no managed
                // subclass, because GetThemeInstace returns null for those.
                return GetThemeInstace( theme );
            }
        }

        //
        // 摘要:
        //    得到可显示的专题。能显示的专题只包括单值专题，单值到符号专题和符号专题
        //    不能包括继承专题，地形DTM专题
        //
        // 返回结果:
        //    返回专题，失败时返回null
        public unsafe Theme3D GetVisibleSurfaceTheme()
        {
            unsafe
            {
                if (m_native_inner == null)
                    return null;

                G3DTheme* theme = null;
                theme = Module1.G3DTHS_GetVisibleSurfaceTheme( m_native_inner );
                if (theme == null)
                    return null;
                // Same wrapping as GetVisibleBaseTheme: a fresh, non-owning wrapper, or null for
                // an unmapped type.
                return GetThemeInstace( theme );
            }


        }

        #endregion
    }
}
