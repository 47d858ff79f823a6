/*
 * Reads and writes fields of a native LAYERSTYLE_INFO block at fixed offsets: a sub-type byte at
 * 0, the layer type at 4, a 128-byte name at 12, a one-byte flag at 140 and a CATT_STRU at 144.
 * The needFree argument decides whether disposal hands the block to Module1.crn; either way the
 * pointer is cleared afterwards. None of the accessors checks for a null pointer, so they must
 * only be used with a valid handle and before Dispose.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects.Att;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 专题样式结构体对象
    /// </summary>
    public class LayerStyleInfo : IDisposable
    {
        /// <summary>
        /// 非托管类指针
        /// </summary>
        private unsafe LAYERSTYLE_INFO* m_native;

        /// <summary>
        /// 释放标记
        /// </summary>
        private bool m_isFree;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="handle">非托管指针</param>
        /// <param name="needFree">是否由非托管代码负责内存管理</param>
        public unsafe LayerStyleInfo(IntPtr handle, [MarshalAs(UnmanagedType.U1)] bool needFree)
        {
            this.m_native = (LAYERSTYLE_INFO*)handle.ToPointer();
            // needFree is kept as given; passing true makes FreeNative hand the block to
            // Module1.crn.
            this.m_isFree = needFree;
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        private void ReleaseResources()
        {
            this.FreeNative();
        }

        #region 变量成员


        /// <summary>
        /// 释放资源
        /// </summary>
        private unsafe void FreeNative()
        {
            if (this.m_native != null && this.m_isFree)
            {
                LAYERSTYLE_INFO* ptr = this.m_native;
                if (ptr != null)
                {
                    Module1.crn(ptr, 1u);
                }
            }
            // The pointer is cleared even when the block is not owned, so the wrapper stops
            // referring to memory it was only given.
            this.m_native = null;
        }

        /// <summary>
        /// 原生类指针
        /// </summary>
        public unsafe nint Handle
        {
            get
            {
                nint result = new IntPtr((void*)this.m_native);
                return result;
            }
        }

        /// <summary>
        /// 子图层类型
        /// </summary>
        public unsafe int LyrSubType
        {
            get
            {
                // The byte is read as signed, so a stored 0xFF yields -1.
                int result = (sbyte)(*(sbyte*)this.m_native);
                return result;
            }
        }

        /// <summary>
        /// 图层类型
        /// </summary>
        public unsafe LayerType LyrType
        {
            get
            {
                // The type is a 32-bit integer at offset 4, cast straight to LayerType.
                LayerType result = (LayerType)(*(int*)((IntPtr)this.m_native + 4));
                return result;
            }
        }

        /// <summary>
        /// 图层名
        /// </summary>
        public unsafe string LayerName
        {
            get
            {
                // The name is read from offset 12 up to its terminating zero.
                string result = Module1.UnManagedString2ManagedStringA((sbyte*)((IntPtr)this.m_native + 12));
                return result;
            }
            set
            {
                if (value != null)
                {
                    sbyte* name = Module1.ManagedString2UnmanagedStringA(value);
                    if (name != null)
                    {
                        // Clearing all 128 bytes and copying at most 127 keeps a terminating zero,
                        // so a 200-byte name is stored as its first 127 bytes followed by zero.
                        Module1.memset((void*)((IntPtr)this.m_native + 12), 0, 128u);
                        Module1.strncpy((sbyte*)((IntPtr)this.m_native + 12), name, 127u);
                        if (name != null)
                        {
                            // The converted name is passed to Module1.dic once it has been copied.
                            Module1.dic(name);
                            name = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 是否建立了专题图层,TRUE 建立专题图层 FALSE 没有建立专题图层
        /// </summary>
        public unsafe bool IsCreate
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Any non-zero byte reads as true; the setter writes 1 or 0.
                bool result = *(byte*)((IntPtr)this.m_native + 140) != 0;
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                *(bool*)((IntPtr)this.m_native + 140) = value;
            }
        }

        /// <summary>
        /// 样式结构
        /// </summary>
        public unsafe Fields attStru
        {
            get
            {
                Fields attributeData = null;
                // Each read builds a new Fields over the structure inside this block, so it is
                // only usable while this LayerStyleInfo still holds its pointer.
                IntPtr intPtr = new IntPtr((void*)((IntPtr)this.m_native + 144));
                attributeData = new Fields(intPtr);
                Fields result = attributeData;
                return result;
            }
            set
            {
                if (value != null)
                {
                    CATT_STRU* ptr;
                    if (value == null)
                    {
                        ptr = null;
                    }
                    else
                    {
                        IntPtr handle = value.Handle;
                        ptr = (CATT_STRU*)handle.ToPointer();
                    }
                    // Module1.ebd receives the embedded structure first and the source second; a
                    // null value is ignored.
                    Module1.ebd((CATT_STRU*)((IntPtr)this.m_native + 144), ptr);
                }
            }
        }


        #endregion

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">释放标记</param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseResources();
            }
            else
            {
                this.FreeNative();
            }
        }

        /// <summary>
        /// 释放内存
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }


    }
}
