/*
 * Defines plain record classes for schemas, schema nodes, metadata records and node-to-element
 * path pairs, plus MetaCatalog, which wraps a native metadata catalog tied to a native database.
 * MetaCatalog holds two native pointers: the catalog, created and owned here when built from a
 * DataBase, and the database, whose free flag both constructors clear. Most operations convert
 * string arguments into temporary unmanaged buffers, call the matching X_MetaLib function, free
 * the buffers and map the native integer to a bool. Name-based Open and Remove first resolve the
 * name to an identifier through the database, then delegate to the identifier overloads.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace RalteTec.GeoDataBase.Meta
{
    /// <summary>
    /// 类名称：SchemaInfo
    /// 类说明：保存模式的基本信息，包括模式的标识、名称等信息
    /// </summary>
    public class SchemaInfo
    {
        /// <summary>
        /// 模式的主键
        /// </summary>
        public int ID;
        /// <summary>
        /// 元数据库的标识
        /// </summary>
        public int MTDBID;
        /// <summary>
        /// 模式的名称
        /// </summary>
        public string Name;
        /// <summary>
        /// 创建模式的用户
        /// </summary>
        public string Owner;
        /// <summary>
        /// 模式的描述：包括模式的注释信息等
        /// </summary>
        public string Des;
        /// <summary>
        /// 模式的创建时间
        /// </summary>
        public DateTime CreateTime;
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime ModifyTime;

        /// <summary>
        /// 构造函数，申请相应的资源
        /// </summary>
        public SchemaInfo()
        {
            // Text fields start as empty strings instead of null; ID and MTDBID start at 0 and
            // both DateTime fields at DateTime.MinValue, their default value.
            this.Name = string.Empty;
            this.Owner = string.Empty;
            this.Des = string.Empty;
        }
    }
    /// <summary>
    /// 类名称：SchemaNodeInfo
    /// 类说明：模式节点的基本信息
    /// </summary>
    public class SchemaNodeInfo
    {
        /// <summary>
        /// 节点的标识编号
        /// </summary>
        public int NodeGUID;
        /// <summary>
        /// 节点可以重复的最大次数
        /// </summary>
        public int MaxOccurs;
        /// <summary>
        /// 节点可以重复的最小次数
        /// </summary>
        public int MinOccurs;
        /// <summary>
        /// 节点的位置
        /// </summary>
        public int NodePosition;
        /// <summary>
        /// 节点路径的偏移位置
        /// </summary>
        public int Offset;
        /// <summary>
        /// 节点的类型
        /// </summary>
        public int NodeType;
        /// <summary>
        /// 节点的类别
        /// </summary>
        public int TableType;
        /// <summary>
        /// 节点的信息类型：Info::INFO_REL,Info::INFO_ATTRI,Info::INFO_GEO
        /// </summary>
        public int Model;
        /// <summary>
        /// 节点所对应的属性是否可以为空
        /// </summary>
        public bool Nullable;
        /// <summary>
        /// 节点的名称
        /// </summary>
        public string NodeName;
        /// <summary>
        /// 节点的路径
        /// </summary>
        public string Path;
        /// <summary>
        /// 节点的超级链接路径
        /// </summary>
        public string ChPath;
        /// <summary>
        /// 节点的数据类型:二进制
        /// </summary>
        public string DataType;
        /// <summary>
        /// 节点的表示名称
        /// </summary>
        public string SchemaDataType;
        /// <summary>
        /// 节点的显示名称
        /// </summary>
        public string NodeCaption;
        /// <summary>
        /// 节点的描述性注释
        /// </summary>
        public string NodeDescription;

        /// <summary>
        /// 构造函数
        /// </summary>
        public SchemaNodeInfo()
        {
            // All seven string fields start empty; the int fields start at 0 and Nullable at
            // false, their language defaults.
            this.NodeName = string.Empty;
            this.Path = string.Empty;
            this.ChPath = string.Empty;
            this.DataType = string.Empty;
            this.SchemaDataType = string.Empty;
            this.NodeCaption = string.Empty;
            this.NodeDescription = string.Empty;
        }
    }
    /// <summary>
    /// 元数据记录的基本信息，包括编号、模式编号、创建日期、创建用户、注释信息等
    /// </summary>
    public class MetaInfo
    {
        /// <summary>
        /// 记录的主键
        /// </summary>
        public int ID;
        /// <summary>
        /// 记录所属的数据集的标识
        /// </summary>
        public int MetaDSID;
        /// <summary>
        /// 创建元数据的用户
        /// </summary>
        public string Owner;
        /// <summary>
        /// 记录的描述：包括记录的注释信息等
        /// </summary>
        public string Des;
        /// <summary>
        /// 记录的创建时间
        /// </summary>
        public DateTime CreateTime;
        /// <summary>
        /// 记录的修改时间
        /// </summary>
        public DateTime ModifyTime;
        /// <summary>
        /// 初始化函数
        /// </summary>
        public MetaInfo()
        {
            // Owner and Des start empty; the identifiers stay 0 and the timestamps
            // DateTime.MinValue until a caller sets them.
            this.Owner = string.Empty;
            this.Des = string.Empty;
        }
    }
    /// <summary>
    /// 节点路径
    /// </summary>
    public class N2EInfo
    {
        /// <summary>
        /// 节点路径
        /// </summary>
        public string Node;
        /// <summary>
        /// 元素路径
        /// </summary>
        public string Element;

        /// <summary>
        /// 构造函数
        /// </summary>
        public N2EInfo()
        {
            // Both paths start as empty strings rather than null.
            this.Node = string.Empty;
            this.Element = string.Empty;
        }
    }

    /// <summary>
    /// 类名称: MetaCatalog
    /// 类说明：元数据信息类
    /// </summary>
    public unsafe partial class MetaCatalog : IBasCls, IDisposable
    {
        #region 从IBasCls继承的属性和方法
        /// <summary>
        /// 获取句柄指针
        /// </summary>
        public virtual unsafe IntPtr Handle
        {
            get
            {
                // Returns the address held by the catalog wrapper; this is the pointer the
                // MetaDataSet constructor taking a MetaCatalog reads.
                return (IntPtr)(CMetaDataBase*)m_native;
            }
        }
        /// <summary>
        /// 空间数据基类获取所属的数据库
        /// </summary>
        public virtual DataBase GDataBase
        {
            get
            {
                DataBase dataBase = null;
                // Without a database the getter returns null instead of an empty DataBase.
                if ((CGDataBase*)m_gdb == null)
                {
                    return null;
                }
                // Each read builds a new DataBase object and fills its native record with
                // X_GDataBase_Copy from m_gdb, so two reads return two distinct objects.
                dataBase = new DataBase();

                CGDataBase* pTmp = (CGDataBase*)dataBase.Handle.ToPointer();

                Module1.X_GDataBase_Copy(pTmp, (CGDataBase*)m_gdb);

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
                return XClsType.MTCAT;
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
                // The name comes from a fresh ClsInfo query on each read, so it reflects the
                // native catalog at the time of the call; with no catalog it is an empty string.
                return (info == null) ? string.Empty : info.Name;
            }
            set
            {
                // A null value or a missing catalog makes the setter do nothing.
                if (((CMetaDataBase*)m_native != null) && (value != null))
                {
                    sbyte* pStr = Module1.ManagedString2UnmanagedStringA(value);
                    // The rename runs on the database, not on the catalog object, keyed by the
                    // MTCAT type code and by ClsID, which itself queries ClsInfo again.
                    Module1.X_MetaLib_SetName((CGDataBase*)m_gdb, ClsID, (int)XClsType.MTCAT, pStr);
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
            if ((CMetaDataBase*)m_native == null)
            {
                return false;
            }
            //【2】:获取连接状态
            int nOpenState = 0;
            // Only a native state of exactly 1 counts as open; 0 or any other value gives false.
            nOpenState = Module1.X_MetaLib_GetState((CMetaDataBase*)m_native);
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
            if ((CMetaDataBase*)m_native != null && HasOpen() == true)
            {
                int nOpenState = 0;
                // When the catalog was opened by URL no native close is issued, nOpenState stays 0
                // and the method returns false.
                if (m_bIsURLOpened == false)
                {
                    nOpenState = Module1.X_MetaLib_Close((CMetaDataBase*)m_native);
                }
                // Only a native close result of exactly 1 counts as success.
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
        public virtual IXClsInfo ClsInfo
        {
            get
            {
                MetaDBInfo pMetaDBInfo = null;
                if ((CMetaDataBase*)m_native != null)
                {
                    // A new MetaDBInfo is built on every read and its native X_CLS_METALIB record
                    // is filled in place by X_MetaLib_GetDB; ClsName and ClsID both go through
                    // this getter.
                    pMetaDBInfo = new MetaDBInfo();

                    X_CLS_METALIB* pMetaDBInfoStru = (X_CLS_METALIB*)pMetaDBInfo.Handle.ToPointer();

                    Module1.X_MetaLib_GetDB((CMetaDataBase*)m_native, pMetaDBInfoStru);

                    return pMetaDBInfo;

                }
                return null;
            }
        }
        #endregion
        #region 构造函数和析构函数
        /// <summary>
        /// Database the catalog belongs to, passed to Create, Open, Remove and the rename; both
        /// constructors clear its free flag.
        /// </summary>
        private readonly DataBaseHandle m_gdb;
        /// <summary>
        /// When true, Close skips the native close call.
        /// </summary>
        private bool m_bIsURLOpened;
        /// <summary>
        /// Native catalog; owned when created by the public constructor, borrowed with its free
        /// flag cleared when wrapped by the internal one.
        /// </summary>
        private readonly MetaDataBasePtr m_native;
        #endregion

        #region 继承自元库类和元数据基类的方法
        /// <summary>
        /// 创建，数据库路径
        /// </summary>
        /// <param name="url">数据库路径</param>
        public virtual unsafe int Create(string url)
        {
            // Returns 0, the failure value, when there is no catalog; a failed url conversion
            // below also leaves 0.
            if ((CMetaDataBase*)m_native == null)
            {
                return 0;
            }

            // 将字符串转换为指针
            sbyte* pUrl = Module1.ManagedString2UnmanagedStringA(url);
            int nCreateState = 0;
            if (pUrl != null)
            {
                // Creates the catalog in the database at the given url and returns the native
                // result unchanged.
                nCreateState = Module1.X_MetaLib_Create((CMetaDataBase*)m_native, (CGDataBase*)m_gdb, pUrl);
            }
            // 释放指针
            if (pUrl != null)
            {
                Module1.X_Free((void*)pUrl);
            }
            return nCreateState;
        }
        /// <summary>
        /// 打开指定名称的元数据库
        /// </summary>
        /// <param name="name">打开的元数据库的名称</param>
        /// <returns></returns>
        public virtual unsafe bool Open(string name)
        {
            // 【1】:判断数据库对象是否为NULL
            if ((CGDataBase*)m_gdb == null)
            {
                // The name lookup needs the database, so a missing one fails before any
                // conversion.
                return false;
            }
            // 【2】:将字符串转换为指针
            sbyte* pName = Module1.ManagedString2UnmanagedStringA(name);
            // 获取元数据库的类型号
            int nID = 0;
            if (pName != null)
            {
                // The name is resolved to a catalog identifier using the MTCAT type code; whatever
                // identifier the lookup returns is passed on to Open(int), which decides success.
                nID = Module1.X_GDataBase_GetClsIDByName((CGDataBase*)m_gdb, (int)XClsType.MTCAT, pName);
                // 释放指针
                if (pName != null)
                {
                    // The buffer is freed before delegating, since Open(int) works only with the
                    // identifier.
                    Module1.X_Free((void*)pName);
                }
                return this.Open(nID);
            }
            else
            {
                return false;
            }

        }
        /// <summary>
        /// 打开数据库中指定编号的空间数据引擎元库对象
        /// </summary>
        /// <param name="id">打开的元数据库的编号的编号</param>
        /// <returns></returns>
        public unsafe bool Open(int id)
        {
            if ((CMetaDataBase*)m_native == null)
            {
                return false;
            }
            // Any positive native result counts as opened; 0 and negative values give false.
            int nLogState = Module1.X_MetaLib_Open((CMetaDataBase*)m_native, (CGDataBase*)m_gdb, id);
            if (nLogState > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 删除指定名称的元数据库
        /// </summary>
        /// <param name="name">指定名称的元数据库</param>
        /// <returns></returns>
        public unsafe bool Remove(string name)
        {
            // 【1】:判断数据库对象是否为NULL
            if ((CGDataBase*)m_gdb == null)
            {
                return false;
            }
            // 【2】:将字符串转换为指针
            sbyte* pName = Module1.ManagedString2UnmanagedStringA(name);
            // 获取元数据库的类型号
            int nID = 0;
            if (pName != null)
            {
                // Same lookup as Open(string): the name becomes an identifier of type MTCAT, then
                // Remove(int) does the deletion.
                nID = Module1.X_GDataBase_GetClsIDByName((CGDataBase*)m_gdb, (int)XClsType.MTCAT, pName);
            }
            else
            {
                // A failed conversion returns false before any native call, with nothing to free.
                return false;
            }
            // 释放指针
            if (pName != null)
            {
                Module1.X_Free((void*)pName);
            }
            return this.Remove(nID);
        }
        /// <summary>
        /// 删除指定编号的元数据库
        /// </summary>
        /// <param name="id">指定编号的元数据库</param>
        /// <returns></returns>
        public unsafe bool Remove(int id)
        {
            // 【1】:判断数据库对象是否为NULL
            if ((CMetaDataBase*)m_native == null)
            {
                return false;
            }
            // 【2】:调用X_MetaLib_Remove删除元数据库
            int nLogState = Module1.X_MetaLib_Remove((CMetaDataBase*)m_native, (CGDataBase*)m_gdb, id);
            if (nLogState > 0)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 元库类的方法
        /// <summary>
        /// 判断是否存在指定的模式名称
        /// </summary>
        /// <param name="name">模式名称</param>
        /// <returns>True存在 False不存在</returns>
        public unsafe bool SchemaIsExist(string name)
        {
            // 判断数据库对象是否为NULL
            if ((CMetaDataBase*)m_native == null)
            {
                return false;
            }
            // 将字符串转换为指针
            sbyte* pName = null;
            int nResult = 0;
            pName = Module1.ManagedString2UnmanagedStringA(name);
            if (pName != null)
            {
                // nResult stays 0 when the name could not be converted, which reads as not
                // existing.
                nResult = Module1.X_MetaLib_SchemeIsExist((CMetaDataBase*)m_native, pName);
            }
            // 释放指针
            if (pName != null)
            {
                Module1.X_Free((void*)pName);
            }
            // Only exactly 1 means the schema exists; any other native value, including other
            // positive values, gives false.
            if (1 == nResult)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 添加指定的模式,模式是由模式文件而定
        /// </summary>
        /// <param name="name">模式的名称</param>
        /// <param name="fileName">模式文件</param>
        /// <param name="desc">模式的描述</param>
        /// <returns>返回模式的标识编号</returns>
        public unsafe int AppendSchema(string name, string fileName, string desc)
        {
            // 判断数据库对象是否为NULL
            if ((CMetaDataBase*)m_native == null)
            {
                return 0;
            }
            int nId = 0;
            // 将字符串转换为指针
            sbyte* pName = null, pFileName = null, pDesc = null;
            // 将字符串转换为指针
            pName = Module1.ManagedString2UnmanagedStringA(name);
            pFileName = Module1.ManagedString2UnmanagedStringA(fileName);
            pDesc = Module1.ManagedString2UnmanagedStringA(desc);
            // All three strings must convert; if any fails, no native call is made and 0 is
            // returned, but the buffers that did convert are still freed below.
            if (pName != null && pFileName != null && pDesc != null)
            {
                // Returns the new schema's identifier as produced by the native call.
                nId = Module1.X_MetaLib_AppendSchema((CMetaDataBase*)m_native, pName, pFileName, pDesc);
            }
            // 释放指针
            if (pName != null)
            {
                Module1.X_Free((void*)pName);
            }
            if (pFileName != null)
            {
                Module1.X_Free((void*)pFileName);
            }
            if (pDesc != null)
            {
                Module1.X_Free((void*)pDesc);
            }
            return nId;
        }
        /// <summary>
        /// 删除指定的模式
        /// </summary>
        /// <param name="id">模式的编号</param>
        /// <returns>True成功 False失败</returns>
        public unsafe bool DeleteSchema(int id)
        {
            // 判断数据库对象是否为NULL
            if ((CMetaDataBase*)m_native == null)
            {
                return false;
            }
            int nResult = Module1.X_MetaLib_DeleteSchema((CMetaDataBase*)m_native, id);
            // Positive means deleted; the schema and data set updates below use the same rule.
            if (nResult > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 更新指定的模式的名称
        /// </summary>
        /// <param name="id">编号</param>
        /// <param name="name">名称</param>
        /// <returns>True成功 False失败</returns>
        public unsafe bool UpdateSchemaName(int id, string name)
        {
            // 【1】:判断数据库对象是否为NULL
            if ((CMetaDataBase*)m_native == null)
            {
                return false;
            }
            int nResult = 0;
            sbyte* pName = Module1.ManagedString2UnmanagedStringA(name);
            if (pName == null)
            {
                // A failed conversion returns before the native call, so there is no buffer to
                // free.
                return false;
            }
            nResult = Module1.X_MetaLib_UpdateSchemaName((CMetaDataBase*)m_native, id, pName);
            if (pName != null)
            {
                Module1.X_Free((void*)pName);
            }
            if (nResult > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 更新指定的模式的描述信息
        /// </summary>
        /// <param name="id">编号</param>
        /// <param name="desc">描述信息</param>
        /// <returns>True成功 False失败</returns>
        public unsafe bool UpdateSchemaDesc(int id, string desc)
        {
            // 【1】:判断数据库对象是否为NULL
            if ((CMetaDataBase*)m_native == null)
            {
                return false;
            }
            int nResult = 0;
            sbyte* pDesc = Module1.ManagedString2UnmanagedStringA(desc);
            if (pDesc == null)
            {
                return false;
            }
            // The description goes through X_MetaLib_UpdateSchemaInfo, the info-update call for
            // schemas.
            nResult = Module1.X_MetaLib_UpdateSchemaInfo((CMetaDataBase*)m_native, id, pDesc);
            if (pDesc != null)
            {
                Module1.X_Free((void*)pDesc);
            }
            if (nResult > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 判断是否存在指定名称的元数据集
        /// </summary>
        /// <param name="name">数据集 名称</param>
        /// <returns>True存在 False不存在</returns>
        public unsafe bool MetaDSIsExist(string name)
        {

            if ((CMetaDataBase*)m_native == null)
            {
                return false;
            }
            sbyte* pName = Module1.ManagedString2UnmanagedStringA(name);
            if (pName == null)
            {
                return false;
            }
            // Unlike SchemaIsExist, any non-zero native result counts as existing here.
            bool bResult = Module1.X_MetaLib_MDSIsExist((CMetaDataBase*)m_native, pName) != 0;
            // 释放指针
            if (pName != null)
            {
                Module1.X_Free((void*)pName);
            }
            if (bResult == true)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 更新指定的元数据集的名称
        /// </summary>
        /// <param name="id">编号</param>
        /// <param name="name">名称</param>
        /// <returns>True成功 False失败</returns>
        public unsafe bool UpdateMetaDSName(int id, string name)
        {
            // 【1】:判断数据库对象是否为NULL
            if ((CMetaDataBase*)m_native == null)
            {
                return false;
            }
            int nResult = 0;
            sbyte* pName = Module1.ManagedString2UnmanagedStringA(name);
            if (pName == null)
            {
                return false;
            }
            // Renames the data set with identifier id; a positive result means success.
            nResult = Module1.X_MetaLib_UpdateMetaDSName((CMetaDataBase*)m_native, id, pName);
            if (pName != null)
            {
                // 释放指针
                Module1.X_Free((void*)pName);
            }
            if (nResult > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 更新指定的元数据集的描述信息
        /// </summary>
        /// <param name="id">编号</param>
        /// <param name="desc">描述信息</param>
        /// <returns>True成功 False失败</returns>
        public unsafe bool UpdateMetaDSDesc(int id, string desc)
        {
            // 【1】:判断数据库对象是否为NULL
            if ((CMetaDataBase*)m_native == null)
            {
                return false;
            }
            int nResult = 0;
            sbyte* pDesc = Module1.ManagedString2UnmanagedStringA(desc);
            if (pDesc == null)
            {
                return false;
            }
            // Writes the description through X_MetaLib_UpdateMetaDSInfo, the info-update call for
            // data sets.
            nResult = Module1.X_MetaLib_UpdateMetaDSInfo((CMetaDataBase*)m_native, id, pDesc);
            if (pDesc != null)
            {
                // 释放指针
                Module1.X_Free((void*)pDesc);
            }
            if (nResult > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 获取数据集信息，当前返回null
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns></returns>
        public MetaDataSet GetMetaDS(int id)
        {
            MetaDataSet ptr = null;
            return ptr;
        }
        #endregion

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
            // Only the explicit Dispose path releases anything; with disposing false no wrapper is
            // touched.
            if (disposing)
            {
                try
                {
                    PrimaryFree();
                }
                finally
                {
                    // Nested finally blocks make sure m_gdb is disposed even when disposing
                    // m_native throws; the catalog wrapper goes first, the database wrapper
                    // second.
                    try
                    {
                        m_native.Dispose();
                    }
                    finally
                    {
                        m_gdb.Dispose();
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
                // 0 stands for no catalog, since ClsInfo is null without a native object.
                return (info == null) ? 0 : info.ID;
            }
        }

        /// <summary>
        /// 构造一个属于指定数据库的元数据库对象；原生对象在此创建并随本对象释放，数据库不随之释放
        /// </summary>
        /// <param name="gdb">所属的数据库</param>
        public unsafe MetaCatalog(DataBase gdb)
        {
            // The catalog is allocated with gdb_New and owned; the database pointer comes from
            // gdb.Handle, or is null when gdb is null, in which case GDataBase returns null and
            // Open(string) and Remove(string) return false.
            m_native = new MetaDataBasePtr(Module1.gdb_New<CMetaDataBase>());
            m_gdb = new DataBaseHandle((gdb == null) ? null : (CGDataBase*)gdb.Handle.ToPointer());
            m_gdb.SetFreeFlag(false);
        }

        /// <summary>
        /// Wraps a native catalog owned elsewhere (the catalog of a data set); neither it nor its
        /// database is freed with this object.
        /// </summary>
        internal unsafe MetaCatalog(CMetaDataBase* pMetaDataBase)
        {
            // Used by MetaDataSet.MetaDB to wrap the catalog a data set reports.
            m_native = new MetaDataBasePtr(pMetaDataBase);
            m_native.SetFreeFlag(false);
            // The database is taken from the catalog itself; the null guard keeps
            // X_MetaLib_GetGDataBase from being called with a null pointer.
            m_gdb = new DataBaseHandle((pMetaDataBase == null) ? null : Module1.X_MetaLib_GetGDataBase(pMetaDataBase));
            m_gdb.SetFreeFlag(false);
        }
    }
}
