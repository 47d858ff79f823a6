/*
 * Exposes one native CGDataBase to managed callers through a DataBaseHandle. Most members check
 * the held pointer for null, forward to a Module1 function, and either map a positive native
 * result to true or pass the number through. Instances come from three routes: the parameterless
 * constructor creates an owned native object, while OpenByURL, OpenTempDB and the IntPtr
 * constructor wrap a pointer that disposal leaves alive. m_bIsByUrl records the object-pool route,
 * so Close goes through ObjectPool_Close rather than Module1.exm. Strings are converted with
 * ManagedString2UnmanagedStringA and handed to Module1.dyb after the native call.
 */
using RalteTec.GeoDataBase.GeoRaster;
using RalteTec.GeoDataBase.Net;
using System;

namespace RalteTec.GeoDataBase
{
    /// <summary>
    /// 表示DataBase类
    /// </summary>
    public partial class DataBase : IDisposable
    {
        //通过URL打开的标记
        public bool m_bIsByUrl;

        /// <summary>
        /// GeoDataBase非托管指针
        /// </summary>
        private readonly DataBaseHandle m_native;

        /// <summary>
        /// Handle原生指针（CGDataBase*）
        /// </summary>
        public unsafe IntPtr Handle
        {
            // Returns the pointer the handle holds, or zero when it is empty; for an instance
            // built with the parameterless constructor that pointer is deleted on Dispose, so the
            // IntPtr must not be used afterwards.
            get { return (IntPtr)((void*)(CGDataBase*)this.m_native); }
        }

        /// <summary>
        /// 获取Database的ID值
        /// </summary>
        public unsafe int ID
        {
            get
            {
                int result;
                // An empty handle gives 0 without any native call.
                if ((CGDataBase*)this.m_native == null)
                {
                    result = 0;
                }
                else
                {
                    result = Module1.dxs(DataBaseHandle.op_MemberSelection(this.m_native));
                }
                return result;
            }
        }

        /// <summary>
        /// 判断DataBase是否处于打开状态
        /// </summary>
        public unsafe bool HasOpened
        {
            get
            {
                // Short-circuits on an empty handle so Module1.dxr never receives null, and any
                // non-zero native result counts as open.
                return (CGDataBase*)this.m_native != null && Module1.dxr(DataBaseHandle.op_MemberSelection(this.m_native)) != 0;
            }
        }

        /// <summary>
        /// 关闭DataBase
        /// </summary>
        /// <returns></returns>
        public unsafe bool Close()
        {
            bool result;
            if ((CGDataBase*)this.m_native == null)
            {
                result = false;
            }
            else
            {
                // A database that HasOpened reports as closed gives false without any native close
                // call.
                if (this.HasOpened == false)
                {
                    result = false;
                }
                else
                {
                    int num = 0;
                    // Databases from OpenByURL go back through ObjectPool_Close with true as its
                    // second argument, and clearing the flag means any later Close on this
                    // instance takes the Module1.exm branch.
                    if (this.m_bIsByUrl)
                    {
                        num = Module1.ObjectPool_Close((void*)(CGDataBase*)this.m_native, true);
                        this.m_bIsByUrl = false;
                    }
                    else
                    {
                        num = Module1.exm(DataBaseHandle.op_MemberSelection(this.m_native));
                    }
                    // Only a positive result from either native call is success; 0 and negative
                    // values map to false.
                    result = (num > 0);
                }
            }
            return result;
        }

        /// <summary>
        /// 压缩
        /// </summary>
        /// <returns></returns>
        public unsafe bool Compress()
        {
            // Uses the same null guard and positive-result rule as Close, through Module1.exl.
            return (CGDataBase*)this.m_native != null && Module1.exl(DataBaseHandle.op_MemberSelection(this.m_native)) > 0;
        }

        /// <summary>
        /// Server整形指针
        /// </summary>
        public unsafe Server Server
        {
            get
            {
                Server result;
                if ((CGDataBase*)this.m_native == null)
                {
                    result = null;
                }
                else
                {
                    CGDBServer* ptr;
                    ptr = Module1.dxq(DataBaseHandle.op_MemberSelection(this.m_native));
                    // A new Server wrapper is built on every read around the pointer Module1.dxq
                    // returns, and an empty handle or a null native result both give null.
                    if (ptr == null)
                    {
                        result = null;
                    }
                    else
                    {
                        result = new Server((IntPtr)((void*)ptr));
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// SpatialRef
        /// </summary>
        public SpatialRefMng SpatialRefMng
        {
            get
            {
                // This and each manager property below build a fresh object bound to this instance
                // on every read, even when no native pointer is held, so two reads never return
                // the same reference.
                SpatialRefMng result = new SpatialRefMng(this);
                return result;
            }
        }

        /// <summary>
        /// 规则类
        /// </summary>
        public RuleMng RuleMng
        {
            get
            {
                RuleMng result = new RuleMng(this);
                return result;
            }
        }

        /// <summary>
        /// 多版本管理类
        /// </summary>
        public VersionMng VersionMng
        {
            get
            {
                VersionMng result = new VersionMng(this);
                return result;
            }
        }

        /// <summary>
        /// 值域管理类
        /// </summary>
        public DomainMng DomainMng
        {
            get
            {
                DomainMng result = new DomainMng(this);
                return result;
            }
        }

        /// <summary>
        /// 日志管理类
        /// </summary>
        public LogMng LogMng
        {
            get
            {
                LogMng result = new LogMng(this);
                return result;
            }
        }

        /// <summary>
        /// 权限管理类
        /// </summary>
        public SecurityMng SecurityMng
        {
            get
            {
                SecurityMng result = new SecurityMng(this);
                return result;
            }
        }

        /// <summary>
        /// 副本管理类
        /// </summary>
        public ReplicaMng ReplicaMng
        {
            get
            {
                ReplicaMng result = new ReplicaMng(this);
                return result;
            }
        }

        /// <summary>
        /// 历史管理类
        /// </summary>
        public HistoryMng HistoryMng
        {
            get
            {
                HistoryMng result = new HistoryMng(this);
                return result;
            }
        }

        /// <summary>
        /// 创建专用数据操作类型
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public unsafe IBasCls GetXClass(XClsType type)
        {
            IBasCls result;
            if ((CGDataBase*)this.m_native == null)
            {
                result = null;
            }
            else
            {
                IBasCls basCls = null;
                // Nine XClsType values map to a helper; any other value, Fds and Rcat among them,
                // leaves basCls null, so the result is null even for an open database. The helper
                // is only constructed around this instance and no native lookup happens, so a
                // non-null result does not show that any class of that kind exists.
                switch (type)
                {
                    case XClsType.OCls:
                        basCls = new ObjectCls(this);
                        break;
                    case XClsType.ACls:
                        basCls = new AnnotationCls(this);
                        break;
                    case XClsType.RCls:
                        basCls = new RelationCls(this);
                        break;
                    case XClsType.CADCls:
                        basCls = new CADCls(this);
                        break;
                    case XClsType.GNet:
                        basCls = new RalteTec.GeoDataBase.Net.NetCls(this);
                        break;
                    case XClsType.Rds:
                        basCls = new RalteTec.GeoDataBase.GeoRaster.RasterDataSet(this);
                        break;
                    case XClsType.SFCls:
                        basCls = new SFeatureCls(this);
                        break;
                    case XClsType.AddrCode:
                        basCls = new RalteTec.GeoDataBase.Net.GeoCodeCls(this);
                        break;
                    case XClsType.AddrBase:
                        basCls = new RalteTec.GeoDataBase.Net.AddrBaseCls(this);
                        break;
                }
                result = basCls;
            }
            return result;
        }

        /// <summary>
        /// 创建数据操作对象
        /// </summary>
        /// <param name="type">数据操作类型枚举</param>
        /// <param name="xclsID">xclsID可以由方法<code>XClsIsExist</code>返回得到</param>
        /// <returns>创建的数据操作对象</returns>
        public unsafe IXClsInfo GetXclsInfo(XClsType type, int xclsID)
        {
            IXClsInfo result;
            SFClsInfo sFClsInfo;
            FDsInfo fDsInfo;
            RdsInfo rdsInfo;
            RClsInfo rClsInfo;
            RcatInfo rcatInfo;
            OClsInfo oClsInfo;
            MetaDBInfo metaDBInfo;
            MapSetInfo mapSetInfo;
            GNetClsInfo gNetClsInfo;
            FDs3DInfo fDs3DInfo;
            FCls3DInfo fCls3DInfo;
            CADClsInfo cADClsInfo;
            AddrClsInfo addrClsInfo;
            AClsInfo aClsInfo = null;
            addrClsInfo = null;
            cADClsInfo = null;
            fCls3DInfo = null;
            fDs3DInfo = null;
            gNetClsInfo = null;
            mapSetInfo = null;
            metaDBInfo = null;
            oClsInfo = null;
            rcatInfo = null;
            rClsInfo = null;
            rdsInfo = null;
            sFClsInfo = null;
            fDsInfo = null;
            // Only one of the locals above is assigned per call, and an empty handle returns null
            // before any native call.
            if ((CGDataBase*)this.m_native == null)
            {
                result = null;
            }
            else
            {
                // Each case creates a managed info object, lets the matching Module1 call fill the
                // native record behind its Handle for xclsID, and returns that object whatever the
                // native call reports, so a non-null result does not prove that xclsID exists. For
                // example, SFCls with xclsID 7 calls Module1.evs with 7 and the FClsRecord pointer
                // of a new SFClsInfo.
                switch (type)
                {
                    case XClsType.Fds:
                        fDsInfo = new FDsInfo();
                        Module1.evr(DataBaseHandle.op_MemberSelection(this.m_native), xclsID, (X_CLS_FDS*)((void*)fDsInfo.Handle));
                        result = fDsInfo;
                        break;
                    case XClsType.OCls:
                        oClsInfo = new OClsInfo();
                        Module1.evw(DataBaseHandle.op_MemberSelection(this.m_native), xclsID, (X_CLS_OCLS*)((void*)oClsInfo.Handle));
                        result = oClsInfo;
                        break;
                    case XClsType.ACls:
                        aClsInfo = new AClsInfo();
                        Module1.ewd(DataBaseHandle.op_MemberSelection(this.m_native), xclsID, (X_CLS_ACLS*)((void*)aClsInfo.Handle));
                        result = aClsInfo;
                        break;
                    case XClsType.RCls:
                        rClsInfo = new RClsInfo();
                        Module1.evu(DataBaseHandle.op_MemberSelection(this.m_native), xclsID, (RClsStruct*)((void*)rClsInfo.Handle));
                        result = rClsInfo;
                        break;
                    case XClsType.CADCls:
                        cADClsInfo = new CADClsInfo();
                        Module1.ewc(DataBaseHandle.op_MemberSelection(this.m_native), xclsID, (CadClsStruct*)((void*)cADClsInfo.Handle));
                        result = cADClsInfo;
                        break;
                    case XClsType.GNet:
                        gNetClsInfo = new GNetClsInfo();
                        Module1.evz(DataBaseHandle.op_MemberSelection(this.m_native), xclsID, (X_CLS_GNET*)((void*)gNetClsInfo.Handle));
                        result = gNetClsInfo;
                        break;
                    case XClsType.Rcat:
                        rcatInfo = new RcatInfo();
                        Module1.evv(DataBaseHandle.op_MemberSelection(this.m_native), xclsID, (X_CLS_RCAT*)((void*)rcatInfo.Handle));
                        result = rcatInfo;
                        break;
                    case XClsType.Rds:
                        rdsInfo = new RdsInfo();
                        Module1.evt(DataBaseHandle.op_MemberSelection(this.m_native), xclsID, (RdsClsStruct*)((void*)rdsInfo.Handle));
                        result = rdsInfo;
                        break;
                    case XClsType.SFCls:
                        sFClsInfo = new SFClsInfo();
                        Module1.evs(DataBaseHandle.op_MemberSelection(this.m_native), xclsID, (FClsRecord*)((void*)sFClsInfo.Handle));
                        result = sFClsInfo;
                        break;
                    case XClsType.MTCAT:
                        metaDBInfo = new MetaDBInfo();
                        Module1.evx(DataBaseHandle.op_MemberSelection(this.m_native), xclsID, (X_CLS_METALIB*)((void*)metaDBInfo.Handle));
                        result = metaDBInfo;
                        break;
                    case XClsType.MapSet:
                        mapSetInfo = new MapSetInfo();
                        Module1.evy(DataBaseHandle.op_MemberSelection(this.m_native), xclsID, (MAPSET_INFO*)((void*)mapSetInfo.Handle));
                        result = mapSetInfo;
                        break;
                    case XClsType.Fds3D:
                        fDs3DInfo = new FDs3DInfo();
                        Module1.ewa(DataBaseHandle.op_MemberSelection(this.m_native), xclsID, (X_CLS_3DFDS*)((void*)fDs3DInfo.Handle));
                        result = fDs3DInfo;
                        break;
                    case XClsType.FCls3D:
                        fCls3DInfo = new FCls3DInfo();
                        Module1.ewb(DataBaseHandle.op_MemberSelection(this.m_native), xclsID, (X_CLS_3DFCLS*)((void*)fCls3DInfo.Handle));
                        result = fCls3DInfo;
                        break;
                    case XClsType.AddrBase:
                        addrClsInfo = new AddrClsInfo();
                        Module1.dtt(DataBaseHandle.op_MemberSelection(this.m_native), xclsID, (AddressBase_InfoStru*)((void*)addrClsInfo.Handle));
                        result = addrClsInfo;
                        break;
                    case XClsType.SFCls3D:
                        // SFCls3D uses the same record type and native call as SFCls.
                        sFClsInfo = new SFClsInfo();
                        {
                            Module1.evs(DataBaseHandle.op_MemberSelection(this.m_native), xclsID, (FClsRecord*)((void*)sFClsInfo.Handle));
                        }
                        result = sFClsInfo;
                        break;

                    // Values with no case here, AddrCode among them, give null.
                    default:
                        result = null;
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// 取某类型的全部数据类ID
        /// </summary>
        /// <param name="type">数据类类型</param>
        /// <param name="dsID">要素数据集ID，0为不属于任何要素数据集的类</param>
        /// <returns>ID列表；数据库未打开时为null</returns>
        public unsafe System.Collections.Generic.List<int> GetXclses(XClsType type, int dsID)
        {
            if ((CGDataBase*)this.m_native == null)
            {
                return null;
            }
            // The raw pointer is read once and reused for every native call in the loop.
            CGDataBase* gdb = DataBaseHandle.op_MemberSelection(this.m_native);
            System.Collections.Generic.List<int> ids = new System.Collections.Generic.List<int>();
            // The count and each ID are fetched separately with the same type, narrowed to short,
            // and dsID; for n = 3 the loop asks for indexes 0, 1 and 2. A count of 0 or below
            // gives an empty list, unlike the null returned for an empty handle.
            int n = Module1.gdb_GetXClsCount(gdb, (short)type, dsID);
            for (int i = 0; i < n; i++)
            {
                ids.Add(Module1.gdb_GetXClsID(gdb, (short)type, dsID, i));
            }
            return ids;
        }

        /// <summary>
        /// 取数据类名称
        /// </summary>
        /// <param name="type">数据类类型</param>
        /// <param name="xclsID">数据类ID</param>
        /// <returns>名称，不存在时为null</returns>
        public unsafe string GetXclsName(XClsType type, int xclsID)
        {
            // IDs below 1 are rejected before any native call, in line with XClsIsExist returning
            // positive IDs for existing classes.
            if ((CGDataBase*)this.m_native == null || xclsID < 1)
            {
                return null;
            }
            sbyte* text = Module1.gdb_NewText();
            // The buffer from gdb_NewText is filled up to GDB_TEXT_LEN and passed to gdb_TakeText
            // before ret is examined, so it goes through gdb_TakeText on success and failure
            // alike; a ret of 0 or less discards the text.
            int ret = Module1.gdb_GetXClsName(DataBaseHandle.op_MemberSelection(this.m_native), (short)type, xclsID, text, Module1.GDB_TEXT_LEN);
            string name = Module1.gdb_TakeText(text);
            return ret > 0 ? name : null;
        }

        /// <summary>
        /// 创建要素数据集
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="srID">空间参考ID</param>
        /// <returns></returns>
        public unsafe int CreateFds(string name, int srID)
        {
            int result;
            // A null or empty name, or an empty handle, gives 0; otherwise the Module1.eva result
            // is returned unchanged, with no positive check.
            if (string.IsNullOrEmpty(name) || (CGDataBase*)this.m_native == null)
            {
                result = 0;
            }
            else
            {
                sbyte* ptr = null;
                ptr = Module1.ManagedString2UnmanagedStringA(name);
                int num = 0;
                num = Module1.eva(DataBaseHandle.op_MemberSelection(this.m_native), ptr, srID);
                // The converted name goes to Module1.dyb only after Module1.eva has returned,
                // since the native call reads it.
                if (ptr != null)
                {
                    Module1.dyb((void*)ptr);
                }
                result = num;
            }
            return result;
        }

        /// <summary>
        /// 更新要素数据集
        /// </summary>
        /// <param name="dsID">要素数据集ID</param>
        /// <param name="name">名称</param>
        /// <param name="srID">空间参考ID</param>
        /// <returns></returns>
        public unsafe bool UpdateFds(int dsID, string name, int srID)
        {
            sbyte* ptr = null;
            int num = 0;
            ptr = Module1.ManagedString2UnmanagedStringA(name);
            // Two native steps run in order: Module1.euz with the converted name, then Module1.euy
            // with srID only if the first returned non-zero. The first step accepts any non-zero
            // value, negatives included, while the result needs a positive value from the second.
            // A zero from the first step skips the second and yields false.
            if (Module1.euz(DataBaseHandle.op_MemberSelection(this.m_native), dsID, ptr) != 0)
            {
                num = Module1.euy(DataBaseHandle.op_MemberSelection(this.m_native), dsID, srID);
            }
            // The name is released whether or not either step succeeded.
            if (ptr != null)
            {
                Module1.dyb((void*)ptr);
            }
            return num > 0;
        }

        /// <summary>
        /// 删除要素数据集
        /// </summary>
        /// <param name="dsID">要素数据集ID</param>
        /// <returns></returns>
        public unsafe bool RemoveFds(int dsID)
        {
            // dsID is forwarded as given, and success means Module1.eux returned a positive value.
            return (CGDataBase*)this.m_native != null && Module1.eux(DataBaseHandle.op_MemberSelection(this.m_native), dsID) > 0;
        }

        /// <summary>
        /// 同步元数据
        /// </summary>
        /// <param name="dsID">要素数据集ID</param>
        /// <returns></returns>
        public unsafe bool FdsSyncMetadata(int dsID)
        {
            bool result;
            if ((CGDataBase*)this.m_native == null)
            {
                result = false;
            }
            else
            {
                int num = 0;
                // Follows the same guard and positive-result rule through Module1.euw.
                num = Module1.euw(DataBaseHandle.op_MemberSelection(this.m_native), dsID);
                result = (num > 0);
            }
            return result;
        }

        /// <summary>
        /// 判断某个操作类型文件是否存在
        /// </summary>
        /// <param name="type">操作类型枚举</param>
        /// <param name="name">名称</param>
        /// <returns>存在返回对应的ID值（>0），不存在返回0，出错返回-1</returns>
        public unsafe int XClsIsExist(XClsType type, string name)
        {
            int result;
            // A null or empty name and an empty handle both return 0, the same value as a name
            // that is not found.
            if (string.IsNullOrEmpty(name) || (CGDataBase*)this.m_native == null)
            {
                result = 0;
            }
            else
            {
                int num = 0;
                sbyte* ptr = Module1.ManagedString2UnmanagedStringA(name);
                // type is narrowed to short for the native call, as in the other per-type lookups.
                num = Module1.dyv(DataBaseHandle.op_MemberSelection(this.m_native), (short)type, ptr);
                if (ptr != null)
                {
                    Module1.dyb((void*)ptr);
                }
                result = num;
            }
            return result;
        }

        /// <summary>
        /// 根据路径打开GeoDataBase文件
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public unsafe static DataBase OpenByURL(string url)
        {
            DataBase result;
            if (string.IsNullOrEmpty(url))
            {
                result = null;
            }
            else
            {
                sbyte* ptr = Module1.ManagedString2UnmanagedStringA(url);
                DataBase dataBase = null;
                CGDataBase* ptr2;
                // The URL is converted, passed to ObjectPool_Open with 0 as its second argument,
                // and released before the result is checked; a null pointer from the pool gives
                // null rather than an exception.
                ptr2 = (CGDataBase*)Module1.ObjectPool_Open(ptr, 0);
                if (ptr != null)
                {
                    Module1.dyb((void*)ptr);
                }
                if (ptr2 != null)
                {
                    // The IntPtr constructor clears the free flag, so disposing this DataBase
                    // never deletes the pooled object, and m_bIsByUrl sends Close through
                    // ObjectPool_Close.
                    dataBase = new DataBase((IntPtr)((void*)ptr2));
                    dataBase.m_bIsByUrl = true;
                    result = dataBase;
                }
                else
                {
                    result = null;
                }
            }
            return result;
        }

        /// <summary>
        /// 打开临时Database
        /// </summary>
        /// <returns></returns>
        public unsafe static DataBase OpenTempDB()
        {
            DataBase result;
            CGDataBase* tempGDataBase = Module1.GetTempGDataBase();
            if (tempGDataBase == null)
            {
                result = null;
            }
            else
            {
                // The temporary database is wrapped without ownership, so Dispose leaves it to
                // FreeTempDB.
                result = new DataBase((IntPtr)((void*)tempGDataBase));
            }
            return result;
        }

        /// <summary>
        /// 关闭临时Database
        /// </summary>
        /// <param name="gdb"></param>
        /// <returns></returns>
        public unsafe static bool FreeTempDB(DataBase gdb)
        {
            // Reads the pointer of gdb through the implicit conversion, and a null gdb returns
            // false. gdb is neither disposed nor detached, so it still holds the same pointer
            // after the call.
            return gdb != null && Module1.FreeTempGDataBase((CGDataBase*)gdb.m_native) > 0;
        }

        /// <summary>
        /// 加密数据（GDB源文件加密）
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public unsafe bool Encrypt(string key)
        {
            bool result;
            if (key == null || (CGDataBase*)this.m_native == null)
            {
                result = false;
            }
            else
            {
                sbyte* ptr = null;
                int num = 0;
                // The key goes to GDBSetCryptKey, which takes no database argument, before
                // GDBCrypt runs on this database; num is reassigned, so only the GDBCrypt result
                // decides the return value.
                ptr = Module1.ManagedString2UnmanagedStringA(key);
                num = Module1.GDBSetCryptKey(ptr);
                num = Module1.GDBCrypt((CGDataBase*)this.m_native);
                if (ptr != null)
                {
                    Module1.dyb((void*)ptr);
                }
                result = (num > 0);
            }
            return result;
        }

        /// <summary>
        /// 取消数据加密（解密GDB数据库）
        /// </summary>
        /// <returns></returns>
        public unsafe bool UnEncrypt()
        {
            // Uses the same guard and positive-result rule, through GDBCancelCrypt.
            return (CGDataBase*)this.m_native != null && Module1.GDBCancelCrypt((CGDataBase*)this.m_native) > 0;
        }

        /// <summary>
        /// 属性批量更新
        /// </summary>
        /// <param name="cls"></param>
        /// <param name="attbuf"></param>
        /// <returns></returns>
        public unsafe static bool BatUpdateAtt(IVectorCls cls, UpdateBuff attbuf)
        {
            // Static and independent of any DataBase: the two Handle values are passed as
            // CAttributeSpace and CUpdateBuf pointers to cls_BatUpdateAtt, and a null cls or
            // attbuf returns false before the call.
            return cls != null && attbuf != null && Module1.cls_BatUpdateAtt((CAttributeSpace*)((void*)cls.Handle), (CUpdateBuf*)((void*)attbuf.Handle)) > 0;
        }

        public void ReleaseManagedState()
        {
        }

        /// <summary>
        /// Only the disposing path does anything; a false argument leaves the native handle
        /// untouched.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The try/finally makes m_native.Dispose run even if ReleaseManagedState throws;
                // for an instance built from an IntPtr, that Dispose deletes nothing.
                try
                {
                    this.ReleaseManagedState();
                }
                finally
                {
                    this.m_native.Dispose();
                }
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 构造一个未打开的DataBase，其原生对象在此创建并随本对象释放
        /// </summary>
        public unsafe DataBase()
        {
            // The handle keeps its default ownership here, which is what makes Dispose pass the
            // pointer to Module1.delete.
            this.m_native = new DataBaseHandle(Module1.gdb_New<CGDataBase>());
        }

        /// <summary>
        /// 包装一个别处拥有的原生数据库（对象池、临时库、服务器）；释放本对象时不删除它
        /// </summary>
        /// <param name="handle">CGDataBase原生指针</param>
        public unsafe DataBase(IntPtr handle)
        {
            this.m_native = new DataBaseHandle((CGDataBase*)handle.ToPointer());
            // Must run right after construction: without it, Dispose would delete a database owned
            // elsewhere, such as a pooled or temporary one.
            this.m_native.SetFreeFlag(false);
        }
    }
}
