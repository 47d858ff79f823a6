/*
 * Exposes native map-cache data to .NET callers: one cache level, picture output parameters, one
 * node of a distributed publication, and the distributed file object. Each class keeps a readonly
 * native wrapper, converts it to a raw pointer to read or write struct fields or to call Module1,
 * and publishes that pointer as Handle. With no native struct, the level, picture and node getters
 * return 0, false, null or GIF, and their setters drop the value. GeoDistributedFile passes the
 * Handles of node, rect, spatial-reference and display objects into Module1, so those objects must
 * still hold their native structs during each call.
 */
using System;
using RalteTec.GeoDataBase;
using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoObjects.SpatialRef;
using System.Runtime.InteropServices.ComTypes;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// GGLEVEL 缓存等级数据结构
    /// </summary>
    public unsafe class GeoGLevelInfo : IDisposable
    {
        /// <summary>
        /// Holds the GLevelInfo pointer; the properties below reach the struct through it after
        /// converting it and testing for null.
        /// </summary>
        private readonly NativeLevelInfo m_native;
        /// <summary>
        /// 得到非托管对象的指针
        /// </summary>
        public IntPtr Handle
        {
            // The implicit conversion yields the held pointer, so Handle is IntPtr.Zero when no
            // struct is attached.
            get { return new IntPtr((void*)(GLevelInfo*)m_native); }
        }
        /// <summary>
        /// Level 等级
        /// </summary>
        public Int32 Level
        {
            get
            {
                // With no struct this returns 0, which cannot be told apart from a stored level of
                // 0.
                if ((GLevelInfo*)m_native != null)
                {
                    return NativeLevelInfo.op_MemberSelection(m_native)->Level;
                }
                return 0;
            }
            set
            {
                // Writes go straight into the native struct; with no struct the value is
                // discarded, and a later read still gives 0.
                if ((GLevelInfo*)m_native != null)
                {
                    NativeLevelInfo.op_MemberSelection(m_native)->Level = value;
                }
            }
        }
        /// <summary>
        /// 比例尺
        /// </summary>
        public double Scale
        {
            get
            {
                if ((GLevelInfo*)m_native != null)
                {
                    // Read and written as a raw double with no range check; 0 is also the fallback
                    // when nothing is attached.
                    return NativeLevelInfo.op_MemberSelection(m_native)->Scale;
                }
                return 0;
            }
            set
            {
                if ((GLevelInfo*)m_native != null)
                {
                    NativeLevelInfo.op_MemberSelection(m_native)->Scale = value;
                }
            }
        }
        #region IDispose接口实现

        /// <summary>
        /// 非托管指针的清理工作
        /// </summary>
        public void ReleaseManagedResources()
        {
        }
        /// <summary>
        /// 非托管指针的清理工作
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // The native wrapper is released only on the disposing path; the finally block runs it
            // even if ReleaseManagedResources throws.
            if (disposing)
            {
                try
                {
                    ReleaseManagedResources();
                }
                finally
                {
                    // NativeLevelInfo.Dispose deletes the struct only while its free flag is on,
                    // so a borrowed level struct survives this call.
                    m_native.Dispose();
                }
            }
        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        #endregion
    }

    /// <summary>
    /// GPictureInfo 图片参数结构
    /// </summary>
    public unsafe class GeoGPictureInfo : IDisposable
    {
        /// <summary>
        /// Holds the GPictureInfo pointer that Handle exposes and every property below reads or
        /// writes.
        /// </summary>
        private readonly NativePictureInfo m_native;
        /// <summary>
        /// 得到非托管对象的指针
        /// </summary>
        public IntPtr Handle
        {
            get { return new IntPtr((void*)(GPictureInfo*)m_native); }
        }
        /// <summary>
        /// 图片类型
        /// </summary>
        public PictureType PicType
        {
            get
            {
                if ((GPictureInfo*)m_native != null)
                {
                    // The stored Int32 is cast to PictureType, so a number with no matching enum
                    // member comes back as that raw value rather than throwing.
                    return (PictureType)NativePictureInfo.op_MemberSelection(m_native)->PicType;
                }
                // With no struct the getter reports PictureType.GIF, not a zero value.
                return PictureType.GIF;
            }
            set
            {
                if ((GPictureInfo*)m_native != null)
                {
                    // The enum is stored as its underlying number.
                    NativePictureInfo.op_MemberSelection(m_native)->PicType = (Int32)value;
                }
            }
        }
        /// <summary>
        /// 图片高度
        /// </summary>
        public Int32 PicHigh
        {
            get
            {
                if ((GPictureInfo*)m_native != null)
                {
                    // PicHigh, PicWide, Resolution, BackClr, JpgRate and GroupSize copy raw Int32
                    // fields both ways with no range or sign check.
                    return NativePictureInfo.op_MemberSelection(m_native)->PicHigh;
                }
                return 0;
            }
            set
            {
                if ((GPictureInfo*)m_native != null)
                {
                    NativePictureInfo.op_MemberSelection(m_native)->PicHigh = value;
                }
            }
        }
        /// <summary>
        /// 图片宽度
        /// </summary>
        public Int32 PicWide
        {
            get
            {
                if ((GPictureInfo*)m_native != null)
                {
                    return NativePictureInfo.op_MemberSelection(m_native)->PicWide;
                }
                return 0;
            }
            set
            {
                if ((GPictureInfo*)m_native != null)
                {
                    NativePictureInfo.op_MemberSelection(m_native)->PicWide = value;
                }
            }
        }
        /// <summary>
        /// 保存图象分辨率
        /// </summary>
        public Int32 Resolution
        {
            get
            {
                if ((GPictureInfo*)m_native != null)
                {
                    return NativePictureInfo.op_MemberSelection(m_native)->Resolution;
                }
                return 0;
            }
            set
            {
                if ((GPictureInfo*)m_native != null)
                {
                    NativePictureInfo.op_MemberSelection(m_native)->Resolution = value;
                }
            }
        }
        /// <summary>
        /// GIF文件背景颜色
        /// </summary>
        public Int32 BackClr
        {
            get
            {
                if ((GPictureInfo*)m_native != null)
                {
                    return NativePictureInfo.op_MemberSelection(m_native)->BackClr;
                }
                return 0;
            }
            set
            {
                if ((GPictureInfo*)m_native != null)
                {
                    NativePictureInfo.op_MemberSelection(m_native)->BackClr = value;
                }
            }
        }
        /// <summary>
        /// JPG比例
        /// </summary>
        public Int32 JpgRate
        {
            get
            {
                if ((GPictureInfo*)m_native != null)
                {
                    return NativePictureInfo.op_MemberSelection(m_native)->JpgRate;
                }
                return 0;
            }
            set
            {
                if ((GPictureInfo*)m_native != null)
                {
                    NativePictureInfo.op_MemberSelection(m_native)->JpgRate = value;
                }
            }
        }

        /// <summary>
        /// gif 透明flag
        /// </summary>
        public Int32 GifTranFlag
        {
            get
            {
                if ((GPictureInfo*)m_native != null)
                {
                    return NativePictureInfo.op_MemberSelection(m_native)->GifTranFlag;
                }
                return 0;
            }
            set
            {
                if ((GPictureInfo*)m_native != null)
                {
                    // The property is Int32 but the field takes Int16; in an unchecked context the
                    // cast keeps only the low 16 bits, so 70000 is stored as 4464 while -1 stays
                    // -1.
                    NativePictureInfo.op_MemberSelection(m_native)->GifTranFlag = (Int16)value;
                }
            }
        }

        /// <summary>
        /// 是否自动更改调色板
        /// </summary>
        public bool ChgPal
        {
            get
            {
                if ((GPictureInfo*)m_native != null)
                {
                    // Any nonzero field reads as true, so a native 2 reads true and writing it
                    // back stores 1.
                    if (NativePictureInfo.op_MemberSelection(m_native)->ChgPal != 0)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
            set
            {
                // true becomes 1 and false becomes 0 in the native field.
                Int32 nChgPal = value == true ? 1 : 0;
                NativePictureInfo.op_MemberSelection(m_native)->ChgPal = nChgPal;
            }
        }

        /// <summary>
        /// 输出点质量模式
        /// </summary>
        public Int32 QualityMode
        {
            get
            {
                if ((GPictureInfo*)m_native != null)
                {
                    // Mode numbers pass through as plain integers; no enum or range check applies
                    // on either side.
                    return (Int32)NativePictureInfo.op_MemberSelection(m_native)->QualityMode;
                }
                return 0;
            }
            set
            {
                if ((GPictureInfo*)m_native != null)
                {
                    NativePictureInfo.op_MemberSelection(m_native)->QualityMode = (Int32)value;
                }
            }
        }

        /// <summary>
        /// 作为位图输出时，点阵线的线宽
        /// </summary>
        public Int32 GroupSize
        {
            get
            {
                if ((GPictureInfo*)m_native != null)
                {
                    return NativePictureInfo.op_MemberSelection(m_native)->GroupSize;
                }
                return 0;
            }
            set
            {
                if ((GPictureInfo*)m_native != null)
                {
                    NativePictureInfo.op_MemberSelection(m_native)->GroupSize = value;
                }
            }
        }
        #region IDispose接口实现

        /// <summary>
        /// 非托管指针的清理工作
        /// </summary>
        public void ReleaseManagedResources()
        {
        }
        /// <summary>
        /// 非托管指针的清理工作
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseManagedResources();
                }
                finally
                {
                    // NativePictureInfo.Dispose frees the struct only if its free flag is set, so
                    // a borrowed picture struct is left alone.
                    m_native.Dispose();
                }
            }
        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        #endregion
    }

    /// <summary>
    /// GDISTRNODEDATA 分布式发布每个结点数据信息
    /// </summary>
    public unsafe class GeoDistrNodeData : IDisposable
    {
        /// <summary>
        /// Holds the GDistrNodeData pointer; GeoDistributedFile dereferences this object's Handle
        /// when adding, reading or setting nodes.
        /// </summary>
        private readonly NativeDistrNodeData m_native;
        /// <summary>
        /// 得到非托管对象的指针
        /// </summary>
        public IntPtr Handle
        {
            get { return new IntPtr((void*)(GDistrNodeData*)m_native); }
        }
        /// <summary>
        /// 结点编号
        /// </summary>
        public Int32 NodeID
        {
            get
            {
                if ((GDistrNodeData*)m_native != null)
                {
                    // NodeID, the level and row bounds, and PicNo all read 0 with no struct, and
                    // their writes are then dropped.
                    return NativeDistrNodeData.op_MemberSelection(m_native)->NodeID;
                }
                return 0;
            }
            set
            {
                if ((GDistrNodeData*)m_native != null)
                {
                    NativeDistrNodeData.op_MemberSelection(m_native)->NodeID = value;
                }
            }
        }
        /// <summary>
        /// 开始级
        /// </summary>
        public Int32 BeginLevel
        {
            get
            {
                if ((GDistrNodeData*)m_native != null)
                {
                    return NativeDistrNodeData.op_MemberSelection(m_native)->BeginLevel;
                }
                return 0;
            }
            set
            {
                if ((GDistrNodeData*)m_native != null)
                {
                    NativeDistrNodeData.op_MemberSelection(m_native)->BeginLevel = value;
                }
            }
        }
        /// <summary>
        /// 结束级
        /// </summary>
        public Int32 EndLevel
        {
            get
            {
                if ((GDistrNodeData*)m_native != null)
                {
                    return NativeDistrNodeData.op_MemberSelection(m_native)->EndLevel;
                }
                return 0;
            }
            set
            {
                if ((GDistrNodeData*)m_native != null)
                {
                    NativeDistrNodeData.op_MemberSelection(m_native)->EndLevel = value;
                }
            }
        }
        /// <summary>
        /// 开始行
        /// </summary>
        public Int32 BeginRow
        {
            get
            {
                if ((GDistrNodeData*)m_native != null)
                {
                    return NativeDistrNodeData.op_MemberSelection(m_native)->BeginRow;
                }
                return 0;
            }
            set
            {
                if ((GDistrNodeData*)m_native != null)
                {
                    NativeDistrNodeData.op_MemberSelection(m_native)->BeginRow = value;
                }
            }
        }
        /// <summary>
        /// 结束行
        /// </summary>
        public Int32 EndRow
        {
            get
            {
                if ((GDistrNodeData*)m_native != null)
                {
                    return NativeDistrNodeData.op_MemberSelection(m_native)->EndRow;
                }
                return 0;
            }
            set
            {
                if ((GDistrNodeData*)m_native != null)
                {
                    NativeDistrNodeData.op_MemberSelection(m_native)->EndRow = value;
                }
            }
        }
        /// <summary>
        /// 图片编号
        /// </summary>
        public Int32 PicNo
        {
            get
            {
                if ((GDistrNodeData*)m_native != null)
                {
                    return NativeDistrNodeData.op_MemberSelection(m_native)->PicNo;
                }
                return 0;
            }
            set
            {
                if ((GDistrNodeData*)m_native != null)
                {
                    NativeDistrNodeData.op_MemberSelection(m_native)->PicNo = value;
                }
            }
        }
        /// <summary>
        /// 范围
        /// </summary>
        public Rect Range
        {
            get
            {
                // Stays null when no struct is held, so callers must handle a null Range.
                Rect gRc = null;
                if ((GDistrNodeData*)m_native != null)
                {
                    // A Rect is built over the address of the Range field inside the native
                    // struct, and the Rect returned is the one Clone produces from it; Range has
                    // no setter here.
                    gRc = new Rect(new IntPtr(&NativeDistrNodeData.op_MemberSelection(m_native)->Range)).Clone();
                }
                return gRc;
            }
        }
        /// <summary>
        /// 保留
        /// </summary>
        public String Reserve
        {
            get
            {
                if ((GDistrNodeData*)m_native != null)
                {
                    // The fixed Reserve buffer is read up to its terminator; null is returned when
                    // no struct is attached.
                    return Module1.UnManagedString2ManagedStringA(NativeDistrNodeData.op_MemberSelection(m_native)->Reserve);
                }
                return null;
            }
            set
            {
                if ((GDistrNodeData*)m_native != null)
                {
                    // The managed string becomes a temporary unmanaged byte string; if that
                    // conversion yields null, the field keeps its old contents.
                    sbyte* pszValue = Module1.ManagedString2UnmanagedStringA(value);
                    if (pszValue != null)
                    {
                        // Copies at most 63 bytes followed by a terminating NUL, so the buffer
                        // always holds a complete string.
                        UInt32 nCount = Module1.strlen(pszValue);
                        if (nCount > 63)
                            nCount = 63;

                        // Example: a 100-byte string copies its first 63 bytes and index 63 gets
                        // the terminator; a 5-byte string copies 5 bytes and index 5 gets it.
                        Module1.memcpy(NativeDistrNodeData.op_MemberSelection(m_native)->Reserve, pszValue, nCount);
                        NativeDistrNodeData.op_MemberSelection(m_native)->Reserve[nCount] = 0;
                        // The temporary buffer is passed to Module1.dic once its bytes are in the
                        // struct.
                        Module1.dic(pszValue);
                        pszValue = null;
                    }

                }
            }
        }
        #region IDispose接口实现

        /// <summary>
        /// 非托管指针的清理工作
        /// </summary>
        public void ReleaseManagedResources()
        {
        }
        /// <summary>
        /// 非托管指针的清理工作
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseManagedResources();
                }
                finally
                {
                    // The node struct is deleted only while the native wrapper's free flag is on;
                    // a node still referenced by a pending Module1 call must not be disposed
                    // first.
                    m_native.Dispose();
                }
            }
        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        #endregion
    }

    /// <summary>
    /// GDISTRIBUTEDFILE 分布文件类
    /// </summary>
    public unsafe class GeoDistributedFile : IDisposable
    {
        /// <summary>
        /// Holds the CGDistributedFile pointer that every Module1 call below receives through
        /// op_MemberSelection.
        /// </summary>
        private readonly NativeDistributedFile m_native;
        /// <summary>
        /// 得到非托管对象的指针
        /// </summary>
        public IntPtr Handle
        {
            get { return new IntPtr((void*)(CGDistributedFile*)m_native); }
        }
        /// <summary>
        /// 取得节点数
        /// </summary>
        public Int32 NodeNum
        {
            get
            {
                // The count comes straight from Module1.gjf on each read; nothing is cached here.
                Int32 nNum = Module1.gjf(NativeDistributedFile.op_MemberSelection(m_native));
                return nNum;
            }
        }
        /// <summary>
        /// 设置/取得发布类型
        /// </summary>
        public DistrType DistributeType
        {
            get
            {
                // The native result is cast to the managed DistrType by number, so the two enums
                // must keep matching values.
                DistrType eType = (DistrType)(Module1.gje(NativeDistributedFile.op_MemberSelection(m_native)));
                return eType;
            }
            set
            {
                // The managed value is converted back to global::DistrType, again by numeric
                // value.
                Module1.gjd(NativeDistributedFile.op_MemberSelection(m_native), (global::DistrType)value);
            }
        }
        /// <summary>
        /// 设置/取得地图图文件名
        /// </summary>
        public String MapName
        {
            get
            {
                sbyte* psParm = Module1.gjc(NativeDistributedFile.op_MemberSelection(m_native));
                // The pointer returned by Module1.gjc is converted into a managed string for the
                // caller.
                String szMapName = Module1.UnManagedString2ManagedStringA(psParm);
                return szMapName;
            }
            set
            {
                // The temporary string goes to Module1.gjb and then to Module1.dic; a null
                // conversion result skips both calls and leaves the name unchanged.
                sbyte* szMapName = Module1.ManagedString2UnmanagedStringA(value);
                if (szMapName != null)
                {
                    Module1.gjb(NativeDistributedFile.op_MemberSelection(m_native), szMapName);
                    if (szMapName != null)
                    {
                        Module1.dic(szMapName);
                        szMapName = null;
                    }
                }
            }
        }
        /// <summary>
        /// 装入分布式发布文件
        /// </summary>
        /// <param name="szFilePath"></param>
        /// <returns></returns>
        public Boolean Load(String szFilePath)
        {
            // Load returns false before any native call when no file object is held, the path is
            // null, or the path cannot be converted.
            if ((CGDistributedFile*)m_native == null || szFilePath == null)
                return false;

            sbyte* pPath = Module1.ManagedString2UnmanagedStringA(szFilePath);
            if (pPath == null)
                return false;
            // The temporary path is passed to Module1.dic after the call, and the Boolean result
            // is returned unchanged.
            Boolean bRet = Module1.gja(NativeDistributedFile.op_MemberSelection(m_native), pPath);
            if (pPath != null)
            {
                Module1.dic(pPath);
                pPath = null;
            }
            return bRet;
        }
        /// <summary>
        /// 保存分布式发布文件
        /// </summary>
        /// <param name="szFilePath"></param>
        /// <returns></returns>
        public Boolean Save(String szFilePath)
        {
            // Save follows the same guards and release order as Load, with Module1.giz in place of
            // Module1.gja.
            if ((CGDistributedFile*)m_native == null || szFilePath == null)
                return false;

            sbyte* pPath = Module1.ManagedString2UnmanagedStringA(szFilePath);
            if (pPath == null)
                return false;
            Boolean bRet = Module1.giz(NativeDistributedFile.op_MemberSelection(m_native), pPath);
            if (pPath != null)
            {
                Module1.dic(pPath);
                pPath = null;
            }
            return bRet;
        }
        /// <summary>
        /// 初始化节点数据集合
        /// </summary>
        /// <param name="lNodeNum"></param>
        /// <param name="lBeginLv"></param>
        /// <param name="lEndLv"></param>
        /// <param name="pSRS"></param>
        /// <returns></returns>
        public Boolean InitNodeDatas(Int32 lNodeNum, Int32 lBeginLv, Int32 lEndLv, SRefData pSRS)
        {
            if ((CGDistributedFile*)m_native == null)
                return false;
            MAP_SRSstruct* pNativeSRS;
            // A null SRefData is passed on as a null MAP_SRSstruct pointer; otherwise its Handle
            // is reinterpreted as one.
            if (pSRS == null)
            {
                pNativeSRS = null;
            }
            else
            {
                pNativeSRS = (MAP_SRSstruct*)(pSRS.Handle.ToPointer());
            }
            // Only a positive native result counts as success: 1 gives true, while 0 or -1 give
            // false. The node, path, name and display calls below use the same rule.
            if (Module1.giy(NativeDistributedFile.op_MemberSelection(m_native), lNodeNum, lBeginLv, lEndLv, pNativeSRS) <= 0)
                return false;
            return true;
        }
        /// <summary>
        /// 增加节点数据
        /// </summary>
        /// <param name="NodeData"></param>
        /// <returns></returns>
        public Boolean AddNodeData(GeoDistrNodeData NodeData)
        {
            if ((CGDistributedFile*)m_native == null || NodeData == null)
                return false;

            GDistrNodeData* pNativeData;
            if (NodeData == null)
            {
                pNativeData = null;
            }
            else
            {
                pNativeData = (GDistrNodeData*)(NodeData.Handle.ToPointer());
            }
            // The struct behind the node's Handle is dereferenced for the call, so NodeData must
            // still hold its native GDistrNodeData.
            if (Module1.gix(NativeDistributedFile.op_MemberSelection(m_native), *pNativeData) <= 0)
                return false;
            return true;
        }
        /// <summary>
        /// 取得index 对应的节点数据
        /// </summary>
        /// <param name="lIndex"></param>
        /// <param name="NodeData"></param>
        /// <returns></returns>
        public Boolean GetNodeData(Int32 lIndex, ref GeoDistrNodeData NodeData)
        {
            // NodeData must be non-null on entry; this method fills the caller's existing object
            // rather than creating one.
            if ((CGDistributedFile*)m_native == null || NodeData == null)
                return false;

            GDistrNodeData* pNativeData;
            if (NodeData == null)
            {
                pNativeData = null;
            }
            else
            {
                pNativeData = (GDistrNodeData*)(NodeData.Handle.ToPointer());
            }
            // Module1.giw receives the pointer to NodeData's own struct, so whatever it writes
            // lands in that object; the ref parameter is not reassigned.
            if (Module1.giw(NativeDistributedFile.op_MemberSelection(m_native), lIndex, pNativeData) <= 0)
                return false;
            return true;
        }
        /// <summary>
        /// 设置index 对应的节点数据
        /// </summary>
        /// <param name="lIndex"></param>
        /// <param name="NodeData"></param>
        /// <returns></returns>
        public Boolean SetNodeData(Int32 lIndex, GeoDistrNodeData NodeData)
        {
            if ((CGDistributedFile*)m_native == null || NodeData == null)
                return false;

            GDistrNodeData* pNativeData;
            if (NodeData == null)
            {
                pNativeData = null;
            }
            else
            {
                pNativeData = (GDistrNodeData*)(NodeData.Handle.ToPointer());
            }
            // Same shape as AddNodeData but targeted by lIndex, which is forwarded without a range
            // check on this side.
            if (Module1.giv(NativeDistributedFile.op_MemberSelection(m_native), lIndex, *pNativeData) <= 0)
                return false;
            return true;
        }
        /// <summary>
        /// 删除节点数据
        /// </summary>
        /// <param name="lIndex"></param>
        /// <returns></returns>
        public Boolean DelNodeData(Int32 lIndex)
        {
            if ((CGDistributedFile*)m_native == null)
                return false;
            // lIndex is passed through unchecked; any result at or below 0 is reported as false.
            if (Module1.giu(NativeDistributedFile.op_MemberSelection(m_native), lIndex) <= 0)
                return false;
            return true;
        }
        /// <summary>
        /// 删除所有节点数据
        /// </summary>
        /// <returns></returns>
        public Boolean DelAllNodeData()
        {
            if ((CGDistributedFile*)m_native == null)
                return false;
            if (Module1.git(NativeDistributedFile.op_MemberSelection(m_native)) <= 0)
                return false;
            return true;
        }
        /// <summary>
        /// 设置剪切区域
        /// </summary>
        /// <param name="rc"></param>
        public void SetClipRect(Rect rc)
        {
            // Both clip methods return silently, with no result, when no file object or no Rect is
            // given.
            if ((CGDistributedFile*)m_native == null || rc == null)
                return;
            D_RECT* prc;
            if (rc == null)
            {
                prc = null;
            }
            else
            {
                prc = (D_RECT*)(rc.Handle.ToPointer());
            }
            // The rectangle is dereferenced from the Rect's Handle as a D_RECT, so rc must wrap a
            // native rectangle.
            Module1.gis(NativeDistributedFile.op_MemberSelection(m_native), *prc);

        }
        /// <summary>
        /// 获取剪切区域
        /// </summary>
        /// <param name="rc"></param>
        public void GetClipRect(ref Rect rc)
        {
            if ((CGDistributedFile*)m_native == null || rc == null)
                return;
            D_RECT* prc;
            if (rc == null)
            {
                prc = null;
            }
            else
            {
                prc = (D_RECT*)(rc.Handle.ToPointer());
            }
            // Module1.gir receives the pointer to rc's own rectangle, so the clip area is written
            // into the caller's existing Rect; the ref itself is not reassigned.
            Module1.gir(NativeDistributedFile.op_MemberSelection(m_native), prc);
        }
        /// <summary>
        /// 设置图集文件来路路径
        /// </summary>
        /// <param name="strEnvPath"></param>
        /// <returns></returns>
        public Boolean SetEnvPath(String strEnvPath)
        {
            if ((CGDistributedFile*)m_native == null || strEnvPath == null)
                return false;
            sbyte* pszPath = Module1.ManagedString2UnmanagedStringA(strEnvPath);
            if (pszPath == null)
                return false;
            // The temporary path is released through Module1.dic before the result is tested, so
            // it is freed on both success and failure.
            Int32 iRet = Module1.giq(NativeDistributedFile.op_MemberSelection(m_native), pszPath);
            if (pszPath != null)
            {
                Module1.dic(pszPath);
                pszPath = null;
            }
            if (iRet <= 0)
                return false;
            return true;
        }
        /// <summary>
        /// 设置文档的名称
        /// </summary>
        /// <param name="strDocName"></param>
        /// <returns></returns>
        public Boolean SetDocName(String strDocName)
        {
            if ((CGDistributedFile*)m_native == null || strDocName == null)
                return false;
            sbyte* pszPath = Module1.ManagedString2UnmanagedStringA(strDocName);
            if (pszPath == null)
                return false;
            // Same conversion, release and positive-result rule as SetEnvPath, with Module1.gip as
            // the call.
            Int32 iRet = Module1.gip(NativeDistributedFile.op_MemberSelection(m_native), pszPath);
            if (pszPath != null)
            {
                Module1.dic(pszPath);
                pszPath = null;
            }
            if (iRet <= 0)
                return false;
            return true;
        }
        /// <summary>
        /// 设置显示信息
        /// </summary>
        /// <param name="DisInfo"></param>
        /// <returns></returns>
        public Boolean SetDisplayInfo(GeoGCachDisplayInfo DisInfo)
        {
            if ((CGDistributedFile*)m_native == null || DisInfo == null)
                return false;
            GCachDisplayInfo* pDInfo;
            if (DisInfo == null)
            {
                pDInfo = null;
            }
            else
            {
                pDInfo = (GCachDisplayInfo*)(DisInfo.Handle.ToPointer());
            }
            // The display-info struct behind DisInfo's Handle is dereferenced for the call; a
            // positive result gives true.
            if (Module1.gio(NativeDistributedFile.op_MemberSelection(m_native), *pDInfo) <= 0)
                return false;
            return true;
        }
        #region IDispose接口实现

        /// <summary>
        /// 非托管指针的清理工作
        /// </summary>
        public void ReleaseManagedResources()
        {
        }
        /// <summary>
        /// 非托管指针的清理工作
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseManagedResources();
                }
                finally
                {
                    // With its free flag left true, NativeDistributedFile's Dispose passes the
                    // file pointer with argument 1 to Module1.crx and then clears it.
                    m_native.Dispose();
                }
            }
        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        #endregion
    }
}
