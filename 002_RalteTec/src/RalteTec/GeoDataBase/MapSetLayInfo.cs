/*
 * Exposes one native tagMAPSET_FCLS_INFO layer record as typed properties, adding fixed byte
 * offsets to the raw pointer from MapSetFclsHandle. The record packs a 128-byte name at 0, ints at
 * 128 and 132, doubles at 136 and 144, and a 256-byte note at 152. Then come an int at 408, shorts
 * at 412 and 414, an int at 416, a 260-byte URL at 420 and four rectangle doubles from 680; each
 * text buffer ends where the next field starts. Field members check for a null pointer first.
 * MapSetLayInfoEx adds numbering and order values kept only in managed fields.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Att;
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.GeoDataBase
{
    /**
     * <summary>
     * 地图集图层信息
     * </summary>
     */
    public class MapSetLayInfo : IDisposable
    {
        //图层字段信息
        private Fields m_flds = null;

        //非托管指针
        readonly MapSetFclsHandle m_native;

        public unsafe IntPtr Handle
        {
            get
            {
                // Exposes the record address without handing over ownership; m_native is still
                // disposed with this object.
                return new IntPtr((tagMAPSET_FCLS_INFO*)m_native);
            }
        }

        /**
		 * <summary>
		 * 图层名
		 * </summary>
		 */
        public unsafe string Name
        {
            get
            {
                if ((tagMAPSET_FCLS_INFO*)m_native == null)
                    return String.Empty;

                // Reads bytes up to the first zero byte, so the 128-byte buffer needs a terminator
                // inside it.
                string str = new string((sbyte*)MapSetFclsHandle.op_MemberSelection(m_native));
                if (str == null)
                    return String.Empty;

                return str;
            }
            set
            {
                if ((tagMAPSET_FCLS_INFO*)m_native == null)
                    return;
                if (value == null)
                    return;
                // The text is converted into a separate unmanaged buffer, copied in, then released
                // with Module1.dyb; a null value or a null conversion result leaves the stored
                // name unchanged.
                var buf = Module1.ManagedString2UnmanagedStringA(value);
                if (buf == null)
                    return;
                // At most 128 bytes are copied, which is the whole buffer up to SrID at offset
                // 128, so longer names are cut.
                Module1.strncpy((sbyte*)MapSetFclsHandle.op_MemberSelection(m_native), buf, 128);
                Module1.dyb(buf);
            }
        }

        /**
		 * <summary>
		 * 空间参考系的ID
		 * </summary>
		 */
        public unsafe int SrID
        {
            get
            {
                if ((tagMAPSET_FCLS_INFO*)m_native == null)
                    return 0;

                // SrID and RevID at 128 and 132 are raw ints with no range check; a missing record
                // reads as 0.
                return *((int*)((IntPtr)MapSetFclsHandle.op_MemberSelection(m_native) + 128));
            }
            set
            {
                if ((tagMAPSET_FCLS_INFO*)m_native == null)
                    return;

                *((int*)((IntPtr)MapSetFclsHandle.op_MemberSelection(m_native) + 128)) = value;
            }
        }

        /**
		 * <summary>
		 * 位置矩
		 * </summary>
		 */
        public unsafe RalteTec.GeoObjects.Geometry.Rect GetRc()
        {
            if ((tagMAPSET_FCLS_INFO*)m_native == null)
                return null;
            // Arguments go to Rect in storage order 680, 688, 696, 704, which SetRc fills from
            // XMin, YMin, XMax and YMax; keep both methods in step if either order changes. A
            // missing record returns null rather than an empty Rect.
            Rect rect = new Rect((*((double*)((IntPtr)MapSetFclsHandle.op_MemberSelection(m_native) + 680))),
                                    *((double*)((IntPtr)MapSetFclsHandle.op_MemberSelection(m_native) + 688)),
                                    *((double*)((IntPtr)MapSetFclsHandle.op_MemberSelection(m_native) + 696)),
                                    *((double*)((IntPtr)MapSetFclsHandle.op_MemberSelection(m_native) + 704)));
            if (rect == null)
                return null;
            return rect;
        }

        public unsafe void SetRc(Rect newVal)
        {
            if ((tagMAPSET_FCLS_INFO*)m_native == null)
                return;
            // A null rectangle is ignored and the stored bounds stay as they are; the writes put
            // the X bounds at 680 and 696 and the Y bounds at 688 and 704.
            if (newVal == null)
                return;

            *((double*)((IntPtr)MapSetFclsHandle.op_MemberSelection(m_native) + 680)) = newVal.XMin;
            *((double*)((IntPtr)MapSetFclsHandle.op_MemberSelection(m_native) + 696)) = newVal.XMax;
            *((double*)((IntPtr)MapSetFclsHandle.op_MemberSelection(m_native) + 688)) = newVal.YMin;
            *((double*)((IntPtr)MapSetFclsHandle.op_MemberSelection(m_native) + 704)) = newVal.YMax;
        }

        /**
		 * <summary>
		 * 修改版本号
		 * </summary>
		 */
        public unsafe int RevID
        {
            get
            {
                if ((tagMAPSET_FCLS_INFO*)m_native == null)
                    return 0;

                return *((int*)((IntPtr)MapSetFclsHandle.op_MemberSelection(m_native) + 132));
            }
            set
            {
                if ((tagMAPSET_FCLS_INFO*)m_native == null)
                    return;

                *((int*)((IntPtr)MapSetFclsHandle.op_MemberSelection(m_native) + 132)) = value;
            }
        }

        /**
		 * <summary>
		 * 最大显示比例尺
		 * </summary>
		 */
        public unsafe double MaxDispRate
        {
            get
            {
                if ((tagMAPSET_FCLS_INFO*)m_native == null)
                    return 0;

                // Both scale limits are stored as given; nothing here checks that the maximum is
                // at least the minimum.
                return *((double*)((IntPtr)MapSetFclsHandle.op_MemberSelection(m_native) + 136));
            }
            set
            {
                if ((tagMAPSET_FCLS_INFO*)m_native == null)
                    return;

                *((double*)((IntPtr)MapSetFclsHandle.op_MemberSelection(m_native) + 136)) = value;
            }
        }

        /**
		 * <summary>
		 * 最小显示比例尺
		 * </summary>
		 */
        public unsafe double MinDispRate
        {
            get
            {
                if ((tagMAPSET_FCLS_INFO*)m_native == null)
                    return 0;

                return *((double*)((IntPtr)MapSetFclsHandle.op_MemberSelection(m_native) + 144));
            }
            set
            {
                if ((tagMAPSET_FCLS_INFO*)m_native == null)
                    return;

                *((double*)((IntPtr)MapSetFclsHandle.op_MemberSelection(m_native) + 144)) = value;
            }
        }


        /**
		 * <summary>
		 * 备注信息
		 * </summary>
		 */
        public unsafe string Note
        {
            get
            {
                if ((tagMAPSET_FCLS_INFO*)m_native == null)
                    return String.Empty;

                // The note buffer starts at 152 and runs 256 bytes, up to the int at 408.
                string str = new string((sbyte*)((IntPtr)MapSetFclsHandle.op_MemberSelection(m_native) + 152));
                if (str == null)
                    return String.Empty;

                return str;
            }
            set
            {
                if ((tagMAPSET_FCLS_INFO*)m_native == null)
                    return;
                if (value == null)
                    return;
                var buf = Module1.ManagedString2UnmanagedStringA(value);
                if (buf == null)
                    return;
                // Copies at most 256 bytes to match the buffer up to offset 408, then releases the
                // temporary buffer.
                Module1.strncpy((sbyte*)((IntPtr)MapSetFclsHandle.op_MemberSelection(m_native) + 152), buf, 256);
                Module1.dyb(buf);
            }
        }

        /**
		 * <summary>
		 * 本层是否可以显示
		 * </summary>
		 */
        public unsafe bool IsDisp
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                if ((tagMAPSET_FCLS_INFO*)m_native == null)
                    return false;

                // Any non-zero int reads as true; the setter stores exactly 1 or 0.
                return *((int*)((IntPtr)MapSetFclsHandle.op_MemberSelection(m_native) + 408)) != 0;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                if ((tagMAPSET_FCLS_INFO*)m_native == null)
                    return;

                *((int*)((IntPtr)MapSetFclsHandle.op_MemberSelection(m_native) + 408)) = value ? 1 : 0;
            }
        }

        /**
		 * <summary>
		 * 结点面层是否参与拓扑层的组合
		 * </summary>
		 */
        public unsafe bool Combined
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                if ((tagMAPSET_FCLS_INFO*)m_native == null)
                    return false;

                byte b;
                // Only the 16-bit short at 412 is used, which shares a 4-byte slot with the
                // layer-type short at 414; the setter writes 1 or 0.
                if (*((short*)((IntPtr)MapSetFclsHandle.op_MemberSelection(m_native) + 412)) != 0)
                {
                    b = 1;
                }
                else
                {
                    b = 0;
                }
                return b != 0;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                if ((tagMAPSET_FCLS_INFO*)m_native == null)
                    return;

                *((short*)((IntPtr)MapSetFclsHandle.op_MemberSelection(m_native) + 412)) = (short)(value ? 1 : 0);
            }
        }

        /**
		 * <summary>
		 * 图层类型
		 * </summary>
		 */
        public unsafe MapSetLayType LayType
        {
            get
            {
                if ((tagMAPSET_FCLS_INFO*)m_native == null)
                    return MapSetLayType.SFClsLay;

                // Codes map 5 to AClsLay and 25 to RdsLay; every other code, including the 30 the
                // setter writes for SFClsLay and a stored 0, reads as SFClsLay.
                int num = *((short*)((IntPtr)MapSetFclsHandle.op_MemberSelection(m_native) + 414));
                if (num == 5)
                {
                    return MapSetLayType.AClsLay;
                }
                if (num == 25)
                {
                    return MapSetLayType.RdsLay;
                }

                return MapSetLayType.SFClsLay;
            }
            set
            {
                if ((tagMAPSET_FCLS_INFO*)m_native == null)
                    return;
                // SFClsLay writes 30, so a record holding another unrecognised code is rewritten
                // only when the setter runs; any value outside the three cases writes nothing.
                switch (value)
                {
                    case MapSetLayType.SFClsLay:
                        *((short*)((IntPtr)MapSetFclsHandle.op_MemberSelection(m_native) + 414)) = (short)30;
                        break;
                    case MapSetLayType.AClsLay:
                        *((short*)((IntPtr)MapSetFclsHandle.op_MemberSelection(m_native) + 414)) = (short)5;
                        break;
                    case MapSetLayType.RdsLay:
                        *((short*)((IntPtr)MapSetFclsHandle.op_MemberSelection(m_native) + 414)) = (short)25;
                        break;
                }
            }
        }

        /**
		 * <summary>
		 * 对应的该类的目录号
		 * </summary>
		 */
        public unsafe int ClsID
        {
            get
            {
                if ((tagMAPSET_FCLS_INFO*)m_native == null)
                    return 0;

                // Raw int pass-through; 0 is also the missing-record default.
                return *((int*)((IntPtr)MapSetFclsHandle.op_MemberSelection(m_native) + 416));
            }
            set
            {
                if ((tagMAPSET_FCLS_INFO*)m_native == null)
                    return;

                *((int*)((IntPtr)MapSetFclsHandle.op_MemberSelection(m_native) + 416)) = value;
            }
        }


        /**
		 * <summary>
		 * 对应的该类的网络地址
		 * </summary>
		 */
        public unsafe string ClsURL
        {
            get
            {
                if ((tagMAPSET_FCLS_INFO*)m_native == null)
                    return String.Empty;
                // The URL buffer spans 260 bytes, from 420 to 680 where the rectangle doubles
                // begin.
                string str = new string((sbyte*)((IntPtr)MapSetFclsHandle.op_MemberSelection(m_native) + 420));
                if (str == null)
                    return String.Empty;

                return str;
            }
            set
            {
                if ((tagMAPSET_FCLS_INFO*)m_native == null)
                    return;
                if (value == null)
                    return;
                var buf = Module1.ManagedString2UnmanagedStringA(value);
                if (buf == null)
                    return;
                // Copies at most 260 bytes, so the copy stops before the rectangle at 680.
                Module1.strncpy((sbyte*)((IntPtr)MapSetFclsHandle.op_MemberSelection(m_native) + 420), buf, 260);
                Module1.dyb(buf);
            }
        }


        /**
		 * <summary>
		 * 图层的字段信息
		 * </summary>
		 */
        public Fields LayFields
        {
            get
            {
                // The Fields object lives only in this managed field; nothing here writes it into
                // the native record or disposes it.
                return m_flds;
            }
            set
            {
                m_flds = value;
            }
        }

        public void ReleaseFields()
        {
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseFields();
                }
                finally
                {
                    // This sits in finally, so the native handle is disposed even if ReleaseFields
                    // throws.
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
        /// A new MapSetLayInfo with its own zeroed native record, freed with this object.
        /// </summary>
        public unsafe MapSetLayInfo()
        {
            this.m_native = new MapSetFclsHandle();
            // The new handle takes the freshly allocated record through op_Assign; the only call
            // this class makes to end the handle's life is m_native.Dispose in Dispose.
            this.m_native.op_Assign(Module1.gdb_New<tagMAPSET_FCLS_INFO>());
        }
    }



    /**
	 * <summary>
	 * 带编号的地图集图层信息
	 * </summary>
	 */
    public class MapSetLayInfoEx : MapSetLayInfo
    {
        // 父类的信息再加一些信息
        // 地图集图层编号
        private int m_id;

        /**
		 * <summary>
		 * 图层是否存在
		 * </summary>
		 */
        private bool m_exist;

        /// 显示顺序
        private int m_dsporder;

        /// <summary>
        /// The base constructor runs first and allocates the native record. ID, Exist and DispOrder
        /// start at 0, false and 0, are plain managed values and are not part of the record that
        /// Handle exposes.
        /// </summary>
        public MapSetLayInfoEx() { }

        /**
		 * <summary>
		 *  地图集图层编号
		 * </summary>
		 */
        public int ID
        {
            get
            {
                return m_id;
            }
            set
            {
                m_id = value;
            }
        }
        /**
		 * <summary>
		 * 图层是否存在
		 * </summary>
		 */
        public bool Exist
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return m_exist;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                m_exist = value;
            }
        }

        /// <summary>
        /// DispOrder is stored as given; nothing here checks ranges or duplicates across layers.
        /// </summary>
        public int DispOrder
        {
            get
            {
                return m_dsporder;
            }
            set
            {
                m_dsporder = value;
            }
        }
    }
}
