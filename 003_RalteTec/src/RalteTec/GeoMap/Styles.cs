/*
 * Wraps one native style set taken from a style library. It reports the set's type and size,
 * deletes styles by number or by position, saves to the library, saves to another file, and loads
 * extra styles from a file. The only constructor borrows the pointer with m_isFree false. free()
 * therefore just clears the pointer, unless a derived class sets m_isFree, in which case it calls
 * CGStyles_Destroy. Each member returns a neutral value (UnKnow, 0 or false) once the pointer is
 * null, and native int results count as success only when positive. File paths go to native code
 * as temporary ANSI copies, which are freed right after the call.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 风格库中某类型风格集合.
    /// <para>目的是获取风格库中某类型风格集合对象,进而可获取该类型风格的信息.。
    /// </para> 
    /// </summary>
    public class Styles : IDisposable
    {
        private protected unsafe CGStyles* m_native;
        //! 当前对象是否申请了自由对象
        protected bool m_isFree;

        // Methods
        /// <summary>
        /// 初始化风格集
        /// </summary>
        /// <param name="handle">风格集的指针</param>
        public unsafe Styles(IntPtr handle)
        {
            m_native = (CGStyles*)handle;
            m_isFree = false;
        }


        private unsafe void free()
        {
            // Destroy is called only for an owned set. The pointer is cleared either way, so
            // repeated calls do nothing.
            if (null != m_native && m_isFree)
            {
                CGStyles* ptemp = m_native;
                if (ptemp != null)
                    Module1.CGStyles_Destroy(ptemp, 1);
            }
            m_native = (CGStyles*)0;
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
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 获取风格集的指针.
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
        public virtual unsafe StyleElementType StySetType
        {
            get
            {
                StyleElementType kretVal;
                if (m_native == null)
                {
                    // With no native set, the type reads as UnKnow without calling native code.
                    return StyleElementType.UnKnow;
                }

                kretVal = (StyleElementType)(Module1.CGStyles_GetStyleSetType((void*)m_native));
                return kretVal;
            }

        }
        /// <summary>
        /// 删除一个风格通过风格号.
        /// </summary>
        /// <param name="No">需要删除的风格号.。</param>
        /// <returns>成功返回true否则返回false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool DelStyleByNo(Int32 No)
        {
            int i;
            if (m_native == null)
            {
                return false;
            }

            // No is the style's number, not its position. DelStyleByIndex takes the position
            // instead.
            i = Module1.CGStyles_DeleteStyleByNo(m_native, No);
            if (i > 0)
                return true;

            return false;
        }

        /// <summary>
        /// 删除一个风格通过索引号.
        /// </summary>
        /// <param name="index">需要删除的风格索引号.。</param>
        /// <returns>成功返回true否则返回false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool DelStyleByIndex(Int32 index)
        {
            int i;
            if (m_native == null)
            {
                return false;
            }

            i = Module1.CGStyles_DeleteStyleByIndex(m_native, (int)index);

            if (i > 0)
                return true;

            return false;
        }
        /// <summary>
        /// 获得当前风格库中某类型风格的个数.
        /// </summary>
        public virtual unsafe Int32 StyleCount
        {
            get
            {
                int iRet;
                if (IntPtr.Zero == (IntPtr)m_native)
                {
                    return 0;
                }

                // StyleCount reads the native size each time and is 0 when no native set is held.
                iRet = Module1.CGStyles_GetStyleNum(m_native);
                return iRet;
            }
        }
        /// <summary>
        /// 保存
        /// <para>功能为存储风格集对象至风格集对象打开的风格库.。
        /// </para> 
        /// </summary>
        /// <returns>成功返回true否则返回false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Save()
        {
            int nRet;
            if (m_native == null)
            {
                return false;
            }

            // Save writes back to the library the set came from. SaveAs below writes to a separate
            // path instead.
            nRet = Module1.CGStyles_Save((void*)m_native);
            if (nRet > 0)
                return true;

            return false;
        }

        /// <summary>
        /// 从其它风格文件加载风格
        /// </summary>
        /// <param name="path">风格文件路径</param>
        /// <returns>加载的风格总数</returns>
        public unsafe Int32 LoadFromFile(string path)
        {
            Int32 nRet = 0;

            sbyte* pSet;
            // A null path returns 0 without any native work. Otherwise the native count of loaded
            // styles is returned as is.
            if ((IntPtr.Zero == (IntPtr)m_native) || (path == null))
            {
                return 0;
            }

            pSet = Module1.ManagedString2UnmanagedStringA(path);
            nRet = Module1.CGStyles_LoadFrommStyleFile((void*)m_native, pSet);

            if (pSet != null)
            {
                // The ANSI path copy is freed only after the native call that reads it has
                // returned.
                Module1.free((void*)pSet);
                pSet = (sbyte*)0;
            }

            return nRet;
        }


        /// <summary>
        /// SaveAs writes the set to path and returns true only for a positive native result. A null
        /// path or no native set gives false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SaveAs(string path)
        {
            Int32 nRet = 0;

            sbyte* pSet;
            if ((IntPtr.Zero == (IntPtr)m_native) || (path == null))
            {
                return false;
            }

            pSet = Module1.ManagedString2UnmanagedStringA(path);
            nRet = Module1.CGStyles_SaveAs((void*)m_native, pSet);

            if (pSet != null)
            {
                Module1.free((void*)pSet);
                pSet = (sbyte*)0;
            }

            if (nRet > 0)
            {
                return true;
            }
            return false;
        }
    }
}
