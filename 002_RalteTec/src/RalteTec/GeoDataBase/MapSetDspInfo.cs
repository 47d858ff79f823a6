/*
 * Exposes the fields of one native tagMS_DISP record as typed properties, reaching each field by
 * adding a fixed byte offset to the raw pointer from NativeDspInfoPtr. Ints at 0 and 4 hold the
 * display and classification codes, and the 32-bit values at 16 and 20 are treated as buffer
 * addresses. A byte at 24 holds the arc flag, and ints from 28 to 52 hold colours, pen, font and
 * the partial flag. Every field property checks for a null pointer first. Dispose hands both
 * buffers to Module1.dyb before the holder deletes the record.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoDataBase
{
    /**
     * <summary>
     * 地图集图层显示信息
     * </summary>
     */
    public class MapSetDspInfo : IDisposable
    {
        //非托管指针
        readonly NativeDspInfoPtr m_native;

        /// <summary>
        /// Each 32-bit slot is read as an address: non-zero ones go to Module1.dyb and are then
        /// zeroed, so a repeated call skips them, and zero slots are left alone.
        /// </summary>
        private unsafe void ReleaseStrings()
        {
            // 释放注记字典串
            if (*((int*)((IntPtr)NativeDspInfoPtr.op_MemberSelection(m_native) + 16)) != 0)
            {
                Module1.dyb((void*)*((int*)((IntPtr)NativeDspInfoPtr.op_MemberSelection(m_native) + 16)));
                *((int*)((IntPtr)NativeDspInfoPtr.op_MemberSelection(m_native) + 16)) = 0;
            }

            if (*((int*)((IntPtr)NativeDspInfoPtr.op_MemberSelection(m_native) + 20)) != 0)
            {
                Module1.dyb((void*)*((int*)((IntPtr)NativeDspInfoPtr.op_MemberSelection(m_native) + 20)));
                *((int*)((IntPtr)NativeDspInfoPtr.op_MemberSelection(m_native) + 20)) = 0;
            }
        }

        /// <summary>
        /// Returns the raw record address without handing over ownership; m_native still deletes
        /// the record when this object is disposed, so the address must not be used after Dispose.
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                return new IntPtr((tagMS_DISP*)m_native);
            }
        }

        /**
		 * <summary>
		 * 显示方式
		 * </summary>
		 */
        public unsafe MapSetDspMode DspMode
        {
            get
            {
                // After Dispose the holder's pointer is null, so these checks make each property
                // return its default instead of reading freed memory.
                if ((tagMS_DISP*)m_native == null)
                {
                    return MapSetDspMode.AllDsp;
                }
                // Stored codes map 0 to DataDsp, 1 to TableDsp and 3 to AllDsp; any other code,
                // such as 2, also reads as AllDsp, and so does a missing record.
                int num = *((int*)NativeDspInfoPtr.op_MemberSelection(m_native));
                switch (num)
                {
                    case 0:
                        {
                            return MapSetDspMode.DataDsp;
                        }
                    case 1:
                        {
                            return MapSetDspMode.TableDsp;
                        }
                    case 3:
                        {
                            return MapSetDspMode.AllDsp;
                        }
                    default:
                        {
                            return MapSetDspMode.AllDsp;
                        }
                }
            }
            set
            {
                if ((tagMS_DISP*)m_native == null)
                    return;
                // Writes 3, 0 or 1, the codes the getter maps back, so each of these modes
                // round-trips; any other enum value leaves the stored code unchanged.
                switch (value)
                {
                    case MapSetDspMode.AllDsp:
                        *((int*)NativeDspInfoPtr.op_MemberSelection(m_native)) = 3;
                        break;
                    case MapSetDspMode.DataDsp:
                        *((int*)NativeDspInfoPtr.op_MemberSelection(m_native)) = 0;
                        break;
                    case MapSetDspMode.TableDsp:
                        *((int*)NativeDspInfoPtr.op_MemberSelection(m_native)) = 1;
                        break;
                }
            }
        }

        /**
		 * <summary>
		 * 分类方式
		 * </summary>
		 */
        public unsafe MapSetCatType CatType
        {
            get
            {
                if ((tagMS_DISP*)m_native == null)
                {
                    return MapSetCatType.ByFrm;
                }
                // Only 1 reads as ByLay; 0, any other code and a missing record all read as ByFrm.
                int num = *((int*)((IntPtr)NativeDspInfoPtr.op_MemberSelection(m_native) + 4));
                switch (num)
                {
                    case 0:
                        {
                            return MapSetCatType.ByFrm;
                        }
                    case 1:
                        {
                            return MapSetCatType.ByLay;
                        }
                    default:
                        {
                            return MapSetCatType.ByFrm;
                        }
                }
            }
            set
            {
                if ((tagMS_DISP*)m_native == null)
                    return;
                // ByFrm writes 0 and ByLay writes 1; any other value writes nothing.
                switch (value)
                {
                    case MapSetCatType.ByFrm:
                        *((int*)((IntPtr)NativeDspInfoPtr.op_MemberSelection(m_native) + 4)) = 0;
                        break;
                    case MapSetCatType.ByLay:
                        *((int*)((IntPtr)NativeDspInfoPtr.op_MemberSelection(m_native) + 4)) = 1;
                        break;
                }
            }
        }

        /**
		 * <summary>
		 * 高亮显示弧段
		 * </summary>
		 */
        public unsafe bool DispArc
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                if ((tagMS_DISP*)m_native == null)
                    return false;

                byte b;
                // Only the single byte at 24 is tested, so any non-zero value there reads as true.
                if (*((sbyte*)((IntPtr)NativeDspInfoPtr.op_MemberSelection(m_native) + 24)) != 0)
                {
                    b = 1;
                }
                else
                {
                    b = 0;
                }
                return b != 0;
            }
            // The setter writes exactly 1 or 0 into that one byte and leaves the neighbouring
            // bytes untouched.
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                if ((tagMS_DISP*)m_native == null)
                    return;

                *((sbyte*)((IntPtr)NativeDspInfoPtr.op_MemberSelection(m_native) + 24)) = (sbyte)(value ? 1 : 0);
            }
        }

        /**
         * <summary>
         * 背景色
         * </summary>
         */
        //COLORREF
        public unsafe int BrushColor
        {
            get
            {
                if ((tagMS_DISP*)m_native == null)
                    return 0;

                // The value passes through unchanged with no colour check; a missing record also
                // reads as 0, so a caller can't tell it apart from a stored 0.
                return *((int*)((IntPtr)NativeDspInfoPtr.op_MemberSelection(m_native) + 28));
            }
            set
            {
                if ((tagMS_DISP*)m_native == null)
                    return;

                *((int*)((IntPtr)NativeDspInfoPtr.op_MemberSelection(m_native) + 28)) = value;
            }
        }

        /**
         * <summary>
         * 笔颜色
         * </summary>
         */
        //COLORREF
        public unsafe int PenColor
        {
            get
            {
                if ((tagMS_DISP*)m_native == null)
                    return 0;

                // Like BrushColor, this is a raw int at offset 32, and writes store whatever value
                // is given.
                return *((int*)((IntPtr)NativeDspInfoPtr.op_MemberSelection(m_native) + 32));
            }
            set
            {
                if ((tagMS_DISP*)m_native == null)
                    return;

                *((int*)((IntPtr)NativeDspInfoPtr.op_MemberSelection(m_native) + 32)) = value;
            }
        }

        /**
         * <summary>
         * 笔宽
         * </summary>
         */
        public unsafe int PenWidth
        {
            get
            {
                if ((tagMS_DISP*)m_native == null)
                    return 0;

                // No range check is made, so zero or negative widths are stored as given.
                return *((int*)((IntPtr)NativeDspInfoPtr.op_MemberSelection(m_native) + 36));
            }
            set
            {
                if ((tagMS_DISP*)m_native == null)
                    return;

                *((int*)((IntPtr)NativeDspInfoPtr.op_MemberSelection(m_native) + 36)) = value;
            }
        }

        /**
         * <summary>
         * 字体颜色
         * </summary>
         */
        //COLORREF
        public unsafe int FontClr
        {
            get
            {
                if ((tagMS_DISP*)m_native == null)
                    return 0;

                return *((int*)((IntPtr)NativeDspInfoPtr.op_MemberSelection(m_native) + 40));
            }
            set
            {
                if ((tagMS_DISP*)m_native == null)
                    return;

                *((int*)((IntPtr)NativeDspInfoPtr.op_MemberSelection(m_native) + 40)) = value;
            }
        }

        /**
         * <summary>
         * 字体类型
         * </summary>
         */
        public unsafe int FontType
        {
            get
            {
                if ((tagMS_DISP*)m_native == null)
                    return 0;

                // Stored and returned as given; 0 is both a possible stored value and the
                // missing-record default.
                return *((int*)((IntPtr)NativeDspInfoPtr.op_MemberSelection(m_native) + 44));
            }
            set
            {
                if ((tagMS_DISP*)m_native == null)
                    return;

                *((int*)((IntPtr)NativeDspInfoPtr.op_MemberSelection(m_native) + 44)) = value;
            }
        }

        /**
         * <summary>
         * 字体大小
         * </summary>
         */
        public unsafe int FontSize
        {
            get
            {
                if ((tagMS_DISP*)m_native == null)
                    return 0;

                return *((int*)((IntPtr)NativeDspInfoPtr.op_MemberSelection(m_native) + 48));
            }
            set
            {
                if ((tagMS_DISP*)m_native == null)
                    return;

                *((int*)((IntPtr)NativeDspInfoPtr.op_MemberSelection(m_native) + 48)) = value;
            }
        }

        /**
         * <summary>
         * 1 注记完全显示，0注记部分显示
         * </summary>
         */
        public unsafe bool Partial
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                if ((tagMS_DISP*)m_native == null)
                    return false;

                int num;
                // The stored flag is inverted: 0 reads as true and any non-zero value as false, so
                // a stored 1 (the full-display case in the summary) gives Partial == false.
                if (*((int*)((IntPtr)NativeDspInfoPtr.op_MemberSelection(m_native) + 52)) == 0)
                {
                    num = 1;
                }
                else
                {
                    num = 0;
                }
                return num != 0;
            }
            // The setter keeps the inversion by writing 0 for true and 1 for false; a missing
            // record reads as false.
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                if ((tagMS_DISP*)m_native == null)
                    return;

                *((int*)((IntPtr)NativeDspInfoPtr.op_MemberSelection(m_native) + 52)) = value ? 0 : 1;
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // The buffers are released while the record is still alive, because their
                    // addresses are read from it.
                    ReleaseStrings();
                }
                finally
                {
                    // This sits in finally, so the holder still deletes the record if releasing a
                    // buffer throws.
                    m_native.Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A new MapSetDspInfo with its own zeroed native record, freed with this object.
        /// </summary>
        public unsafe MapSetDspInfo()
        {
            this.m_native = new NativeDspInfoPtr();
            // The holder starts empty with its free flag true, so the attached record is owned and
            // deleted when m_native is disposed.
            this.m_native.op_Assign(Module1.gdb_New<tagMS_DISP>());
        }
    }
}
