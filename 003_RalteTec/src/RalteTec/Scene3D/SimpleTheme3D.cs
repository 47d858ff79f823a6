/*
 * Wraps a native simple 3D theme, which reports itself as Type_3DBaseTheme. It keeps the typed
 * pointer in m_native_inner and the same address in the base class's m_native. The handle
 * constructor adopts a theme owned elsewhere and leaves m_isFree false. The parameterless
 * constructor creates a native theme and owns it until Themes3D.Append takes it over. Dispose
 * deletes the native theme only while it is owned, then always lets the base class dispose, and
 * every other member checks m_native_inner first and returns a failure value when it is null.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec.GeoMap;

namespace RalteTec.Scene3D
{
    /// <summary>
    /// 符号专题（含单值到符号专题和符号专题）支持对复合符号的复用过滤
    /// </summary>
    public partial class SimpleTheme3D : Theme3D
    {
        #region 变量

        // 原生指针
        private unsafe CG3DSimpleTheme* m_native_inner =null;

        #endregion

        #region 构造函数

        //
        // 摘要:
        //   构造对象时指定原生指针
        //
        // 参数:
        //  handle:
        //     原生对象指针
        public unsafe SimpleTheme3D(IntPtr handle)
            : base(handle)
        {
            // flag records that construction finished; if an exception escapes before it is set,
            // the finally disposes the base object.
            bool flag = false;
            try
            {
                this.m_native_inner = (CG3DSimpleTheme*)(void*)handle;
                // Both fields point at one native object, so base-class members and this class act
                // on the same theme.
                this.m_native = (G3DTheme*)m_native_inner;    
                // Now m_native is valid
                flag = true;
                return;
            }
            finally
            {
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }

        //
        // 摘要:
        //     构造一个符号专题
        //
        // 返回结果:
        //     成功返回完整的单符号专题；失败返回null
        public unsafe SimpleTheme3D()
        {
            // base() has already set m_isFree to true and m_native to null, so a theme created
            // here is owned by this wrapper.
            bool flag = false;
            try
            {
                unsafe
                {
                    this.m_native_inner = Module1.G3DTHEME_CreateSimpleTheme();
                    // A failed create is not treated as an error: flag is set and the object keeps
                    // null pointers, so Type reports Unknown and Handle returns zero.
                    if (this.m_native_inner == null)
                    {
                        flag = true;
                        return;
                    }
                    this.m_native = (G3DTheme*)this.m_native_inner;
                }
                flag = true;
                return;
            }
            finally
            {
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }

        #endregion
        #region IDispose的实现

        /// <summary>
        /// Frees the native theme only while this wrapper owns it; once a theme collection has
        /// taken it (Themes3D.Append clears m_isFree) it is left to the collection.
        /// </summary>
        private unsafe void DeleteHandle()
        {
            if (m_isFree && m_native_inner != null)
            {
                Module1.delete(m_native_inner);
                m_native_inner = null;
                m_native = null;
            }
        }
        // 释放对象
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // The try/finally makes sure base.Dispose still runs if the native delete throws.
                try
                {
                    DeleteHandle();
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
                    // On the finalizer path the native theme is still deleted when owned, and the
                    // base then gets disposing false.
                    DeleteHandle();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        #endregion

        #region 属性

        #region 属性

        //
        // 摘要:
        //   得到类型
        //
        // 返回结果:
        //   专题的类型 
        public override Theme3DType Type
        {
            get
            {
                unsafe
                {
                    if (m_native_inner == null)
                        return Theme3DType.Unknown;//On Error
                    //In native code ,the symbol theme named theme
                    return Theme3DType.Type_3DBaseTheme;//On Success
                }                
            }
        }

        #endregion

        //
        // 摘要:
        //   得到原生指针
        //
        // 返回结果:
        //   IntPtr
        //
        // 摘要:
        //    本对象原生对象指针
        public override unsafe IntPtr Handle
        {
            get
            {
                unsafe
                {
                    if (m_native_inner == null)
                        return new IntPtr(0);
                    // Returns the typed pointer rather than m_native; both hold the same address,
                    // so Themes3D.Append sees the same value either way.
                    return new IntPtr((void*)this.m_native_inner);
                }
            }
        }

        #endregion

        #region 自定义函数

        //
        // 摘要:
        //   响应CHANGE_3DSYMSYMBOL命令,根据当前专题的类型获取光标类型
        //
        // 返回结果:
        //   0为没有可设置光标
        //   1为旋转光标
        //   2为大小光标
        public unsafe int OnGetSetCursorType()
        {
            unsafe
            {
                if (m_native_inner == null)
                    return -1;

                return Module1.G3DTHEME_OnGetSetCursorType( m_native_inner );
            }
        }


        #endregion

        #region 属性定义

        //
        // 摘要:
        //    为专题设置相应的指标数据
        //
        // 参数:
        //  geoInfo:
        //     存储的信息
        //
        // 返回结果:
        //   返回非0成功，返回0失败
        public unsafe int SetInfo(RalteTec.GeoMap.ThemeInfo geoInfo)
        {
            unsafe
            {                
                // A missing native theme or a null info returns -1.
                if (m_native_inner == null || geoInfo == null)
                    return -1;

                RalteTec.GeoObjects.Info.GeomInfo  geomInfo = null;
                // Only the info's native pointer is passed; this method makes no copy.
                ThemeInfo* native = ( ThemeInfo* )geoInfo.Handle.ToPointer();
                geomInfo = geoInfo.GeoInfo;
                //设置指标的类型
                if (geomInfo != null)
                {
                    // The geometry type is set only when the info carries a GeomInfo; otherwise
                    // this method leaves the theme's geometry type untouched and sets only the
                    // info.
                    int value43 = (int)geoInfo.GeomType;
                    Module1.G3DTHEME_SetGeomType( m_native_inner, value43 );
                }
                
                return Module1.G3DTHEME_SetInfo( m_native_inner, native );
            }
                          
        }

        //
        // 摘要:
        //    得到专题指标数据
        //
        // 返回结果:
        //    获取到的指标
        public unsafe RalteTec.GeoMap.ThemeInfo GetInfo()
        {
            unsafe
            {
                if (m_native_inner == null)
                    return null;

                ThemeInfo* myInfo = Module1.G3DTHEME_GetInfo(m_native_inner);

                if (myInfo == null)
                    return null;

                RalteTec.GeoMap.ThemeInfo myTInfo = null;

                int numType = 0;

                // The geometry type is read in a separate native call and handed to the new
                // ThemeInfo wrapper together with this theme.
                numType = Module1.G3DTHEME_GetGeomType( m_native_inner );

                IntPtr p = ( IntPtr )(void*)myInfo;
                myTInfo = new RalteTec.GeoMap.ThemeInfo( p, numType ,this);

                return myTInfo;
            }
        }

        #endregion

    }
}
