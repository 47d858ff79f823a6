/*
 * Maps a 24-byte native record of a feature class's network-join parameters onto typed properties.
 * Each property reads or writes a fixed offset: ints at 0, 4, 12 and 20, and single bytes at 8 and
 * 16. The constructor allocates the record and hands it to a NativeFeatureExtHandle, whose default
 * free flag makes Dispose delete it. Every property first checks the handle for a null pointer and
 * then returns a default value or silently skips the write. Load and Save move the same 24 bytes
 * between the record and a managed byte array.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace RalteTec.GeoDataBase.Net
{
    /// <summary>
    /// 要素类入网参数
    /// </summary>
    public class NetFeatureExt : IDisposable
    {
        /// <summary>
        /// 返回当前对象的句柄
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                unsafe
                {
                    // Goes through the handle's implicit pointer conversion, so a null record
                    // gives IntPtr.Zero.
                    IntPtr ret = new IntPtr((NET_FCLS_EXT_stru*)_native);
                    return ret;
                }
            }
        }

        /// <summary>
        /// 结构体成员: 要素类ID
        /// </summary>
        public unsafe int FClsID
        {
            get
            {
                // Reads fall back to 0 and writes are skipped when no record is attached.
                if ((NET_FCLS_EXT_stru*)_native == null)
                    return 0;
                int id;
                unsafe
                {
                    // FClsID occupies the first four bytes, so no offset is added.
                    id = *(int*)NativeFeatureExtHandle.op_MemberSelection(_native);
                }

                return id;
            }
            set
            {
                if ((NET_FCLS_EXT_stru*)_native == null)
                    return;
                unsafe
                {
                    *(int*)NativeFeatureExtHandle.op_MemberSelection(_native) = value;
                }
            }
        }//end attr

        /// <summary>
        /// 结构体成员: 网络类ID
        /// </summary>
        public unsafe int NetClsID
        {
            get
            {
                if ((NET_FCLS_EXT_stru*)_native == null)
                    return 0;

                int id;
                unsafe
                {
                    // NetClsID sits at bytes 4 to 7 of the record.
                    id = *(int*)((byte*)NativeFeatureExtHandle.op_MemberSelection(_native) + 4);
                }

                return id;
            }
            set
            {
                if ((NET_FCLS_EXT_stru*)_native == null)
                    return;
                unsafe
                {
                    *(int*)((byte*)NativeFeatureExtHandle.op_MemberSelection(_native) + 4) = value;
                }
            }
        }//end attr

        /// <summary>
        /// 结构体成员: 是否建立复杂连通性
        /// </summary>
        public unsafe ComplexTypeExt AsComplex
        {
            get
            {
                if ((NET_FCLS_EXT_stru*)_native == null)
                    return ComplexTypeExt.NONE;

                // The checks run in order: byte 1 returns ComplexNode, 0 returns EndPntSnapEdge, 3
                // returns OverRideNode, and any other value returns NONE, including the -1 the
                // setter writes for NONE.
                if (*((sbyte*)NativeFeatureExtHandle.op_MemberSelection(_native) + 8) == 1)
                    return ComplexTypeExt.ComplexNode;

                if (*((sbyte*)NativeFeatureExtHandle.op_MemberSelection(_native) + 8) == 0)
                    return ComplexTypeExt.EndPntSnapEdge;

                if (*((sbyte*)NativeFeatureExtHandle.op_MemberSelection(_native) + 8) == 1)
                    return ComplexTypeExt.VertexSnapEdge;

                if (*((sbyte*)NativeFeatureExtHandle.op_MemberSelection(_native) + 8) == 0)
                    return ComplexTypeExt.NONE;

                if (*((sbyte*)NativeFeatureExtHandle.op_MemberSelection(_native) + 8) == 3)
                    return ComplexTypeExt.OverRideNode;

                return ComplexTypeExt.NONE;
            }
            set
            {
                if ((NET_FCLS_EXT_stru*)_native == null)
                    return;

                // Several values share a byte: HonerNode and EndPntSnapEdge both store 0, and
                // ComplexNode and VertexSnapEdge both store 1. So setting HonerNode reads back as
                // EndPntSnapEdge, and setting VertexSnapEdge reads back as ComplexNode.
                switch (value)
                {
                    case ComplexTypeExt.HonerNode:
                        {
                            *((sbyte*)NativeFeatureExtHandle.op_MemberSelection(_native) + 8) = 0;
                            break;
                        }
                    case ComplexTypeExt.ComplexNode:
                        {
                            *((sbyte*)NativeFeatureExtHandle.op_MemberSelection(_native) + 8) = 1;
                            break;
                        }
                    case ComplexTypeExt.OverRideNode:
                        {
                            *((sbyte*)NativeFeatureExtHandle.op_MemberSelection(_native) + 8) = 3;
                            break;
                        }
                    case ComplexTypeExt.EndPntSnapEdge:
                        {
                            *((sbyte*)NativeFeatureExtHandle.op_MemberSelection(_native) + 8) = 0;
                            break;
                        }
                    case ComplexTypeExt.VertexSnapEdge:
                        {
                            *((sbyte*)NativeFeatureExtHandle.op_MemberSelection(_native) + 8) = 1;
                            break;
                        }
                    // NONE and any value outside the listed cases store -1.
                    default:
                        {
                            *((sbyte*)NativeFeatureExtHandle.op_MemberSelection(_native) + 8) = -1;
                            break;
                        }
                }//end swi
            }
        }//end prop

        /// <summary>
        /// 结构体成员:弧段所在图层ID
        /// </summary>
        public unsafe int LayerID
        {
            get
            {
                if ((NET_FCLS_EXT_stru*)_native == null)
                    return 0;
                int id;
                unsafe
                {
                    // LayerID is at offset 12; bytes 9 to 11 are read by no property but still
                    // travel through Load and Save.
                    id = *(int*)((byte*)NativeFeatureExtHandle.op_MemberSelection(_native) + 12);
                }

                return id;
            }
            set
            {
                if ((NET_FCLS_EXT_stru*)_native == null)
                    return;
                unsafe
                {
                    *(int*)((byte*)NativeFeatureExtHandle.op_MemberSelection(_native) + 12) = value;
                }
            }
        }//end attr

        /// <summary>
        /// 结构体成员: 是否连接弧段
        /// </summary>
        public unsafe bool IsConnector
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if ((NET_FCLS_EXT_stru*)_native == null)
                    return false;

                //边沿属性： 0, 1
                bool res;
                unsafe
                {
                    // Any non-zero byte counts as true, so a loaded value of 2 or -1 still reads
                    // as a connector.
                    if (*((sbyte*)NativeFeatureExtHandle.op_MemberSelection(_native) + 16) != 0)
                        res = true;
                    else
                        res = false;
                }

                return res;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if ((NET_FCLS_EXT_stru*)_native == null)
                    return;

                sbyte v;
                // The setter only ever stores 1 or 0.
                if ((sbyte)(value ? 1 : 0) == 1)
                    v = 1;
                else
                    v = 0;

                unsafe
                {
                    *((sbyte*)NativeFeatureExtHandle.op_MemberSelection(_native) + 16) = v;
                }
            }
        }//end prop

        /// <summary>
        /// 结构体成员: 连接弧段所在图层号
        /// </summary>
        public unsafe int ConnLayerID
        {
            get
            {
                if ((NET_FCLS_EXT_stru*)_native == null)
                    return 0;
                int id;
                unsafe
                {
                    // Offset 20 holds the last four of the 24 bytes that Load and Save move.
                    id = *(int*)((byte*)NativeFeatureExtHandle.op_MemberSelection(_native) + 20);
                }

                return id;
            }
            set
            {
                if ((NET_FCLS_EXT_stru*)_native == null)
                    return;

                unsafe
                {
                    *(int*)((byte*)NativeFeatureExtHandle.op_MemberSelection(_native) + 20) = value;
                }
            }
        }//end attr

        // ******
        /// <summary>
        /// 从二进制数据加载
        /// </summary> 
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Load(byte[] data)
        {
            sbyte* pstr = null;

            // A missing record, null data or an empty array returns false and leaves the record
            // unchanged.
            if ((NET_FCLS_EXT_stru*)_native == null || data == null)
                return false;

            try
            {
                int dsize = data.Length;
                if (dsize < 1) return false;

                pstr = (sbyte*)Module1.dxu((uint)dsize);
                if (pstr == null)
                    return false;

                IntPtr pt = (IntPtr)pstr;
                // The array is first copied into a scratch buffer from Module1.dxu, and only from
                // there into the record.
                System.Runtime.InteropServices.Marshal.Copy(data, 0, pt, dsize);

                // At most 24 bytes are taken: an 8-byte array sets only FClsID and NetClsID, and
                // anything past byte 24 is ignored.
                Module1.memcpy((NET_FCLS_EXT_stru*)_native, pstr, (uint)Math.Min(dsize, 24));

                Module1.dyb(pstr);
                pstr = null;

                return true;

            }
            catch (System.Exception)
            {
            }

            // Exceptions in the copy steps are swallowed, so false is the only failure signal.
            return false;

        }//end func

        /// <summary>
        /// 保存为二进制数据
        /// </summary> 
        public unsafe byte[] Save()
        {
            sbyte* psbyte;
            byte[] arrData = null;

            if ((NET_FCLS_EXT_stru*)_native == null)
                return null;

            arrData = null;

            try
            {
                // 24 bytes is the whole record and matches the limit Load uses, so Save's output
                // loads back into the same fields.
                int len = 12 + 12;

                psbyte = (sbyte*)Module1.dxu((uint)len);
                if (psbyte == null)
                    return null;

                Module1.memcpy(psbyte, (NET_FCLS_EXT_stru*)this._native, (uint)len);

                arrData = new byte[len];
                if (arrData == null)
                    return null;

                IntPtr pt = new IntPtr(psbyte);

                System.Runtime.InteropServices.Marshal.Copy(pt, arrData, 0, len);

                // The scratch buffer is released only after its bytes have been copied into
                // arrData.
                Module1.dyb(psbyte);
                psbyte = null;
            }
            catch (System.Exception)
            {
            }

            // Null when the record is missing or the scratch allocation fails.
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
                // The handle is disposed in finally, so that happens even if ReleaseManaged
                // throws.
                try
                {
                    //释放本程序集功能管理的所有资源
                    ReleaseManaged();
                }
                finally
                {
                    ((IDisposable)_native).Dispose();
                }
            }
            else
            {
                // The false path frees nothing; the native record is released only through
                // Dispose().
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
        /// 实例对象的共享指针
        /// </summary>
        private readonly NativeFeatureExtHandle _native;

        /// <summary>
        /// Creates a new zeroed 24-byte record, owned by this object and freed on dispose.
        /// </summary>
        public unsafe NetFeatureExt()
        {
            _native = new NativeFeatureExtHandle();
            _native.op_Assign((NET_FCLS_EXT_stru*)Module1.@new((uint)sizeof(NET_FCLS_EXT_stru)));
        }
    }//end class
}//end namespace
