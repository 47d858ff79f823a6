/*
 * Wraps a native style library pointer, reaches its style sets by index or by StyleElementType as
 * Styles wrappers, and closes or saves the library. An instance built from a handle only borrows
 * the pointer. The parameterless constructor creates a native library with CGStyleLibrary_Create
 * and owns it, so free() deletes the library only in that case. Every member returns false, null
 * or 0 once the pointer is null, which is also the state after Dispose. The static Load* values
 * are bit flags that can be combined with |.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
    ///<summary>
    ///风格库。
    ///<para>目的是获取、制作和保存各种风格。
    ///</para> .
    ///<remarks>主要是用于建立一个风格对象。</remarks>
    ///</summary>
    public partial class StyleLibrary : IDisposable
    {
        ///<summary>
        ///构建函数
        ///调用StyleLibrary类的智能体
        ///</summary>
        ///<param name="handle">传入句柄需要为非空</param>             
        public unsafe StyleLibrary(IntPtr handle)
        {
            // The pointer is borrowed. Because m_isFree is false, Dispose clears the pointer
            // without deleting the native library.
            m_native = (CGStyleLibrary*)handle;
            m_isFree = false;
        }

        /// <summary>
        /// 构建函数
        /// </summary>
        /// <remarks>该构造函数为自由对象构造函数，关闭时必须销毁</remarks>
        public unsafe StyleLibrary()
        {
            // If creation returns null, the wrapper behaves as an empty library whose members
            // return false, null or 0.
            m_native = Module1.CGStyleLibrary_Create();
            m_isFree = true;
        }

        /// <summary>
        /// Frees the native library only when this wrapper created it; the pointer is cleared in
        /// every case, so a second call does nothing.
        /// </summary>
        private unsafe void free()
        {
            if (m_native != null && m_isFree)
                Module1.delete(m_native);
            m_native = null;
        }

        private void ReleaseResources()
        {
            free();
        }


        /// <summary>
        /// 释放资源.
        /// </summary>
        /// <remarks>该函数用途为释放资源</remarks>
        /// <param name="disposing">释放类型</param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseResources();
            }
            else
            {
                free();
            }

        }

        public void Dispose()
        {
            // Dispose(true) and Dispose(false) both end in free(). A second Dispose finds m_native
            // null and does nothing.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 返回存储的内部指针的IntPtr指针
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                unsafe
                {
                    return new IntPtr(m_native);
                }
            }
        }


        /// <summary>
        /// 关闭一个风格库
        /// </summary>
        /// <returns>返回成功标志</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Close()
        {
            int nRet;
            if (IntPtr.Zero == (IntPtr)m_native)
                return false;

            // Close leaves the pointer in place. Only Dispose clears or deletes it.
            nRet = Module1.CGStyleLibrary_Close(m_native);
            if (nRet > 0)
                return true;

            return false;
        }

        /// <summary>
        /// 保存当前的风格库.
        /// </summary>
        /// <returns>
        /// 返回成功标志
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Save()
        {
            int nRet;
            if (IntPtr.Zero == (IntPtr)m_native)
                return false;

            nRet = Module1.CGStyleLibrary_Save(m_native);
            if (nRet > 0)
                return true;

            return false;
        }

        /// <summary>
        /// 按索引获得风格库中的风格集合.
        /// </summary> 
        public unsafe Styles GetStyles(int index)
        {
            CGStyles* pSetStyle;
            if (IntPtr.Zero == (IntPtr)m_native)
                return null;

            pSetStyle = Module1.CGStyleLibrary_GetStyles(m_native, index);
            // A null native set gives null instead of a wrapper. The returned Styles is built with
            // its handle constructor, so it borrows the pointer and does not destroy it.
            if (pSetStyle == null)
            {
                return null;
            }

            return new Styles(new System.IntPtr(pSetStyle));
        }

        /// <summary>
        /// 获得风格库中某类型风格集合类型.
        /// </summary> 
        public unsafe Styles GetStyles(StyleElementType type)
        {
            CGStyles* pSetStyle;

            if ((System.IntPtr)m_native == IntPtr.Zero)
                return null;
            
            // StyleElementType is cast to the native StyleType, so the two enums must keep the
            // same numeric values.
            pSetStyle = Module1.CGStyleLibrary_GetStyles(m_native, (StyleType)type);

            if (pSetStyle == null)
                return null;

            return new Styles(new System.IntPtr(pSetStyle));
        }

        /// <summary>
        /// 获得风格库内所包含的风格的种类数.
        /// </summary>
        public virtual unsafe Int32 StylesCount
        {
            get
            {
                int iRet;
                if (IntPtr.Zero == (IntPtr)m_native)
                {
                    return 0;
                }

                iRet = Module1.CGStyleLibrary_GetStyleNums(m_native);

                return iRet;
            }

        }

        private protected unsafe CGStyleLibrary* m_native;

        //! 当前对象是否申请了自由对象
        protected bool m_isFree;

        /// <summary>
        /// Each flag is one bit, so LoadLace | LoadChart is 0x5. LoadALL is -1, with all bits set,
        /// so it includes every flag.
        /// </summary>
        public static Int32 LoadLace = 0x00000001;
        public static Int32 LoadColorStrip = 0x00000002;
        public static Int32 LoadChart = 0x00000004;
        public static Int32 LoadLabel = 0x00000008;
        public static Int32 LoadMatrixLabel = 0x00000010;
        public static Int32 LoadScalebar = 0x00000020;
        public static Int32 LoadNorthArrow = 0x00000040;
        public static Int32 LoadGrid = 0x00000080;
        public static Int32 LoadLegendBoard = 0x00000100;
        public static Int32 LoadALL = -1;
    }
}
