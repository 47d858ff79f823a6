/*
 * Manages one relation class of a geodatabase through a native CRelationCls, held in a
 * RelationClsHandle, together with the database pointer m_gdb that the class belongs to. The
 * constructor creates an empty native class. That class is then loaded by name or id from m_gdb,
 * or by URL through an object pool. Opening by URL switches the holder to borrowing and sets
 * m_bIsByURL, so Close returns the class to the pool instead of closing it directly. Name, id and
 * dataset come from a ClsInfo record fetched fresh on every read. Attribute operations go through
 * the same native object viewed as an attribute space, while most spatial, sub-type and index
 * members return fixed defaults.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using RalteTec.GeoDataBase.GeoRaster;
using RalteTec.GeoObjects.Att;
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoObjects.Info;

namespace RalteTec.GeoDataBase
{
    /// <summary>
    /// 地理关系数据类接口类
    /// </summary>
    public partial class RelationCls: IVectorCls, IDisposable
    {   
        /// <summary>
        /// Null when the constructor got no database, which makes both the name and id Open
        /// overloads fail; Open(url) replaces it with the pooled class's database.
        /// </summary>
        unsafe CGDataBase* m_gdb = null;
        /// <summary>
        /// True from a successful Open(url) until the next Close, and it chooses how Close releases
        /// the class.
        /// </summary>
        bool m_bIsByURL = false;
        /// <summary>
        /// Owns the native class created by the constructor, unless Open(url) switched it to a
        /// pooled one.
        /// </summary>
        private readonly RelationClsHandle m_native;

        #region IBaseCls接口

        public virtual unsafe IntPtr Handle { get { return (IntPtr)(CRelationCls*)m_native; } }
        public virtual XClsType ClsType { get { return XClsType.RCls; } }
        public virtual unsafe string ClsName
        {
            get
            {
                // The base info is fetched anew on each read; if it cannot be read, the name is
                // the empty string.
                IXClsInfo info = ClsInfo;
                return (info == null) ? string.Empty : info.Name;
            }
            set
            {
                if ((CRelationCls*)m_native == null)
                {
                    return;
                }
                // The converted name is freed right after fSetName, a failed conversion skips the
                // call, and the result of fSetName is not reported.
                sbyte* cname = null;
                cname = Module1.ManagedString2UnmanagedStringA(value);
                if (cname != null)
                {
                    var re = RelationClsHandle.op_MemberSelection(m_native)->fSetName(cname);
                    Module1.Free((void*)cname);
                }
            }
        }

        public virtual unsafe int DsID
        {
            get
            {
                int n = 0;
                // DsID is 0 whenever the base info cannot be read; otherwise it comes from a newly
                // fetched record.
                if (ClsInfo == null)
                    n = 0;
                else
                    n = ClsInfo.DsID;
                return n;
            }
            set
            {
                if ((CRelationCls*)m_native == null)
                {
                    return;
                }
                RelationClsHandle.op_MemberSelection(m_native)->fSetDSID(value);
            }
        }

        /// <summary>
        /// These IBaseCls members keep fixed values for a relation class: setters discard their
        /// input and getters return empty, zero or null.
        /// </summary>
        public virtual string AliasName
        {
            get
            {
                string n = String.Empty;
                return n;
            }
            set
            {
            }
        }

        public virtual string ModelName
        {
            get
            {
                string n = String.Empty;
                return n;
            }
            set
            {
            }
        }

        public virtual int SrID
        {
            get { return 0; }
            set
            {
            }
        }

        public virtual Rect Range
        {
            get
            {
                Rect n = null;
                return n;
            }
        }

        public virtual double ScaleX
        {
            get
            {
                double n = 0;
                return n;
            }
            set
            {
            }
        }

        public virtual double ScaleY
        {
            get
            {
                double n = 0;
                return n;
            }
            set
            {
            }
        }

        public virtual List<AttIndexInfo> AttIndexList
        {
            get
            {
                List<AttIndexInfo> n = null;
                return n;
            }
        }

        public virtual List<int> Relations
        {
            get
            {
                List<int> n = null;
                return n;
            }
        }
        #endregion

        #region 属性字表

        /// <summary>
        /// 是否有效性表
        /// </summary>
        public virtual bool HasSubType
        {
            // The sub-type members here return fixed values (no sub-types, index -1 and null
            // collections), and their setters ignore input.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool n = false;
                return n;
            }
        }

        public virtual string SubTypeFieldName
        {
            get
            {
                string n = null;
                return n;
            }
            set
            {
            }
        }

        public virtual int SubTypeFieldIndex
        {
            get
            {
                int n = (-1);
                return n;
            }
        }

        public virtual SubTypes SubTypes
        {
            get
            {
                SubTypes n = null;
                return n;
            }
        }

        /// <summary>
        /// 默认有效性域
        /// </summary>
        public virtual int DefaultSubTypeCode
        {
            get
            {
                int n = (-1);
                return n;
            }
            set
            {
            }
        }
        #endregion

        #region FC分布式地理数据库实现对象创建删除打开接口函数

        /// <summary>
        /// 打开分布式地理数据库中关系类
        /// </summary>
        /// <param name="name">关系类名称</param>
        /// <param name="verID">版本号</param>
        /// <returns>布尔</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Open(string name, int verID)
        {
            // Fails early without a database, because the name has to be looked up in it before
            // loading.
            if ((name == null) || ((CRelationCls*)m_native == null) || m_gdb == null)
            {
                return false;
            }
            // Version ids below 1 are raised to 1, so both 0 and -3 open version 1.
            if (verID < 1)
            {
                verID = 1;
            }
            sbyte* sname = null;
            int rid = 0;
            int nret = 0;

            sname = Module1.ManagedString2UnmanagedStringA(name);
            // Looks the name up among this database's relation classes; the temporary native name
            // is freed before the result is checked.
            rid = Module1.GetDGClsID(m_gdb, (short)this.ClsType, sname);
            if (sname != null)
            {
                Module1.Free((void*)sname);
                sname = null;
            }
            // An id below 1 means the lookup found nothing, so fLoad is not attempted.
            if (rid < 1)
            {
                return false;
            }

            nret = RelationClsHandle.op_MemberSelection(m_native)->fLoad(m_gdb, rid, verID);
            // fLoad reports success with a positive value; zero or negative gives false.
            return nret > 0;
        }

        /// <summary>
        ///  打开分布式地理数据库中关系类
        /// </summary>
        /// <param name="id">关系类编号</param>
        /// <param name="verID">版本号</param>
        /// <returns>布尔</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Open(int id, int verID)
        {
            // Ids must be positive; no lookup is needed because the id goes straight to fLoad.
            if ((id <= 0) || ((CRelationCls*)m_native == null) || m_gdb == null)
            {
                return false;
            }
            if (verID < 1)
            {
                verID = 1;
            }
            int nret = 0;
            nret = RelationClsHandle.op_MemberSelection(m_native)->fLoad(m_gdb, id, verID);
            return nret > 0;
        }

        /// <summary>
        /// 是否以打开模式
        /// </summary>
        /// <returns>布尔</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool HasOpen()
        {
            if ((CRelationCls*)m_native == null)
            {
                return false;
            }
            // Any non-zero result from fIsOpen counts as open.
            return RelationClsHandle.op_MemberSelection(m_native)->fIsOpen() != 0;
        }

        /// <summary>
        /// 关闭关系类
        /// </summary>
        /// <returns>布尔</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Close()
        {
            if ((CRelationCls*)m_native == null)
            {
                return false;
            }

            int nret = 0;
            // A class opened by URL goes back to the object pool and the flag is cleared, so a
            // later Close uses fClose instead.
            if (m_bIsByURL)
            {
                 nret = Module1.ObjectPool_Close((void*)(CRelationCls*)m_native, true);
                 m_bIsByURL = false;
            }
            else 
            {
                 nret = RelationClsHandle.op_MemberSelection(m_native)->fClose();
            }
            return nret > 0;
        }

        /// <summary>
        /// 删除关系类
        /// </summary>
        /// <param name="gdb">数据库</param>
        /// <param name="xclsVal">关系类编号,关系类名，关系类URL（未实现）</param>
        /// <returns>布尔值</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool Remove(DataBase gdb, object xclsVal)
        {
            if ((gdb == null) || (xclsVal == null))
            {
                return false;
            }

            sbyte* sname = null;
            int rid = 0;
            int nret = 0;
            System.Type thetype = null;
            thetype = xclsVal.GetType();

            // Only string and int values are handled; any other type leaves nret at 0 and the
            // method returns false.
            if (thetype.Equals(typeof(string)))
            {
                string sVal = null;
                sVal = System.Convert.ToString(xclsVal);

                sname = Module1.ManagedString2UnmanagedStringA(sVal);
                // The name is resolved among relation classes, and the id found is passed straight
                // to DelDataClass.
                rid = Module1.GetDGClsID((CGDataBase*)gdb.Handle.ToPointer(), (short)XClsType.RCls, sname);
                nret = Module1.DelDataClass((CGDataBase*)gdb.Handle.ToPointer(), rid);

                if (sname != null)
                {
                    Module1.Free((void*)sname);
                    sname = null;
                }
            }
            else if (thetype.Equals(typeof(int)))
            {
                int nVal;
                nVal = System.Convert.ToInt32(xclsVal);
                nret = Module1.DelDataClass((CGDataBase*)gdb.Handle.ToPointer(), nVal);
            }

            // A positive native result means the class was deleted.
            return nret > 0;
        }

        /// <summary>
        /// 注册关系类
        /// </summary>
        /// <param name="gdb">数据库</param>
        /// <param name="xclsVal">关系类编号,关系类名，关系类URL（未实现）</param>
        /// <returns>注册结果</returns>
        public static unsafe int Register(DataBase gdb, object xclsVal)
        {
            if ((gdb == null) || (xclsVal == null))
            {
                return 0;
            }
            sbyte* sname = null;
            int rid = 0;
            int nret = 0;
            System.Type thetype = null;
            thetype = xclsVal.GetType();
            // As in Remove, a name is first resolved to a relation class id; arguments of any
            // other type return 0.
            if (thetype.Equals(typeof(string)))
            {
                string sVal = null;
                sVal = System.Convert.ToString(xclsVal);

                sname = Module1.ManagedString2UnmanagedStringA(sVal);
                rid = Module1.GetDGClsID((CGDataBase*)gdb.Handle.ToPointer(), (short)XClsType.RCls, sname);
                nret = Module1.RegsiterDataClass((CGDataBase*)gdb.Handle.ToPointer(), rid);

                if (sname != null)
                {
                    Module1.Free((void*)sname);
                }
            }
            else if (thetype.Equals(typeof(int)))
            {
                int nVal;
                nVal = System.Convert.ToInt32(xclsVal);
                nret = Module1.RegsiterDataClass((CGDataBase*)gdb.Handle.ToPointer(), nVal);
            }
            // The native result is returned as is rather than turned into a bool, so callers see
            // its full value.
            return nret;
        }

        /// <summary>
        /// UnRegister注册关系类
        /// </summary>
        /// <param name="gdb">数据库</param>
        /// <param name="xclsVal">关系类ID,关系类名</param>
        /// <param name="verID">版本ID</param>
        /// <returns>布尔值</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool UnRegister(DataBase gdb, object xclsVal, int verID)
        {
            if ((gdb == null) || (xclsVal == null))
            {
                return false;
            }

            sbyte* sname = null;
            int rid = 0;
            int nret = 0;
            System.Type thetype = null;
            thetype = xclsVal.GetType();


            // verID is passed through unchanged here, unlike Open, which raises values below 1 to
            // 1.
            if (thetype.Equals(typeof(string)))
            {
                string sVal = null;
                sVal = System.Convert.ToString(xclsVal);

                sname = Module1.ManagedString2UnmanagedStringA(sVal);
                rid = Module1.GetDGClsID((CGDataBase*)gdb.Handle.ToPointer(), (short)XClsType.RCls, sname);
                nret = Module1.UnRegisterDataClass((CGDataBase*)gdb.Handle.ToPointer(), rid, verID);

                if (sname != null)
                {
                    Module1.Free((void*)sname);
                }
            }
            else if (thetype.Equals(typeof(int)))
            {
                int nVal;
                nVal = System.Convert.ToInt32(xclsVal);
                nret = Module1.UnRegisterDataClass((CGDataBase*)gdb.Handle.ToPointer(), nVal, verID);
            }
            return nret > 0;

        }

        #endregion
        #region 操作对象的接口函数
        /// <summary>
        /// 清空所有的空间数据与属性数据
        /// </summary>
        /// <returns>bool</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Clear()
        {
            // Clear, Append, Update and Get make no native call for a relation class and report
            // failure: false, -1, or null outputs.
            bool n = false;
            return n;
        }

        #region 增加，修改，查询空间数据相关接口

        /// <summary>
        /// 增加一个对象
        /// </summary>
        /// <param name="geom">几何空间对象</param>
        /// <param name="rcd">属性记录</param>
        /// <param name="info">图元属性信息</param>
        /// <returns>插入对象的OID，若小于1表明插入失败.</returns>
        public virtual long Append(IGeometry geom, Record rcd, GeomInfo info)
        {
            long n = (-1);
            return n;
        }

        /// <summary>
        /// 更新一个对象
        /// </summary>
        /// <param name="oid">对象的OID</param>
        /// <param name="geom">几何空间对象</param>
        /// <param name="rcd">属性记录</param>
        /// <param name="info">图元属性信息</param>
        /// <returns>bool</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Update(long oid, IGeometry geom, Record rcd, GeomInfo info)
        {
            bool n = false;
            return n;
        }

        /// <summary>
        /// 获取一个地理对象
        /// </summary>
        /// <param name="oid">对象的OID</param>
        /// <param name="geom">几何空间对象</param>
        /// <param name="rcd">属性记录</param>
        /// <param name="info">图元属性信息</param>
        /// <returns>bool</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Get(long oid, out IGeometry geom, out Record rcd, out GeomInfo info)
        {
            bool n = false;
            geom = null;
            rcd = null;
            info = null;
            return n;
        }



        /// <summary>
        /// 批量增加属性字段，在进行属性字段添加的时候，不能有编辑，拥有属性表写锁。（不算在关系类接口中，新增属性，取消拥有属性表写锁，用后请补充锁）
        /// </summary>
        /// <param name="origFldName">关系主表字段名</param>
        /// <param name="destFldName">关系从表字段名</param>
        /// <param name="origSubType">定义属性域代码，origFieldName为空时,表征为从表的属性域代码,从表内容字段名为DestFieldName</param>
        /// <param name="destSubType">定义属性域代码，destFieldName为空时,表征为主表的属性域代码,主表内容字段名为OrigFieldName</param>
        /// <returns>int 返回为0表示成功，否则返回的是字段编码ID</returns>
        public unsafe int BatAppend(string origFldName, string destFldName, int origSubType, int destSubType)
        {
            // Without a native class the method returns 0 before either name is converted.
            if ((CRelationCls*)m_native == null)
            {
                return 0;
            }
            sbyte* srcfield = null;
            sbyte* dstfield = null;
            int nret = 0;

            srcfield = Module1.ManagedString2UnmanagedStringA(origFldName);
            dstfield = Module1.ManagedString2UnmanagedStringA(destFldName);
            // Both names must convert; if either fails, nothing is added and the result stays 0,
            // but whichever string did convert is still freed below.
            if ((srcfield != null) && (dstfield != null))
            {
                // destSubType is narrowed to short for this call, while origSubType is passed as
                // an int.
                nret = RelationClsHandle.op_MemberSelection(m_native)->fRelAddFields(origSubType, srcfield, (short)destSubType, dstfield);
            }

            if (srcfield != null)
            {
                Module1.Free((void*)srcfield);
            }
            if (dstfield != null)
            {
                Module1.Free((void*)dstfield);
            }
            return nret;

        }
        #endregion

        /// <summary>
        /// SyncMetadata同步关系类元数据主要工定义配置关系，当是使用PAppendFields是，一定要进行SyncMetadata同步
        /// </summary>
        /// <returns>bool</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SyncMetadata()
        {
            if ((CRelationCls*)m_native == null)
            {
                return false;
            }
            int nret = 0;
            // A positive native result means the metadata was synchronised.
            nret = RelationClsHandle.op_MemberSelection(m_native)->fSynBaseInfo();
            return nret > 0;

        }

        /// <summary>
        /// 计算该范围对象空间范围
        /// </summary>
        /// <returns>bool</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CalRange()
        {
            // CalRange, both CreateAttIndex overloads and DropAttIndex return failure without
            // calling native code, and error comes back null.
            bool n = false;
            return n;
        }

        #region 有关属性索引的功能接口

        /// <summary>
        /// 创建一个属性字段的属性索引
        /// </summary>
        /// <param name="indexName">属性索引名，在对象内部唯一</param>
        /// <param name="indexFieldList">建立索引的属性列名，字段，最大10个</param>
        /// <param name="indexType">属性索引类型,支持普通属性索引和文本索引</param>
        /// <param name="isClustered">是否采用聚簇索引，MapGIS服务器端支持该特性</param>
        /// <param name="isPad">是否保留空间，该参数目前不支持</param>
        /// <param name="fillFactor">用于设置一个表的数据页的填充度,该参数目前不支持</param>
        /// <param name="error">错误信息描述</param>
        /// <returns>是否创建成功</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CreateAttIndex(string indexName, List<string> indexFieldList, AttIndexType indexType, [MarshalAs(UnmanagedType.U1)] bool isClustered, [MarshalAs(UnmanagedType.U1)] bool isPad, int fillFactor, out string error)
        {
            bool n = false;
            error = null;
            return n;
        }

        /// <summary>
        /// 创建一个唯一属性索引or非属性索引
        /// </summary>
        /// <param name="fldNames">多属性索引字段</param>
        /// <param name="isUnique">是否是唯一索引</param>
        /// <param name="isClustered">创建聚集索引false,还是非聚集索引true</param>
        /// <returns>是否创建成功</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CreateAttIndex(List<string> fldNames, [MarshalAs(UnmanagedType.U1)] bool isUnique, [MarshalAs(UnmanagedType.U1)] bool isClustered)
        {
            bool n = false;
            return n;
        }

        /// <summary>
        /// 去除一个属性字段的属性索引
        /// </summary>
        /// <param name="indexName">属性索引名</param>
        /// <param name="error">错误信息描述</param>
        /// <returns>是否去除成功</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool DropAttIndex(string indexName, out string error)
        {
            bool n = false;
            error = null;
            return n;
        }

        #endregion

        #endregion
        #region 有关操作要素对象的接口

        /// <summary>
        /// 获取一个对象的几何空间信息
        /// </summary>
        /// <param name="oid">对象的ID标识</param>
        /// <returns>几何空间信息</returns>
        public virtual IGeometry GetGeometry(long oid)
        {
            // The feature accessors in this region return null or false without any native call.
            IGeometry n = null;
            return n;
        }

        /// <summary>
        /// 更新要素的图元属性信息
        /// </summary>
        /// <param name="oid">对象的OID</param>
        /// <param name="inf">图元属性信息</param>
        /// <returns>更新图元属性信息是否成功</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool UpdateInfo(long oid, GeomInfo inf)
        {
            bool n = false;
            return n;
        }

        /// <summary>
        /// 获取要素的图元属性信息
        /// </summary>
        /// <param name="oid">对象的OID</param>
        /// <returns>图元属性信息</returns>
        public virtual GeomInfo GetInfo(long oid)
        {
            GeomInfo n = null;
            return n;
        }

        /// <summary>
        /// 获取一个对象的外界矩形框
        /// </summary>
        /// <param name="oid">对象的ID标识</param>
        /// <returns>几何空间信息</returns>
        public virtual Rect GetRect(long oid)
        {
            Rect n = null;
            return n;
        }

        #endregion
        #region 属性子表的维护

        /// <summary>
        /// 根据属性域code获取属性域的名称
        /// </summary>
        /// <param name="code">属性域code</param>
        /// <returns>属性域名称</returns>
        public virtual string GetSubTypeName(int code)
        {
            // Sub-type maintenance returns fixed results here: null, false or -1.
            string n = null;
            return n;
        }

        /// <summary>
        /// 增加一个属性域
        /// </summary>
        /// <param name="item">属性域</param>
        /// <returns>是否成功</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool AppendSubType(SubType item)
        {
            bool n = false;
            return n;
        }

        /// <summary>
        /// 删除一个属性域
        /// </summary>
        /// <param name="code">属性域code</param>
        /// <returns>是否成功</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool DelSubType(int code)
        {
            bool n = false;
            return n;
        }

        /// <summary>
        /// 根据属性域code和字段名获取字段定义默认值
        /// </summary>
        /// <param name="code">属性域code</param>
        /// <param name="fldName">字段名</param>
        /// <returns>字段定义默认值 可能为null</returns>
        public virtual object GetDefValBySubType(int code, string fldName)
        {
            object n = null;
            return n;
        }

        /// <summary>
        /// 根据属性域code和字段名获取字段定义值域code
        /// </summary>
        /// <param name="code">属性域code</param>
        /// <param name="fldName">字段名</param>
        /// <returns>字段定义值域code 可能为-1</returns>
        public virtual int GetDmnBySubType(int code, string fldName)
        {
            int n = (-1);
            return n;
        }

        /// <summary>
        /// 根据域code和字段名设置属性域字段定义值域
        /// </summary>
        /// <param name="code">属性域code</param>
        /// <param name="fldName">字段名</param>
        /// <param name="dmnID">字段定义值域code</param>
        /// <returns>是否成功</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool SetDmnBySubType(int code, string fldName, int dmnID)
        {
            bool n = false;
            return n;
        }

        /// <summary>
        /// 根据属性域code和字段名设置属性域字段定义值守
        /// </summary>
        /// <param name="code">属性域code</param>
        /// <param name="fldName">字段名</param>
        /// <param name="obj">字段定义默认值 可为null</param>
        /// <returns>是否成功</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool SetDefValBySubType(int code, string fldName, object obj)
        {
            bool n = false;
            return n;
        }

        #endregion

        #region 关系类规则设置
        /// <summary>
        /// 要素类规则检测
        /// </summary>
        public virtual List<RuleError> ValidateRule(int ruleID)
        {
            // Returns null rather than an empty list.
            List<RuleError> n = null;
            return n;
        }

        #endregion


        #region IDisposable
        /// <summary>
        /// Empty; Dispose calls it before releasing the holder, and the finally there still runs if
        /// this ever throws.
        /// </summary>
        public void ResetState()
        {
        }


        /// <summary>
        /// Only explicit disposal releases the native class; the finally ensures the holder is
        /// disposed even if ResetState throws.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            if (b)
            {
                try
                {
                    ResetState();
                }
                finally
                {
                    ((IDisposable)m_native).Dispose();
                }
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// A new, unopened relation class of the given database; its native object is created here and
        /// freed with this object.
        /// </summary>
        public unsafe RelationCls(DataBase gdb)
        {
            // A null database leaves m_gdb null, which later makes the name and id Open overloads
            // return false.
            m_gdb = (gdb == null) ? null : (CGDataBase*)gdb.Handle.ToPointer();
            m_native = new RelationClsHandle();
            // The holder keeps its default ownership, so the newly created native class is deleted
            // when this object is disposed.
            m_native.op_Assign(Module1.gdb_New<CRelationCls>());
        }

        private unsafe CAttributeSpace* AttSpace
        {
            // Reinterprets the same native pointer as an attribute space, with no offset applied,
            // for the record-level calls at the end of the class.
            get { return (CAttributeSpace*)(void*)(CRelationCls*)m_native; }
        }

        public virtual unsafe DataBase GDataBase => Module1.gdb_CopyDataBase(this.m_gdb);

        public virtual int ClsID
        {
            get
            {
                IXClsInfo info = ClsInfo;
                // 0 when the base info cannot be read.
                return (info == null) ? 0 : info.ID;
            }
        }

        public virtual unsafe string URL
        {
            get
            {
                if ((CRelationCls*)m_native == null)
                {
                    return string.Empty;
                }
                // gdb_NewText provides a buffer that fGetURL fills up to GDB_TEXT_LEN;
                // gdb_TakeText then turns it into the returned string.
                sbyte* text = Module1.gdb_NewText();
                RelationClsHandle.op_MemberSelection(m_native)->fGetURL(text, Module1.GDB_TEXT_LEN);
                return Module1.gdb_TakeText(text);
            }
        }

        /// <summary>
        /// The class's record as the database holds it, read anew on each call; null while the class
        /// is not open.
        /// </summary>
        public virtual unsafe IXClsInfo ClsInfo
        {
            get
            {
                if ((CRelationCls*)m_native == null)
                {
                    return null;
                }
                // A new info object is made on each call; it is disposed here on failure, and
                // otherwise the caller receives it.
                RClsInfo info = new RClsInfo();
                // fGetBaseInfo fills the info's native struct, and zero or negative means no info
                // is returned.
                if (RelationClsHandle.op_MemberSelection(m_native)->fGetBaseInfo((RClsStruct*)info.Handle.ToPointer()) <= 0)
                {
                    info.Dispose();
                    return null;
                }
                return info;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Open(string url)
        {
            // A null or empty URL fails before any conversion is made.
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }
            sbyte* c = Module1.ManagedString2UnmanagedStringA(url);
            if (c == null)
            {
                return false;
            }
            // Opens through the object pool; a null result returns false and leaves the current
            // native class and m_gdb untouched.
            CRelationCls* p = (CRelationCls*)Module1.ObjectPool_Open(c, 0);
            Module1.Free((void*)c);
            if (p == null)
            {
                return false;
            }
            // The pool owns the opened class: the holder stops freeing it, and Close hands it back.
            m_native.op_Assign(p);
            m_native.SetFreeFlag(false);
            m_bIsByURL = true;
            // m_gdb now points at the pooled class's own database, replacing whatever the
            // constructor was given.
            m_gdb = p->fGetGDataBase();
            return true;
        }

        /// <summary>
        /// Count and the record methods below all act on the attribute-space view of the native
        /// class.
        /// </summary>
        public virtual unsafe int Count => Module1.gdb_ObjCount(AttSpace);

        public virtual unsafe Fields Fields
        {
            get { return Module1.gdb_GetFields(AttSpace); }
            set { Module1.gdb_SetFields(AttSpace, value); }
        }

        /// <summary>
        /// Passes XClsType.RCls so the query is run as a relation class query.
        /// </summary>
        public virtual unsafe RecordSet Select(QueryDef def) => Module1.gdb_Select(AttSpace, def, XClsType.RCls);

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool UpdateAtt(long oid, Record rcd) => Module1.gdb_UpdateAtt(AttSpace, oid, rcd);

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Delete(long oid) => Module1.gdb_Delete(AttSpace, oid);

        public virtual unsafe Record GetAtt(long oid) => Module1.gdb_GetAtt(AttSpace, oid);

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool CopySet(RecordSet xset) => Module1.gdb_CopySet(AttSpace, xset);

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool AddSet(RecordSet xset) => Module1.gdb_AddSet(AttSpace, xset);

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool SubSet(RecordSet xset) => Module1.gdb_SubSet(AttSpace, xset);
    }
}
