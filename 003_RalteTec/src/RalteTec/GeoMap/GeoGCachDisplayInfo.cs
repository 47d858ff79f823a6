/*
 * Exposes the fields of a native GCachDisplayInfo block, the display settings handed to the tile
 * cache, by reading and writing fixed byte offsets through the CachDisplayInfoPointer held in
 * m_native. The layout used here is eight one-byte flags at offsets 0 to 7, a 32-bit background
 * colour at 8, a 32-bit display hint at 12 and a 64-byte text field at 16. Every accessor first
 * checks that the pointer is non-null; otherwise getters fall back to false, 0, Antialiasing or
 * null, and setters do nothing. Dispose passes the work to m_native.Dispose, so that pointer
 * wrapper decides what happens to the block.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec.GeoDataBase;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 切片模型控制参数
    /// </summary>
    public partial class GeoGCachDisplayInfo : IDisposable
    {
        /// <summary>
        /// Readonly, so the pointer wrapper itself is never swapped after construction; only its
        /// Dispose ends access to the native block.
        /// </summary>
        private readonly CachDisplayInfoPointer m_native;
        /// <summary>
        /// Gives the raw address for native calls such as GeoGTileCache.CacheTile; it is
        /// IntPtr.Zero when no block is held.
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                IntPtr result;
                IntPtr value = new IntPtr((void*)(GCachDisplayInfo*)m_native);
                result = value;
                return result;
            }
        }

        /// <summary>
        /// 是否显示符号
        /// </summary>
        public unsafe bool IsShowSymbol
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result;
                if ((GCachDisplayInfo*)m_native != null)
                {
                    // Offset 0 is read as a byte and any non-zero value counts as true, so a value
                    // of 2 written by native code still reads as true.
                    result = *(byte*)(CachDisplayInfoPointer.op_MemberSelection(m_native)) != 0;
                }
                else
                {
                    result = false;
                }
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Writing a C# bool stores one byte at the same offset the getter reads, 1 for
                // true and 0 for false.
                if ((GCachDisplayInfo*)m_native != null)
                {
                    *(bool*)(CachDisplayInfoPointer.op_MemberSelection(m_native)) = value;
                }
            }
        }

        /// <summary>
        /// 是否固定点符号
        /// </summary>
        public unsafe bool IsFixedPntSize
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result;
                if ((GCachDisplayInfo*)m_native != null)
                {
                    // The flag bytes follow one after another: this one is at offset 1, and the
                    // next properties use 2 through 7, each read and written the same way as
                    // IsShowSymbol.
                    result = *(byte*)((IntPtr)CachDisplayInfoPointer.op_MemberSelection(m_native) + 1) != 0;
                }
                else
                {
                    result = false;
                }
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if ((GCachDisplayInfo*)m_native != null)
                {
                    *(bool*)((IntPtr)CachDisplayInfoPointer.op_MemberSelection(m_native) + 1) = value;
                } 
            }
        }

        /// <summary>
        /// 是否固定线符号 
        /// </summary>
        public unsafe bool IsFixedLinSize
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result;
                if ((GCachDisplayInfo*)m_native != null)
                {
                    result = *(byte*)((IntPtr)CachDisplayInfoPointer.op_MemberSelection(m_native) + 2) != 0;
                }
                else
                {
                    result = false;
                }
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if ((GCachDisplayInfo*)m_native != null)
                {
                    *(bool*)((IntPtr)CachDisplayInfoPointer.op_MemberSelection(m_native) + 2) = value;
                } 
            }
        }


        /// <summary>
        /// 是否固定面符号
        /// </summary>
        public unsafe bool IsFixedRegSize
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result;
                if ((GCachDisplayInfo*)m_native != null)
                {
                    result = *(byte*)((IntPtr)CachDisplayInfoPointer.op_MemberSelection(m_native) + 3) != 0;
                }
                else
                {
                    result = false;
                }
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if ((GCachDisplayInfo*)m_native != null)
                {
                    *(bool*)((IntPtr)CachDisplayInfoPointer.op_MemberSelection(m_native) + 3) = value;
                } 
            }
        }

        /// <summary>
        /// 是否固定注释符号 
        /// </summary>
        public unsafe bool IsFixedAnnSize
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result;
                if ((GCachDisplayInfo*)m_native != null)
                {
                    result = *(byte*)((IntPtr)CachDisplayInfoPointer.op_MemberSelection(m_native) + 4) != 0;
                }
                else
                {
                    result = false;
                }
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if ((GCachDisplayInfo*)m_native != null)
                {
                    *(bool*)((IntPtr)CachDisplayInfoPointer.op_MemberSelection(m_native) + 4) = value;
                } 
            }
        }

        /// <summary>
        /// 是否固定点的笔宽
        /// </summary>
        public unsafe bool IsFixedPntPenWidth
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result;
                if ((GCachDisplayInfo*)m_native != null)
                {
                    result = *(byte*)((IntPtr)CachDisplayInfoPointer.op_MemberSelection(m_native) + 5) != 0;
                }
                else
                {
                    result = false;
                }
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if ((GCachDisplayInfo*)m_native != null)
                {
                    *(bool*)((IntPtr)CachDisplayInfoPointer.op_MemberSelection(m_native) + 5) = value;
                }
            }
        }

        /// <summary>
        /// 是否固定线的笔宽
        /// </summary>
        public unsafe bool IsFixedLinPenWidth
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result;
                if ((GCachDisplayInfo*)m_native != null)
                {
                    result = *(byte*)((IntPtr)CachDisplayInfoPointer.op_MemberSelection(m_native) + 6) != 0;
                }
                else
                {
                    result = false;
                }
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if ((GCachDisplayInfo*)m_native != null)
                {
                    *(bool*)((IntPtr)CachDisplayInfoPointer.op_MemberSelection(m_native) + 6) = value;
                } 
            }
        }

        /// <summary>
        /// 是否固定面的笔宽
        /// </summary>
        public unsafe bool IsFixedRegPenWidth
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result;
                if ((GCachDisplayInfo*)m_native != null)
                {
                    // Offset 7 is the last flag byte; BackClr begins right after it at offset 8.
                    result = *(byte*)((IntPtr)CachDisplayInfoPointer.op_MemberSelection(m_native) + 7) != 0;
                }
                else
                {
                    result = false;
                }
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if ((GCachDisplayInfo*)m_native != null)
                {
                    *(bool*)((IntPtr)CachDisplayInfoPointer.op_MemberSelection(m_native) + 7) = value;
                }
            }
        }

        /// <summary>
        /// 背景色
        /// </summary>
        public unsafe Int32 BackClr
        {
            get
            {
                int result;
                if ((GCachDisplayInfo*)m_native != null)
                {
                    // The colour is stored as a raw 32-bit integer at offset 8, and no conversion
                    // is applied in either direction.
                    result = *(Int32*)((IntPtr)CachDisplayInfoPointer.op_MemberSelection(m_native) + 8);
                }
                else
                {
                    result = 0;
                }
                return result;
            }
            set
            {
                if ((GCachDisplayInfo*)m_native != null)
                {
                    *(Int32*)((IntPtr)CachDisplayInfoPointer.op_MemberSelection(m_native) + 8) = value;
                }
            }
        }

        /// <summary>
        /// 显示质量
        /// </summary>
        public unsafe DisplayHint DisplayHit
        {
            get
            {
                DisplayHint result;
                if ((GCachDisplayInfo*)m_native != null)
                {
                    // The native field uses 1 for Normal and 2 for Antialiasing.
                    Int32 val = *(Int32*)((IntPtr)CachDisplayInfoPointer.op_MemberSelection(m_native) + 12);
                    switch (val)
                    {
                        case 1:
                            result = DisplayHint.Normal;
                            break;
                        case 2:
                            result = DisplayHint.Antialiasing;
                            break;
                        // Any other stored value, such as 0 from a zeroed block, reads as
                        // Antialiasing, so the getter never fails on an unexpected number.
                        default:
                            result = DisplayHint.Antialiasing;
                            break;
                    }
                }
                else
                {
                    result = DisplayHint.Antialiasing;
                }
                return result;
            }
            set
            {
                if ((GCachDisplayInfo*)m_native != null)
                {
                    // Only the two known enum values write anything; any other DisplayHint value
                    // leaves the stored number unchanged.
                    switch (value)
                    {
                        case DisplayHint.Normal:
                            *(Int32*)((IntPtr)CachDisplayInfoPointer.op_MemberSelection(m_native) + 12) = 1;
                            break;
                        case DisplayHint.Antialiasing:
                            *(Int32*)((IntPtr)CachDisplayInfoPointer.op_MemberSelection(m_native) + 12) = 2;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 保留字符串
        /// </summary>
        public unsafe string SzReserve
        {
            get
            {
                string result;
                if ((GCachDisplayInfo*)m_native != null)
                {
                    // The text is read from offset 16 up to its terminating zero through
                    // Module1.UnManagedString2ManagedStringA.
                    result = Module1.UnManagedString2ManagedStringA((sbyte*)((IntPtr)CachDisplayInfoPointer.op_MemberSelection(m_native) + 16));
                }
                else
                {
                    result = null;
                }
                return result;
            }
            set
            {
                if ((GCachDisplayInfo*)m_native != null)
                {
                    // When the conversion yields null, the stored text is left untouched.
                    sbyte* pTemp = Module1.ManagedString2UnmanagedStringA(value);
                    if (pTemp != null)
                    {
                        uint size;
                        // Text longer than 63 bytes is cut to 63. A 70-byte string keeps its first
                        // 63 bytes and the last byte of the field stays a terminating zero.
                        if (Module1.strlen(pTemp) > 63u)
                        {
                            size = 63u;
                        }
                        else
                        {
                            size = Module1.strlen(pTemp);
                        }
                        // Clearing all 64 bytes first removes the tail of any longer earlier text.
                        // Writing "ab" over "abcdef" therefore leaves "ab" followed by zeros,
                        // rather than "abcdef" with only its first two bytes replaced.
                        Module1.memset((void*)((IntPtr)CachDisplayInfoPointer.op_MemberSelection(m_native) + 16), 0, 64u);
                        Module1.memcpy((void*)((IntPtr)CachDisplayInfoPointer.op_MemberSelection(m_native) + 16), pTemp, size);
                        // pTemp came from Module1.ManagedString2UnmanagedStringA and is handed to
                        // Module1.dic once its bytes are copied; it is not referenced afterwards.
                        Module1.dic(pTemp);
                    }
                }
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void ReleaseResources()
        {
        }

        /// <summary>
        /// 销毁函数
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only the explicit Dispose path does any work; with disposing false nothing happens
            // here.
            if (disposing)
            {
                try
                {
                    this.ReleaseResources();
                }
                finally
                {
                    // The finally block makes m_native.Dispose run even if ReleaseResources
                    // throws.
                    this.m_native.Dispose();
                }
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
