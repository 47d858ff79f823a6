/*
 * Wraps one native CTileHDF tile store held by a NativeTileHdf and forwards each operation to a
 * Module1 call, returning the native integer result unchanged. Path and text arguments are
 * converted with Module1.ManagedString2UnmanagedStringA, and the converted buffer is passed to
 * Module1.dic after the call. Byte arrays are copied into a buffer from Module1.dqh, passed on
 * with their length, and that buffer also goes to Module1.dic afterwards. Another GeoTileHDF can
 * act as the source for UpdateImg or UnionHDF through its Handle. Dispose ends in
 * m_native.Dispose.
 */
using System;
using df = RalteTec.GeoDataBase;
using RalteTec.GeoObjects.SpatialRef;
using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 分块缓存项
    /// </summary>
    public partial class GeoTileHDF : IDisposable
    {
        /// <summary>
        /// 非托管类指针
        /// </summary>
        private readonly NativeTileHdf m_native;

        private void ReleaseResources()
        {
        }

        /// <summary>
        /// 原生类指针
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                // Uses NativeTileHdf's implicit conversion, so a wrapper holding nothing yields
                // IntPtr.Zero.
                IntPtr intPtr = new IntPtr((void*)(CTileHDF*)this.m_native);
                return intPtr;
            }
        }

        /// <summary>
        /// 创建一个块式缓存文件
        /// </summary>
        /// <param name="dbPath">分块缓存的路径名</param>
        /// <param name="lSize">256、512、1024大小的缓存文件</param>
        /// <returns>是成功还是错误</returns>
        public unsafe int Create(string dbPath, int lSize)
        {
            sbyte* value = Module1.ManagedString2UnmanagedStringA(dbPath);
            // The converted path is passed even when it is null; only the Module1.dic call after
            // it is skipped for a null buffer.
            int result = Module1.gko(NativeTileHdf.op_MemberSelection(this.m_native), value, lSize);
            if (value != null)
                Module1.dic((void*)value);
            int result2 = result;
            return result2;
        }

        /// <summary>
        /// 创建一个块式缓存文件
        /// </summary>
        /// <param name="dbPath">分块缓存的路径名</param>
        public unsafe int Create(string dbPath)
        {
            sbyte* value = Module1.ManagedString2UnmanagedStringA(dbPath);
            // Behaves like Create(dbPath, lSize) with 100 as the size argument.
            int result = Module1.gko(NativeTileHdf.op_MemberSelection(this.m_native), value, 100);
            if (value != null)
                Module1.dic((void*)value);
            int result2 = result;
            return result2;
        }

        /// <summary>
        /// 打开一个块式缓存文件
        /// </summary>
        /// <param name="dbPath">分块缓存的路径名</param>
        public unsafe int Open(string dbPath)
        {
            sbyte* value = Module1.ManagedString2UnmanagedStringA(dbPath);
            int result = Module1.gkn(NativeTileHdf.op_MemberSelection(this.m_native), value);
            if (value != null)
                Module1.dic((void*)value);
            int result2 = result;
            return result2;
        }

        /// <summary>
        /// 关闭一个缓存文件
        /// </summary>

        public unsafe int Close()
        {
            int result = Module1.gkm(NativeTileHdf.op_MemberSelection(this.m_native));
            return result;
        }

        /// <summary>
        /// 从一个缓存文件更新，IMG格式
        /// </summary>
        /// <param name="pImgHdf">更新的缓存项</param>
        /// <param name="lLevel">更新的级，-1表示更新全部级</param>
        public unsafe int UpdateImg(GeoTileHDF pImgHdf, int lLevel)
        {
            IntPtr handle = pImgHdf.Handle;
            // The other store's handle is passed as the source, and lLevel goes through unchanged,
            // so -1 and every other value are left for Module1.gkf to interpret.
            int result = Module1.gkf(NativeTileHdf.op_MemberSelection(this.m_native), (CTileHDF*)handle.ToPointer(), lLevel);
            return result;
        }

        /// <summary>
        /// 按行列保存一个IMAGE，
        /// </summary>
        /// <param name="lLevel">待更新的 切片级</param>
        /// <param name="lRow">待更新的 行号</param>
        /// <param name="lCol">待更新的 列号</param>
        /// <param name="data">数据</param>
        public unsafe int UpdateImg(int lLevel, int lRow, int lCol, byte[] data)
        {
            int result;
            if (data == null)
            {
                result = -1;
            }
            else
            {
                int num = data.Length;
                // The buffer is requested with data.Length bytes; a null result gives -1 without
                // calling Module1.gkf.
                sbyte* ptr = (sbyte*)Module1.dqh((uint)num);
                if (ptr == null)
                {
                    result = -1;
                }
                else
                {
                    IntPtr destination = (IntPtr)ptr;
                    // Marshal.Copy moves all num bytes, so a 4096-byte array becomes a 4096-byte
                    // buffer passed with length 4096.
                    Marshal.Copy(data, 0, destination, num);
                    int result2 = Module1.gkf(NativeTileHdf.op_MemberSelection(this.m_native), lLevel, lRow, lCol, ptr, num);
                    // The buffer goes to Module1.dic right after the call and the local is
                    // cleared, so nothing here touches it again.
                    Module1.dic(ptr);
                    ptr = null;
                    result = result2;
                }
            }
            return result;
        }

        /// <summary>
        /// 按行列保存一个IMAGE，
        /// </summary>
        /// <param name="lLevel">待更新的 切片级</param>
        /// <param name="lRow">待更新的 行号</param>
        /// <param name="lCol">待更新的 列号</param>
        /// <param name="data">数据</param>
        public unsafe int SaveImg(int lLevel, int lRow, int lCol, byte[] data)
        {
            int result;
            if (data == null)
            {
                result = -1;
            }
            else
            {
                int num = data.Length;
                sbyte* ptr = (sbyte*)Module1.dqh((uint)num);
                if (ptr == null)
                {
                    result = -1;
                }
                else
                {
                    IntPtr destination = (IntPtr)ptr;
                    Marshal.Copy(data, 0, destination, num);
                    // Same steps as the byte-array UpdateImg, but the buffer goes to Module1.gkl
                    // instead of Module1.gkf.
                    int result2 = Module1.gkl(NativeTileHdf.op_MemberSelection(this.m_native), lLevel, lRow, lCol, ptr, num);
                    Module1.dic(ptr);
                    ptr = null;
                    result = result2;
                }
            }
            return result;
        }

        /// <summary>
        /// 保存一个空IMAGE,
        /// </summary>
        /// <param name="data">数据</param>
        public unsafe int SaveBlankImg(byte[] data)
        {
            int result;
            // Unlike the other forwarders here, this method checks the native pointer itself and
            // returns -1 when none is held.
            if ((CTileHDF*)this.m_native == null || data == null)
            {
                result = -1;
            }
            else
            {
                int num = data.Length;
                sbyte* ptr = (sbyte*)Module1.dqh((uint)num);
                IntPtr destination = (IntPtr)ptr;
                Marshal.Copy(data, 0, destination, num);
                // No level, row or column is passed, only the bytes and their length.
                int result2 = Module1.gkh(NativeTileHdf.op_MemberSelection(this.m_native), ptr, num);
                Module1.dic(ptr);
                result = result2;
            }
            return result;
        }

        /// <summary>
        /// 并合
        /// </summary>
        /// <param name="pImgHdf">并合对象</param>
        public unsafe int UnionHDF(GeoTileHDF pImgHdf)
        {
            IntPtr handle = pImgHdf.Handle;
            int result = Module1.gke(NativeTileHdf.op_MemberSelection(this.m_native), (CTileHDF*)handle.ToPointer());
            return result;
        }

        /// <summary>
        /// 存储切片头信息
        /// </summary>
        /// <param name="headInfo">切片头信息</param>
        public unsafe int SetTileHeadInfo(GeoGTileHeadInfo headInfo)
        {
            // headInfo must not be null; its Handle supplies the GTileHeadInfo pointer passed to
            // Module1.gjw.
            void* pTemp = headInfo.Handle.ToPointer();
            GTileHeadInfo* headInfo2 = (GTileHeadInfo*)pTemp;
            // SetTileHeadInfo and GetTileHeadInfo pass the same length, 1832, so the two calls
            // agree on the size of the GTileHeadInfo block.
            int dataLen = 1832;
            int result = Module1.gjw(NativeTileHdf.op_MemberSelection(this.m_native), headInfo2, dataLen);
            return result;
        }

        /// <summary>
        /// 获取切片头信息
        /// </summary>
        /// <param name="headInfo">返回切片头信息</param>
        public unsafe int GetTileHeadInfo(out GeoGTileHeadInfo headInfo)
        {
            GeoGTileHeadInfo geoGTileHeadInfo = null;
            // A new GeoGTileHeadInfo is always created and returned through headInfo, whatever
            // Module1.gjv returns, so callers must check the result before trusting its contents.
            geoGTileHeadInfo = new GeoGTileHeadInfo();
            GTileHeadInfo* ptr = (GTileHeadInfo*)geoGTileHeadInfo.Handle.ToPointer();
            int dataLen = 1832;
            int result = Module1.gjv(NativeTileHdf.op_MemberSelection(this.m_native), ptr, dataLen);
            headInfo = geoGTileHeadInfo;
            return result;
        }

        /// <summary>
        /// 重新切片时 ，写入一条进度记录
        /// </summary>
        /// <param name="level">待写入的进度记录的所在的层级，一定时写入父级和子级的开始时间</param>
        /// <param name="row">该层级写入时的进度记录的行号，列号由于行固定所以自动生成</param>
        public unsafe int WriteRTProgress(int level, int row)
        {
            // level and row go through unchanged; no column is passed.
            int result = Module1.gkd(NativeTileHdf.op_MemberSelection(this.m_native), level, row);
            return result;
        }

        /// <summary>
        /// 重新切片时 ，写入一层的开始切片时间
        /// </summary>
        /// <param name="level">开始时间记录的层级</param>
        public unsafe int WriteRTStartTime(int level)
        {
            int result = Module1.gkb(NativeTileHdf.op_MemberSelection(this.m_native), level);
            return result;
        }

        /// <summary>
        /// 重新切片时 ，写入一层的结束切片时间
        /// </summary>
        /// <param name="level">结束时间记录的层级</param>
        public unsafe int WriteRTFinishTime(int level)
        {
            int result = Module1.gka(NativeTileHdf.op_MemberSelection(this.m_native), level);
            return result;
        }

        /// <summary>
        /// 重新切片时 ，写入切换日志信息
        /// </summary>
        /// <param name="szInfo">日志信息</param>
        public unsafe int WriteLogInfo(string szInfo)
        {
            sbyte* pTemp = Module1.ManagedString2UnmanagedStringA(szInfo);
            int result = Module1.gjz(NativeTileHdf.op_MemberSelection(this.m_native), pTemp);
            if (pTemp != null)
            {
                Module1.dic(pTemp);
            }
            return result;
        }

        /// <summary>
        /// 切片是否完毕
        /// </summary>
        /// <returns>1，表示切片已经完毕，否则切片未完成</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsTileCacheFinish()
        {
            // The native result is returned directly as a bool.
            bool result = Module1.gjy(NativeTileHdf.op_MemberSelection(this.m_native));
            return result;
        }

        /// <summary>
        /// 获得该级的基础索引
        /// </summary>
        /// <param name="level">级</param>
        /// <returns>索引，-1表示出错</returns>
        public unsafe long GetBaseIndex(int level)
        {
            // The 64-bit value from Module1.gjx is returned unchanged.
            long result = Module1.gjx(NativeTileHdf.op_MemberSelection(this.m_native), level);
            return result;
        }

        /// <summary>
        /// 判断缓存文件是否为新切图格式V201110
        /// </summary>
        /// <param name="dbPath">文件路径</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool IsTileHDF_V201110(string dbPath)
        {
            sbyte* pPath = Module1.ManagedString2UnmanagedStringA(dbPath);
            // Being static, it needs only the path and no open store; the converted path is passed
            // to Module1.dic afterwards.
            bool result = Module1._IsTileHDF_V201110(pPath);
            if (pPath != null)
            {
                Module1.dic(pPath);
            }
            return result;
        }

        /// <summary>
        /// 根据显示比例尺获取对应的地图比例尺，默认分辨率96
        /// </summary>
        /// <param name="srs">坐标系</param>
        /// <param name="displayScale">显示比例尺</param>
        /// <returns>地图比例尺</returns>
        public static double GetMapScaleByDisplayScale(SRefData srs, double displayScale)
        {
            // Delegates to the overload taking a resolution, with 96 as that argument;
            // GetDisplayScaleByMapScale uses the same value.
            double mapScale = GeoTileHDF.GetMapScaleByDisplayScale(srs, displayScale, 96);
            return mapScale;
        }

        /// <summary>
        /// 根据地图比例尺获取对应的显示比例尺，默认分辨率96
        /// </summary>
        /// <param name="srs">坐标系</param>
        /// <param name="mapScale">地图比例尺</param>
        /// <returns>显示比例尺</returns>
        public static double GetDisplayScaleByMapScale(SRefData srs, double mapScale)
        {
            double displayScale = GeoTileHDF.GetDisplayScaleByMapScale(srs, mapScale, 96);
            return displayScale;
        }


        /// <summary>
        /// 释放资源
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // The finally block makes m_native.Dispose run even if ReleaseResources throws;
                // with disposing false nothing runs.
                try
                {
                    this.ReleaseResources();
                }
                finally
                {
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
