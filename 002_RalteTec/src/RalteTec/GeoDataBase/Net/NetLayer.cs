/*
 * Presents a 28-byte native network-layer record as properties: an int layer ID at offset 0, a
 * 20-byte zero-terminated name at 4 and a build-mode byte at 24. A NativeLayerHandle created in
 * the constructor owns the record and deletes it on Dispose. Properties return defaults when no
 * record is attached. Load and Save copy the record to and from a byte array through a scratch
 * buffer.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace RalteTec.GeoDataBase.Net
{
    /// <summary>
    /// 本地网络图层参数
    /// </summary>
    public class NetLayer : IDisposable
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
                    // A null record gives IntPtr.Zero.
                    IntPtr ret = new IntPtr((NET_LAYER_stru*)_native);
                    return ret;
                }
            }
        }

        /// <summary>
        /// 结构体成员：图层ID
        /// </summary>
        public unsafe int LayerID
        {
            get
            {
                // Returns 0 when there is no record, and the setter likewise ignores writes.
                if ((NET_LAYER_stru*)_native == null)
                    return 0;
                int id;
                unsafe
                {
                    // The ID is the first field, so the handle's pointer is read directly.
                    id = *(int*)NativeLayerHandle.op_MemberSelection(_native);
                }

                return id;
            }
            set
            {
                if ((NET_LAYER_stru*)_native == null)
                    return;

                unsafe
                {
                    *(int*)NativeLayerHandle.op_MemberSelection(_native) = value;
                }
            }
        }//end prop

        /// <summary>
        /// 结构体成员：图层名称
        /// </summary>
        public unsafe string LayerName
        {
            get
            {
                if ((NET_LAYER_stru*)_native == null)
                    return String.Empty;

                string res;
                unsafe
                {
                    sbyte* psbyte = (sbyte*)((byte*)NativeLayerHandle.op_MemberSelection(_native) + 4);
                    // Reads up to the first zero byte; after a set through this property, the
                    // terminator at offset 23 keeps the read inside the name area.
                    res = new string(psbyte);
                }

                return res;
            }
            set
            {
                // An empty string leaves the stored name as it was, so this setter cannot clear a
                // name.
                if ((NET_LAYER_stru*)_native == null || String.Empty == value)
                    return;

                unsafe
                {
                    sbyte* psbyte = Module1.ManagedString2UnmanagedStringA(value);
                    sbyte* dstbyte = (sbyte*)((byte*)NativeLayerHandle.op_MemberSelection(_native) + 4);
                    // At most 19 bytes are copied into the name area at offsets 4 to 23, and the
                    // last byte of that area is always set to the null terminator.
                    Module1.strncpy(dstbyte, psbyte, 19);
                    dstbyte[19] = 0;

                    if (psbyte != null)
                    {
                        // The converted copy is freed after strncpy has finished with it.
                        Module1.dyb(psbyte);
                    }
                }
            }
        }//end prop

        /// <summary>
        /// 结构体成员：建网方式
        /// </summary>
        public unsafe NetBuildMode BuildNetMode
        {
            get
            {
                // With no record, the mode reads as GeomMode.
                if ((NET_LAYER_stru*)_native == null)
                    return NetBuildMode.GeomMode;

                sbyte netmode;
                unsafe
                {
                    netmode = *((sbyte*)NativeLayerHandle.op_MemberSelection(_native) + 24);
                }
                // Byte 1 is GeomMode and 2 is AttMode; any other byte, including 0, reads as
                // GeomMode.
                switch (netmode)
                {
                    case 1:
                        return NetBuildMode.GeomMode;

                    case 2:
                        return NetBuildMode.AttMode;
                }
                return NetBuildMode.GeomMode;
            }
            set
            {
                if ((NET_LAYER_stru*)_native == null)
                    return;

                switch (value)
                {
                    case NetBuildMode.GeomMode:
                        unsafe
                        {
                            *((sbyte*)NativeLayerHandle.op_MemberSelection(_native) + 24) = 1;
                        }
                        break;

                    case NetBuildMode.AttMode:
                        unsafe
                        {
                            *((sbyte*)NativeLayerHandle.op_MemberSelection(_native) + 24) = 2;
                        }
                        break;

                    // Unknown modes store 1, so a value written here always holds a code the
                    // getter recognizes.
                    default:
                        unsafe
                        {
                            *((sbyte*)NativeLayerHandle.op_MemberSelection(_native) + 24) = 1;
                        }
                        break;
                }//end switch
            }
        }//end prop

        // **********
        /// <summary>
        /// 从二进制数据加载
        /// </summary> 
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Load(byte[] data)
        {
            sbyte* pstr = null;

            // Null data, an empty array or a missing record returns false without touching the
            // record.
            if ((NET_LAYER_stru*)_native == null || data == null)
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

                // Copies at most 28 bytes: a 4-byte array replaces only LayerID, and a 40-byte
                // array has its last 12 bytes ignored.
                Module1.memcpy((NET_LAYER_stru*)_native, pstr, (uint)Math.Min(dsize, 28));

                Module1.dyb(pstr);
                pstr = null;

                return true;

            }
            catch (System.Exception)
            {
            }

            // Reached only when an exception was swallowed.
            return false;

        }//end func

        /// <summary>
        /// 保存为二进制数据
        /// </summary> 
        public unsafe byte[] Save()
        {
            sbyte* psbyte;
            byte[] arrData = null;

            if ((NET_LAYER_stru*)_native == null)
                return null;

            arrData = null;

            try
            {
                // 24 bytes for the ID and name plus 4 for the mode byte and what follows it, the
                // same 28 bytes Load accepts.
                int len = 24 + 4;

                psbyte = (sbyte*)Module1.dxu((uint)len);
                if (psbyte == null)
                    return null;

                // The record is copied out before the managed array is filled, so arrData mirrors
                // the record at this moment.
                Module1.memcpy(psbyte, (NET_LAYER_stru*)this._native, (uint)len);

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

            // Null when the record or the scratch buffer is missing.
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
                // _native is disposed in finally, even if ReleaseManaged throws.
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
                // Called with false, this releases nothing.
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
        private readonly NativeLayerHandle _native;

        /// <summary>
        /// Creates a new zeroed 28-byte record, owned by this object and freed on dispose.
        /// </summary>
        public unsafe NetLayer()
        {
            _native = new NativeLayerHandle();
            _native.op_Assign((NET_LAYER_stru*)Module1.@new((uint)sizeof(NET_LAYER_stru)));
        }
    }//end class
}//end namespace
