/*
 * Base class for the legend style wrappers. It holds the native style pointer m_native, which
 * subclasses share, plus the m_isFree flag, and it leaves XML reading and writing to each
 * subclass. The handle constructor wraps an existing pointer with m_isFree false. The
 * parameterless constructor starts with a null pointer and m_isFree true. Disposing only clears
 * m_native through free(), and no native delete happens in this class.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 风格制作基类.
    /// </summary>
    public abstract class Style : IDisposable
    {
        // Methods
        /// <summary>
        /// 构建函数
        /// </summary>
        /// <param name="handle">CPtr 指针(非空时)或者 NULL指针(控制图例对象下的元素创建时)</param>
        public unsafe Style(IntPtr handle)
        {
            m_native = (GStyle*)((void*)handle);
            m_isFree = false;
        }
        /// <summary>
        /// 构建函数
        /// </summary>
        /// <remarks>该构造函数为自由对象构造函数，关闭时必须销毁</remarks>
        public unsafe Style()
        {
            m_native = (GStyle*)0;
            m_isFree = true;
        }
        public unsafe IntPtr Handle
        {
            get
            {
                return new IntPtr(m_native);
            }
        }

        private protected unsafe GStyle* m_native;
        //! 当前对象是否申请了自由对象
        protected bool m_isFree;
       
        /// <summary>
        /// 由XML中创建风格对象
        /// </summary>
        /// <param name="strXML">XML字符串</param>
        /// <returns>返回成功标志</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool FromXML(string strXML);

        /// <summary>
        /// 获取对象的XML格式
        /// </summary>
        /// <returns>返回XML</returns>
        public abstract string ToXML();

        /// <summary>
        /// free() is protected so every subclass Dispose can call it. Repeated calls are harmless
        /// because it only sets the pointer to null.
        /// </summary>
        protected unsafe void free()
        {
            m_native = (GStyle*)0;
        }

        private void ReleaseResources()
        {
            free();
        }
        /// <summary>
        /// 释放资源，调用处相当于在Finalize中释放了资源
        /// </summary>
        /// <param name="disposing"></param>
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
    }
}
