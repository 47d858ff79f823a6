/*
 * Wraps one native metadata set (CMetaDataSet) and the catalog (CMetaDataBase) it lives in. The
 * public constructor creates and owns the set and borrows the catalog; the internal one borrows
 * both, which is how MetaData.MetaDS exposes a record's set. Create, Open and Remove pass both
 * pointers to X_MetaDS functions, record calls pass a MetaData's native pointer, and renames go
 * through the database obtained from the catalog. Bulk loading runs BeginUpLoad, then UpLoad per
 * record, then EndUpLoad, with BatNum setting the block size; this class keeps no state between
 * those calls.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace RalteTec.GeoDataBase.Meta
{
    /// <summary>
    /// 类名称: MetaDataSet
    /// 类说明: SQL数据集
    /// </summary>
    public unsafe partial class MetaDataSet : IBasCls, IDisposable
    {
        #region IBasCls接口方法
        /// <summary>
        /// 获取句柄指针
        /// </summary>
        public virtual unsafe IntPtr Handle
        {
            get
            {
                return (IntPtr)(CMetaDataSet*)m_native;
            }
        }
        /// <summary>
        /// 空间数据基类获取所属的数据库
        /// </summary>
        public virtual DataBase GDataBase
        {
            get
            {
                // 指向C++的空间数据库对象
                DataBase dataBase = null;
                dataBase = new DataBase();

                CGDataBase* pTmp = (CGDataBase*)dataBase.Handle.ToPointer();
                // The database is not held here; it is fetched from the catalog with
                // X_MetaLib_GetGDataBase on every read and copied into a new DataBase.
                Module1.X_GDataBase_Copy(pTmp, (CGDataBase*)Module1.X_MetaLib_GetGDataBase((CMetaDataBase*)m_mGdb));

                return dataBase;
            }
        }
        /// <summary>
        /// 获取对象类型
        /// </summary>
        public virtual XClsType ClsType
        {
            get
            {
                return XClsType.MTDS;
            }
        }
        /// <summary>
        /// 获取对象的url
        /// </summary>
        public virtual string URL
        {
            get
            {
                string str = string.Empty;
                return str;
            }
        }
        /// <summary>
        /// 重写名称属性
        /// </summary>
        public virtual string ClsName
        {
            get
            {
                IXClsInfo info = ClsInfo;
                // ClsInfo in this class always returns an object, so the name comes from a fresh
                // native query on every read.
                return (info == null) ? string.Empty : info.Name;
            }
            set
            {
                if (((CMetaDataSet*)m_native != null) && (value != null))
                {
                    sbyte* pStr = Module1.ManagedString2UnmanagedStringA(value);
                    // The rename runs on the catalog's database with the MTDS type code and the
                    // identifier from ClsID.
                    Module1.X_MetaLib_SetName(Module1.X_MetaLib_GetGDataBase((CMetaDataBase*)m_mGdb), ClsID, (int)XClsType.MTDS, pStr);
                    Module1.X_Free((void*)pStr);
                }
            }
        }
        /// <summary>
        /// 判断是否已经建立了连接
        /// </summary>
        /// <returns></returns>
        public virtual unsafe bool HasOpen()
        {
            //【1】:判断对象是否为空
            if ((CMetaDataSet*)m_native == null)
            {
                return false;
            }
            //【2】:获取连接状态
            int nOpenState = 0;
            // Only a native state of exactly 1 counts as open.
            nOpenState = Module1.X_DataSet_GetOpen((CMetaDataSet*)m_native);
            //【3】:断连接状态
            if (nOpenState == 1)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 关闭
        /// </summary>
        /// <returns></returns>
        public virtual unsafe bool Close()
        {
            //【1】:判断对象是否为空
            if ((CMetaDataSet*)m_native != null && HasOpen() == true)
            {
                int nOpenState = 0;
                //【2】:若未以URL方式打开，则关闭数据集
                if (m_bIsURLOpened == false)
                {
                    nOpenState = Module1.X_DataSet_Close((CMetaDataSet*)m_native);
                }
                // Without a native close, or with any result other than 1, the method returns
                // false.
                if (nOpenState == 1)
                {
                    return true;
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// 获取空间数据类的信息
        /// </summary>
        public virtual unsafe IXClsInfo ClsInfo
        {
            get
            {
                MetaDSInfo pMetaDSInfo = null;
                // A new MetaDSInfo is built on every read and its native X_CLS_MDS record is
                // filled in place by X_MetaDB_GetMDS.
                pMetaDSInfo = new MetaDSInfo();

                IXClsInfo iXClsInfo = pMetaDSInfo;
                Module1.X_MetaDB_GetMDS((CMetaDataSet*)m_native, (X_CLS_MDS*)pMetaDSInfo.Handle.ToPointer());

                return iXClsInfo;
            }
        }
        #endregion
        #region 构造函数和析构函数
        /// <summary>
        /// Native set; owned or borrowed depending on which constructor built the object.
        /// </summary>
        private readonly MetaDataSetPtr m_native;
        /// <summary>
        /// Catalog the set belongs to, passed to Create, Open and Remove and used for renames; both
        /// constructors clear its free flag.
        /// </summary>
        private readonly MetaDataBasePtr m_mGdb;
        /// <summary>
        /// When true, Close skips the native close call.
        /// </summary>
        private bool m_bIsURLOpened;
        #endregion

        /// <summary>
        /// 获取元数据库
        /// </summary>
        public unsafe MetaCatalog MetaDB
        {
            get
            {
                MetaCatalog metaDB = null;
                // Each read wraps the catalog reported by the native set in a new MetaCatalog
                // built through its internal, non-owning constructor.
                CMetaDataBase* pMetaDataBase = Module1.X_MetaDS_GetMDB((CMetaDataSet*)m_native);
                metaDB = new MetaCatalog(pMetaDataBase);
                return metaDB;
            }
        }

        #region 数据集基类的方法
        /// <summary>
        /// 创建，文件路径
        /// </summary>
        /// <param name="url">文件路径</param>
        /// <returns>返回0</returns>
        public virtual int Create(string url)
        {
            int nCreateState = 0;
            return nCreateState;
        }
        #endregion
        /// <summary>
        /// 创建元数据集
        /// </summary>
        /// <param name="name">数据集名称</param>
        /// <param name="schemaid">模式编号</param>
        /// <param name="desc">数据集描述</param>
        /// <returns>返回新创建的数据集的类型号，创建失败则返回0。</returns>
        public unsafe int Create(string name, int schemaid, string desc)
        {
            if ((CMetaDataSet*)m_native == null)
            {
                return 0;
            }

            sbyte* pName = Module1.ManagedString2UnmanagedStringA(name);
            sbyte* pDesc = Module1.ManagedString2UnmanagedStringA(desc);
            int nCreateState = 0;
            // Both strings must convert; otherwise 0 is returned with no native call, and any
            // buffer that did convert is still freed.
            if (pName != null && pDesc != null)
            {
                // The set is created in the catalog under the given schema identifier.
                nCreateState = Module1.X_MetaDS_Create((CMetaDataSet*)m_native, (CMetaDataBase*)m_mGdb, schemaid, pName, pDesc);
            }

            // 释放指针
            if (pName != null)
            {
                Module1.X_Free((void*)pName);
            }
            if (pDesc != null)
            {
                Module1.X_Free((void*)pDesc);
            }
            return nCreateState;
        }
        /// <summary>
        /// 打开指定编号的元数据集
        /// </summary>
        /// <param name="id">数据集编号</param>
        /// <returns></returns>
        public unsafe bool Open(int id)
        {
            if ((CMetaDataSet*)m_native == null)
            {
                return false;
            }
            // A positive native result means the set was opened.
            int nLogState = Module1.X_MetaDS_Open((CMetaDataSet*)m_native, (CMetaDataBase*)m_mGdb, id);
            if (nLogState > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 删除指定的数据集
        /// </summary>
        /// <param name="id">指定的数据集 编号</param>
        /// <returns>True成功 False失败</returns>
        public unsafe bool Remove(int id)
        {
            // 【1】:判断数据库对象是否为NULL
            if ((CMetaDataSet*)m_native == null)
            {
                return false;
            }
            // Removes the set with identifier id from the catalog; positive means success.
            int nResult = Module1.X_MetaDS_Remove((CMetaDataSet*)m_native, (CMetaDataBase*)m_mGdb, id);
            if (nResult > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 添加元数据
        /// </summary>
        /// <param name="meta">元数据</param>
        /// <returns>元数据ID</returns>
        public unsafe int AppendMeta(MetaData meta)
        {
            if ((CMetaDataSet*)m_native == null)
            {
                return 0;
            }
            // meta must be non-null, because its Handle is read directly; the native result is
            // cast to int and returned as the new record's identifier.
            IntPtr hBasCls = meta.Handle;
            CMetaData* pMetaData = (CMetaData*)hBasCls.ToPointer();
            return (int)Module1.X_MetaDS_AppendMeta((CMetaDataSet*)m_native, pMetaData);
        }
        /// <summary>
        /// 更新元数据
        /// </summary>
        /// <param name="meta">元数据</param>
        /// <returns>成功或失败</returns>
        public unsafe bool UpdateMeta(int id, MetaData meta)
        {
            if ((CMetaDataSet*)m_native == null)
            {
                return false;
            }
            IntPtr hBasCls = meta.Handle;
            CMetaData* pMetaData = (CMetaData*)hBasCls.ToPointer();
            // Replaces record id using meta's native record; positive means success.
            int nCreateState = Module1.X_MetaDS_UpdateMeta((CMetaDataSet*)m_native, id, pMetaData);
            if (nCreateState > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 删除指定的元数据
        /// </summary>
        /// <param name="id">元数据编号</param>
        /// <returns>成功或失败</returns>
        public unsafe bool DeleteMeta(int id)
        {
            if ((CMetaDataSet*)m_native == null)
            {
                return false;
            }
            // Deletes record id from this set; positive means success.
            int nCreateState = Module1.X_MetaDS_DeleteMeta((CMetaDataSet*)m_native, id);
            if (nCreateState > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 更新指定编号的元数据的信息
        /// </summary>
        /// <param name="metaid">指定的元数据编号</param>
        /// <param name="desc">元数据信息</param>
        /// <returns>成功或失败</returns>
        public unsafe bool UpdateMetaDesc(int metaid, string desc)
        {
            // This check is on the catalog, not on the set, because the update runs through
            // X_MetaLib_UpdateMetaInfo on the catalog.
            if ((CMetaDataBase*)m_mGdb == null)
            {
                return false;
            }
            sbyte* pDesc = Module1.ManagedString2UnmanagedStringA(desc);
            if (pDesc == null)
            {
                return false;
            }

            int nResult = Module1.X_MetaLib_UpdateMetaInfo((CMetaDataBase*)m_mGdb, metaid, pDesc);

            // 释放指针
            Module1.X_Free((void*)pDesc);

            // As with the other calls, any native result greater than 0 counts as success.
            if (nResult > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 元数据集同步
        /// </summary>
        /// <returns>True成功 False失败</returns>
        public bool SyncMata()
        {
            return false;
        }

        /// <summary>
        /// 设置数据块大小
        /// </summary>
        public unsafe int BatNum
        {
            set
            {
                // Write-only; the value goes straight to the native set with no range check here.
                Module1.X_MetaDS_SetBatNum((CMetaDataSet*)m_native, value);
            }
        }
        /// <summary>
        /// 开始元数据集上载
        /// </summary>
        public unsafe bool BeginUpLoad()
        {
            if ((CMetaDataSet*)m_native == null)
            {
                return false;
            }
            // Starts an upload on the native set; positive means it started.
            int nUpLoadState = Module1.X_MetaDS_BeginMDSUpLoad((CMetaDataSet*)m_native);
            if (nUpLoadState > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 添加元数据至上载缓存中
        /// </summary>
        /// <param name="meta">元数据</param>
        /// <returns>True成功 False失败</returns>
        public unsafe bool UpLoad(MetaData meta)
        {
            if ((CMetaDataSet*)m_native == null)
            {
                return false;
            }
            // meta must be non-null; its native record is handed to the set's upload buffer.
            IntPtr hMeta = meta.Handle;
            CMetaData* pMtaData = (CMetaData*)hMeta.ToPointer();
            int nUpLoadState = Module1.X_MetaDS_UpLoad((CMetaDataSet*)m_native, pMtaData);
            if (nUpLoadState > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 结束元数据集上载
        /// </summary>
        /// <returns>True成功 False失败</returns>
        public unsafe bool EndUpLoad()
        {
            // Ends the upload; positive means success.
            int nUpLoadState = Module1.X_MetaDS_EndMDSUpLoad((CMetaDataSet*)m_native);
            if (nUpLoadState > 0)
            {
                return true;
            }
            return false;
        }
        #region 析构函数
        public void PrimaryFree()
        {
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">True:由Dispose调用 False:由终结器调用</param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            if (disposing)
            {
                try
                {
                    PrimaryFree();
                }
                finally
                {
                    // Nested finally blocks dispose m_native even if disposing m_mGdb throws; here
                    // the catalog wrapper goes first, the reverse of MetaCatalog, which disposes
                    // its own object first.
                    try
                    {
                        m_mGdb.Dispose();
                    }
                    finally
                    {
                        m_native.Dispose();
                    }
                }
            }
        }
        /// <summary>
        /// 接口IDisposable的公开函数定义，Dispose内部调用上一个函数
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            ///完成调用对象析构函数
            GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>
        /// 获取类的ID
        /// </summary>
        public virtual int ClsID
        {
            get
            {
                IXClsInfo info = ClsInfo;
                return (info == null) ? 0 : info.ID;
            }
        }

        /// <summary>
        /// 构造一个属于指定元数据库的元数据集对象；原生对象在此创建并随本对象释放，元数据库不随之释放
        /// </summary>
        /// <param name="metaDB">所属的元数据库</param>
        public unsafe MetaDataSet(MetaCatalog metaDB)
        {
            // The set comes from gdb_New and is owned; the catalog pointer is taken from
            // metaDB.Handle, or is null when metaDB is null.
            m_native = new MetaDataSetPtr(Module1.gdb_New<CMetaDataSet>());
            m_mGdb = new MetaDataBasePtr((metaDB == null) ? null : (CMetaDataBase*)metaDB.Handle.ToPointer());
            m_mGdb.SetFreeFlag(false);
        }

        /// <summary>
        /// Wraps a native data set owned elsewhere (the set of a metadata record); neither it nor its
        /// catalog is freed with this object.
        /// </summary>
        internal unsafe MetaDataSet(CMetaDataSet* pMds)
        {
            m_native = new MetaDataSetPtr(pMds);
            m_native.SetFreeFlag(false);
            // The catalog is taken from the set; the null guard keeps X_MetaDS_GetMDB from being
            // called with a null pointer.
            m_mGdb = new MetaDataBasePtr((pMds == null) ? null : Module1.X_MetaDS_GetMDB(pMds));
            m_mGdb.SetFreeFlag(false);
        }
    }
}
