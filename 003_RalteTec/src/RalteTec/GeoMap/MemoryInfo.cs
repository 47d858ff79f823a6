/*
 * Owns a native memory-information structure that the constructor allocates with Module1.@new and
 * FreeNativePointer deletes. PicNum and MemSize read and write it at fixed byte offsets. Dispose,
 * with either flag value, ends in FreeNativePointer.
 */
using System;
using System.Runtime.InteropServices;

#region Using Directives
using RalteTec.GeoObjects.Info;
using RalteTec.GeoObjects.Geometry;
#endregion

namespace RalteTec.GeoMap
{
    #region Class Memory_Info 内存数据结构数据结构
    /// <summary>
    /// 内部文件结构定义：影象所占内存信息数据结构
    /// </summary>
    public partial class MemoryInfo:IDisposable
    {
        /*
         * Constructor
         */
        #region Constructor
        /// <summary>
        /// 构造函数：新的内存信息对象拥有一块清零的非托管结构
        /// </summary>
        public unsafe MemoryInfo()
        {
            // The size comes from sizeof(Memory_Info), so the block matches the layout that the
            // offset-based properties assume.
            m_native = (Memory_Info*)Module1.@new((uint)sizeof(Memory_Info));
        }
        #endregion // Constructor

        /*
         * Properties
         */
        #region Properties
        /// <summary>
        /// 本地操作指针
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                // After Dispose the field is null, so Handle then returns IntPtr.Zero.
                return new IntPtr((void*)m_native);
            }
        }
        /// <summary>
        /// 影象数
        /// </summary>
        public unsafe int PicNum
        {
            // The properties dereference m_native without a null check, so they must not be used
            // after Dispose.
            get
            {
                // PicNum is a short at offset 4. The getter widens it, and the setter truncates
                // with an unchecked cast, so 70000 is stored and read back as 4464.
                return *(short*)((byte*)m_native + 4);
            }
            set
            {
                *(short*)((byte*)m_native + 4) = (short)value;
            }
        }
        /// <summary>
        /// 占内存大小
        /// </summary>
        public unsafe int MemSize
        {
            get
            {
                // MemSize is a full int at offset 8, stored without a range check.
                return *(int*)((byte*)m_native + 8);
            }
            set
            {
                *(int*)((byte*)m_native + 8) = value;
            }
        }

        #endregion // Properties

        /// <summary>
        /// Frees the owned native structure; the pointer is cleared, so a second call does nothing.
        /// </summary>
        private unsafe void FreeNativePointer()
        {
            if (m_native != null)
            {
                Module1.delete(m_native);
                m_native = null;
            }
        }

        private void ReleaseResources()
        {
            FreeNativePointer();
        }

        #region IDisposable Members
        /// <summary>
        /// 用于资源释放的虚函数
        /// </summary>
        /// <returns>
        /// 无
        /// </returns>
        /// <remarks>
        /// <para>调用注意：</para>
        /// 删除对象时，如果new出来的对象，可用delete释放；
        /// 如果在栈(stack)上自动分配的对象，则在它自动的scope外自动的delete。
        /// </remarks>
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseResources();
            }
            else
            {
                FreeNativePointer();
            }
        }

        /// <summary>
        /// 对象释放时调用，开发人员使用时通过using配合使用
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        #endregion // IDisposable Members

        private unsafe Memory_Info* m_native;

    }
    #endregion // Class Memory_Info

}
