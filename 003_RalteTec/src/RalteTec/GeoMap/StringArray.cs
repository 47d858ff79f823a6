/*
 * Wraps a native string array through a handle supplied by the caller, reading its size and
 * elements and clearing it through Module1 calls. The only constructor marks the array as
 * borrowed, so disposing just drops the pointer without deleting the array.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 封装多个字符串。例如，存储多个图表分析属性值。
    /// </summary>
    public class StringArray : IDisposable
    {
        private unsafe CGStrArray* m_ptNative;
        /// <summary>
        /// Set false by the only constructor and never set true in this class, so DIfree never
        /// reaches DeleteStrArray.
        /// </summary>
        private bool m_isFree;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="handle">指定句柄</param>
        public unsafe StringArray(IntPtr handle)
        {
            m_ptNative = (CGStrArray*)handle.ToPointer();
            m_isFree = false;
        }

        /// <summary>
        /// 析构函数，由垃圾回收器调用
        /// </summary>
        ~StringArray()
        {
            Dispose(false);
        }

        /// <summary>
        /// 译放由元素化分析图表属性对象引用的所有资源。
        /// 该方式在核心层面不用判断，释放所有内存并做相应处理。
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 译放由元素化分析图表属性对象引用的所有资源。
        /// 该方法在核心层面判定是否释放自身内存
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both paths end in DIfree.
            if (disposing)
            {
                OnFree();
            }
            else
            {
                DIfree();
            }
        }

        #region 释放
        /// <summary>
        /// 释放本地字符串数组，并清空指针
        /// </summary>
        private unsafe void DIfree()
        {
            if (m_isFree)
            {
                if (m_ptNative != null)
                    Module1.DeleteStrArray(m_ptNative, 1u);
            }
            // Cleared even when the array is not owned, so Handle returns IntPtr.Zero after
            // disposal.
            m_ptNative = null;
        }

        /// <summary>
        /// 析构函数，做相应的调用
        /// </summary>
        private void OnFree()
        {
            DIfree();
        }

        #endregion

        #region Properties

        /// <summary>
        /// 获取字符串数组的句柄
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                IntPtr value = new IntPtr(m_ptNative);
                return value;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// 添加字符串项到列表的尾部。
        /// </summary>
        /// <param name="str">字符串值</param>
        public void Add(String str)
        {

        }

        /// <summary>
        /// 移除指定字符串数组内所有的图表属性值。
        /// </summary>
        public unsafe void RemoveAll()
        {
            // Empties the native array in place; this wrapper stays attached to it.
            Module1.SetStringArrayNull(m_ptNative);
        }

        /// <summary>
        /// 获取此字符串数组内存储图表分析属性值内存储的字符串。
        /// </summary>
        /// <returns>返回此字符串数组存储字符串的个数</returns>
        public unsafe int GetSize()
        {
            // Asks native code on every call; nothing is cached.
            Int32 iAllSize = Module1.GetStringArraySize(m_ptNative);
            return iAllSize;
        }

        /// <summary>
        /// 获取指定位置上的字符串。
        /// </summary>
        /// <param name="index">位置（索引）</param>
        /// <returns>字符串</returns>
        public unsafe String GetAt(Int32 index)
        {
            sbyte* pString = Module1.GetStringAtArray(m_ptNative, index);
            // A null native entry is returned as null instead of being converted.
            if (pString == null)
                return null;
            // Copies the characters into a new managed string and leaves the native buffer alone.
            return Module1.UnManagedString2ManagedStringA(pString);
        }
        #endregion
    }
}
