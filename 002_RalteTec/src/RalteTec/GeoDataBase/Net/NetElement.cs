/*
 * Exposes a fixed-size native network flag record as properties that read and write raw offsets: a
 * type code byte at 0, an int ID at 4, a double position at 8 and a text label from 16, for 272
 * bytes in all. The constructor allocates the record and stores it in the NetFlagPtr held in
 * _native, which Dispose releases. Load and Save move the record to and from a byte array through
 * a scratch buffer from Module1.dxu, which is freed with Module1.dyb. IsFlag is the only property
 * kept solely in managed memory.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Att;
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.GeoDataBase.Net
{
    // ****************************************************************
    /// <summary>
    /// 网络边界标识结构类
    /// </summary>
    public class NetElement : IDisposable
    {
        /// <summary>
        /// 返回当前连通性标识的句柄
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                // A null record yields IntPtr.Zero rather than throwing.
                IntPtr ret = new IntPtr((NET_FLGstruct*)_native);
                return ret;
            }
        }

        /// <summary>
        /// 结构体成员：标识类型
        /// </summary>
        public unsafe ElemType Type
        {
            get
            {
                // A missing record reads as NodeElem, the same answer as for an unknown code.
                if ((NET_FLGstruct*)_native == null)
                    return ElemType.NodeElem;

                sbyte type = *(sbyte*)NetFlagPtr.op_MemberSelection(_native);

                // Byte codes 1, 2, 5, 13 and 21 map to NodeElem, EgdeElem, CenterElem, SourceElem
                // and SinkElem; any other byte, for example 7, falls through to NodeElem.
                switch (type)
                {
                    case 1:
                        return ElemType.NodeElem;

                    case 2:
                        return ElemType.EgdeElem;

                    case 5:
                        return ElemType.CenterElem;

                    case 13:
                        return ElemType.SourceElem;

                    case 21:
                        return ElemType.SinkElem;
                }

                return ElemType.NodeElem;
            }
            set
            {
                if ((NET_FLGstruct*)_native == null)
                    return;

                // An ElemType outside these five cases writes nothing, so the stored byte keeps
                // its previous code.
                switch (value)
                {
                    case ElemType.NodeElem:
                        *(sbyte*)NetFlagPtr.op_MemberSelection(_native) = 1;
                        break;

                    case ElemType.EgdeElem:
                        *(sbyte*)NetFlagPtr.op_MemberSelection(_native) = 2;
                        break;

                    case ElemType.CenterElem:
                        *(sbyte*)NetFlagPtr.op_MemberSelection(_native) = 5;
                        break;

                    case ElemType.SourceElem:
                        *(sbyte*)NetFlagPtr.op_MemberSelection(_native) = 13;
                        break;

                    case ElemType.SinkElem:
                        *(sbyte*)NetFlagPtr.op_MemberSelection(_native) = 21;
                        break;
                }

                return;
            }

        }//end prop

        /// <summary>
        /// 结构体成员：是否首节点标识
        /// </summary>
        public bool IsFlag
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Unlike the other members, this value lives in _isflg and not in the native
                // record, so Save and Load neither write nor restore it.
                return _isflg;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _isflg = value;
            }
        }



        /// <summary>
        /// 结构体成员：节点号或弧段号
        /// </summary>
        public unsafe int ElemID
        {
            get
            {
                if ((NET_FLGstruct*)_native == null)
                    return 0;

                // The ID occupies bytes 4 to 7 of the record, after the type byte at 0.
                int id = *(int*)((byte*)NetFlagPtr.op_MemberSelection(_native) + 4);
                return id;
            }
            set
            {
                if ((NET_FLGstruct*)_native == null)
                    return;

                *(int*)((byte*)NetFlagPtr.op_MemberSelection(_native) + 4) = value;
            }
        }//end prop

        /// <summary>
        /// 结构体成员：首节点位置百分比
        /// </summary>
        public unsafe double PosPercent
        {
            get
            {
                if ((NET_FLGstruct*)_native == null)
                    return 0;

                // Bytes 8 to 15 hold the double, so a Load of fewer than 16 bytes changes this
                // value only partly.
                double pos = *(double*)((byte*)NetFlagPtr.op_MemberSelection(_native) + 8);
                return pos;
            }
            set
            {
                if ((NET_FLGstruct*)_native == null)
                    return;

                *(double*)((byte*)NetFlagPtr.op_MemberSelection(_native) + 8) = value;
            }
        }//end prop

        /// <summary>
        /// 结构体成员：节点标号
        /// </summary>
        public unsafe string Label
        {
            get
            {
                string lbl = null;
                if ((NET_FLGstruct*)_native == null)
                {
                    lbl = String.Empty;
                    return lbl;
                }

                unsafe
                {
                    // The label starts at offset 16 and is read up to its first zero byte.
                    sbyte* psbyte = (sbyte*)((byte*)NetFlagPtr.op_MemberSelection(_native) + 16);
                    lbl = new string(psbyte);
                }

                if (lbl == null)
                    lbl = String.Empty;
                return lbl;
            }
            set
            {
                // A null value is ignored and the old label stays; an empty string is still
                // copied.
                if ((NET_FLGstruct*)_native == null || value == null)
                    return;

                unsafe
                {
                    sbyte* psbyte = Module1.ManagedString2UnmanagedStringA(value);
                    if (psbyte == null)
                        return;

                    try
                    {
                        sbyte* dstbyte = (sbyte*)((byte*)NetFlagPtr.op_MemberSelection(_native) + 16);
                        // 256 bytes from offset 16 end exactly at byte 272, the size Load and Save
                        // use, so the copy stays inside the record.
                        Module1.strncpy(dstbyte, psbyte, 256);
                    }
                    finally
                    {
                        // The converted string is released in finally, so it is freed even if the
                        // copy throws.
                        Module1.dyb(psbyte);
                    }
                }
            }
        }//end prop

        // *************
        /// <summary>
        /// 从二进制数据加载
        /// </summary> 
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Load(byte[] data)
        {
            sbyte* pstr = null;

            // A missing record, null data or an empty array returns false before anything is
            // written.
            if ((NET_FLGstruct*)_native == null || data == null)
                return false;

            try
            {
                int dsize = data.Length;
                if (dsize < 1) return false;

                pstr = (sbyte*)Module1.dxu((uint)dsize);
                if (pstr == null)
                    return false;

                IntPtr pt = (IntPtr)pstr;
                System.Runtime.InteropServices.Marshal.Copy(data, 0, pt, dsize);

                // Copies at most 272 bytes: a 12-byte array overwrites only the type, the ID and
                // the first four bytes of PosPercent, and any bytes past 272 are ignored.
                Module1.memcpy((NET_FLGstruct*)_native, pstr, (uint)Math.Min(dsize, 272));
                Module1.dyb(pstr);
                pstr = null;

                return true;

            }
            catch (System.Exception)
            {
            }

            // Reached only when an exception in the copy steps was swallowed.
            return false;

        }//end func

        /// <summary>
        /// 保存为二进制数据
        /// </summary> 
        public unsafe byte[] Save()
        {
            sbyte* psbyte;
            byte[] arrData = null;

            if ((NET_FLGstruct*)_native == null)
                return null;

            arrData = null;

            try
            {
                // Always writes the full 272-byte record, so Load(Save()) restores every native
                // field.
                int len = 272;

                psbyte = (sbyte*)Module1.dxu((uint)len);
                if (psbyte == null)
                    return null;

                Module1.memcpy(psbyte, (NET_FLGstruct*)this._native, (uint)len);

                arrData = new byte[len];
                if (arrData == null)
                    return null;

                IntPtr pt = new IntPtr(psbyte);

                System.Runtime.InteropServices.Marshal.Copy(pt, arrData, 0, len);

                Module1.dyb(psbyte);
                psbyte = null;
            }
            catch (System.Exception)
            {
            }

            // An exception inside the try is swallowed, and whatever arrData held at that point is
            // returned.
            return arrData;
        }//end Save

        public void ReleaseManaged()
        {
        }

        // **********
        /// <summary>
        /// 析构：调用时会自动调用_native对象的Dispose()方法.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            //dispose managed code when Dispose is called:
            // 非垃圾收集线程中, b=true；  垃圾收集线程中, b=false；
            if (b)
            {
                // The finally disposes _native even if ReleaseManaged throws.
                try
                {
                    ReleaseManaged();
                }
                finally
                {
                    ((IDisposable)_native).Dispose();
                }
            }
            else
            {
                // A call with false releases nothing here.
                return;
            }
        }

        public void Dispose()
        {
            //clean-up your own code:
            Dispose(true);

            //注，这样触发析构时，不再触发Finallze
            System.GC.SuppressFinalize(this);
            return;
        }//end Dispose

        /// <summary>
        /// Plain managed field behind IsFlag; it is false until set.
        /// </summary>
        private bool _isflg;

        /// <summary>
        /// 实例对象的共享指针
        /// </summary>
        private readonly NetFlagPtr _native;

        /// <summary>
        /// Creates a new zeroed 272-byte record, owned by this object and freed on dispose.
        /// </summary>
        public unsafe NetElement()
        {
            _native = new NetFlagPtr();
            // op_Assign hands the fresh allocation to _native, which every property then reads
            // through op_MemberSelection.
            _native.op_Assign((NET_FLGstruct*)Module1.@new((uint)sizeof(NET_FLGstruct)));
        }
    }//end class
}//end namespace
