/*
 * Wraps a native object class whose objects are attribute records only. An ObjectCls gets its
 * native object from the constructor, or from the object pool through Open(url). It is opened by
 * name or ID and then works on records through Module1 helpers on the class viewed as an attribute
 * space. Geometry, info, range and scale members return null, 0 or false for any input, and
 * Update, Get and Append deal only with the record. The name, alias, model and dataset setters
 * call native functions directly instead of writing back a class record.
 */
namespace RalteTec.GeoDataBase
{
    using RalteTec.GeoObjects;
    using RalteTec.GeoObjects.Att;
    using RalteTec.GeoObjects.Geometry;
    using RalteTec.GeoObjects.Info;
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    public partial class ObjectCls : IVectorCls, IDisposable
    {
        /// <summary>
        /// Database pointer taken from the DataBase handle, or from the class in Open(url). Open,
        /// update, get and append check it.
        /// </summary>
        private unsafe CGDataBase* m_gdb;
        /// <summary>
        /// Set by Open(url) and cleared by Close. It selects the pool path in Close.
        /// </summary>
        private bool m_bIsByURL;
        private readonly ObjectClsPtr m_native;

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            if (b)
            {
                // The finally block disposes the holder even when the release step throws.
                try
                {
                    this.ReleaseObjectResources();
                }
                finally
                {
                    this.m_native.Dispose();
                }
            }
        }

        public void ReleaseObjectResources()
        {
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Update(long oid, IGeometry geom, Record rcd, GeomInfo info)
        {
            // Only the record is written, through UpdateAtt; geom and info are ignored. An oid
            // below 1 or a null record fails.
            if (((((CObjectCls*)m_native == null) || (m_gdb == null)) || (oid < 1L)) || ((object)rcd == null))
            {
                return false;
            }
            return this.UpdateAtt(oid, rcd);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Clear()
        {
            if ((CObjectCls*)m_native == null)
            {
                return false;
            }
            int num;
            // Clears through fmz on the native class, not through the attribute-space helper that
            // CADCls and SFeatureCls use. A positive result is success.
            num = Module1.fmz((CObjectCls*)m_native);
            if (num <= 0)
            {
                return false;
            }
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CalRange()
        {
            // Returns false without touching the native class.
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SyncMetadata()
        {
            if ((CObjectCls*)m_native == null)
            {
                return false;
            }
            // Only a positive result from fmu counts as success.
            int num = Module1.fmu((CObjectCls*)m_native);
            if (num <= 0)
            {
                return false;
            }
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Open(string name, int verID)
        {
            sbyte* c;
            int num;
            int num3 = 0;
            // Only null is rejected here, so an empty name goes on to the conversion and lookup.
            if ((((CObjectCls*)m_native == null) || (m_gdb == null)) || (name == null))
            {
                return false;
            }
            if (verID < 1)
            {
                verID = 1;
            }
            c = (sbyte*)Module1.ManagedString2UnmanagedStringA(name);
            if (c == null)
            {
                return false;
            }
            // The lookup code is the XClsType value cast to short. The converted string goes to
            // dyb right after, before the result is checked.
            num = Module1.dyv(m_gdb, (short)this.ClsType, c);
            Module1.dyb((void*)c);
            if (num < 1)
            {
                return false;
            }
            // Unlike CADCls, this does not delegate to Open(int, int); the version was already
            // clamped above.
            num3 = Module1.fnd((CObjectCls*)m_native, m_gdb, num, verID);
            if (num3 <= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 创建对象类
        /// </summary>
        /// <param name="name">类名，不可为空</param>
        /// <param name="dsID">要素数据集ID，0为不放入要素数据集</param>
        /// <param name="srID">空间参考ID</param>
        /// <param name="fields">属性结构，null为无属性字段</param>
        /// <returns>新类的ID，失败时为0</returns>
        public virtual unsafe int Create(string name, int dsID, int srID, Fields fields)
        {
            // The guard returns 0 before any conversion, so nothing is handed to dyb on that path.
            if (((CObjectCls*) this.m_native == null) || (this.m_gdb == null) || string.IsNullOrEmpty(name))
            {
                return 0;
            }
            sbyte* c = (sbyte*) Module1.ManagedString2UnmanagedStringA(name);
            if (c == null)
            {
                return 0;
            }
            CATT_STRU* stru = (fields == null) ? null : (CATT_STRU*) fields.Handle.ToPointer();
            int id = Module1.ocls_Create((CObjectCls*) this.m_native, this.m_gdb, c, dsID, srID, stru);
            // The name string goes to dyb after the create call whatever its result, and that
            // result is returned unchanged.
            Module1.dyb((void*) c);
            return id;
        }

        /// <summary>
        /// 删除对象类，按ID（int）或类名（string）；其它值、空参数或不存在的类名为false
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool Remove(DataBase gdb, object xclsVal)
        {
            CGDataBase* pGdb;
            // gdb_XClsID resolves the ID or name to a class ID and also yields the native database
            // pointer used for the removal.
            int id = Module1.gdb_XClsID(gdb, xclsVal, XClsType.OCls, out pGdb);
            if (id < 1)
            {
                return false;
            }
            // Only a positive result from ocls_Remove counts as success.
            return Module1.ocls_Remove(pGdb, id) > 0;
        }

        /// <summary>
        /// The Archive, UnArchive and IsArchive overloads return false without reading their
        /// arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool Archive(DataBase gdb, string name)
        {
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool Archive(DataBase gdb, int id)
        {
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool UnArchive(DataBase gdb, string name, [MarshalAs(UnmanagedType.U1)] bool bRev)
        {
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool UnArchive(DataBase gdb, int id, [MarshalAs(UnmanagedType.U1)] bool bRev)
        {
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsArchive(DataBase gdb, string name)
        {
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsArchive(DataBase gdb, int id)
        {
            return false;
        }

        public virtual RalteTec.GeoObjects.Geometry.Rect GetRect(long oid)
        {
            return null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Open(int id, int verID)
        {
            int num2;
            // Unlike CADCls and SFeatureCls, IDs of 0 or less are not rejected here; the result of
            // fnd decides.
            if (((CObjectCls*)m_native == null) || (this.m_gdb == null))
            {
                return false;
            }
            // Example: verID 0 becomes 1.
            if (verID < 1)
            {
                verID = 1;
            }
            num2 = Module1.fnd((CObjectCls*)m_native, m_gdb, id, verID);
            if (num2 <= 0)
            {
                return false;
            }
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Close()
        {
            int num;
            if (!this.HasOpen())
            {
                return false;
            }
            num = 0;
            if (!this.m_bIsByURL)
            {
                // A directly opened class is closed with fnf, and only a result above 0 is
                // success.
                num = Module1.fnf((CObjectCls*)m_native);
            }
            else
            {
                num = Module1.ObjectPool_Close((void*)((CObjectCls*)m_native), true);
                // Dropping the pooled pointer here keeps a later dispose from touching the closed
                // native object.
                this.m_native.op_Assign(null);
            }
            // The URL flag is cleared on both paths, even when closing fails.
            this.m_bIsByURL = false;
            if (num <= 0)
            {
                return false;
            }
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool HasOpen()
        {
            if (((CObjectCls*)m_native == null) || (m_gdb == null))
            {
                return false;
            }
            // Only an exact 1 from fng counts as open.
            if (Module1.fng((CObjectCls*)m_native) != 1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns null for any ID, as GetInfo does.
        /// </summary>
        public virtual RalteTec.GeoObjects.Geometry.IGeometry GetGeometry(long oid)
        {
            return null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Get(long oid, out IGeometry geom, out Record rcd, out GeomInfo info)
        {
            if ((((CObjectCls*)m_native == null) || (m_gdb == null)) || (oid < 1L))
            {
                geom = null;
                rcd = null;
                info = null;
                return false;
            }
            // Only the record is fetched. geom and info come back null even on success, and
            // success means exactly that GetAtt returned a record.
            rcd = this.GetAtt(oid);
            geom = null;
            info = null;
            if ((object)rcd != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// GetInfo and UpdateInfo return null and false for any ID.
        /// </summary>
        public virtual GeomInfo GetInfo(long oid)
        {
            return null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool UpdateInfo(long oid, GeomInfo inf)
        {
            return false;
        }

        public virtual unsafe int DsID
        {
            get
            {
                IXClsInfo info = this.ClsInfo;
                return (info == null) ? 0 : info.DsID;
            }
            set
            {
                if ((CObjectCls*)m_native != null)
                {
                    // The value goes straight to emm with no range check, unlike CADCls, which
                    // rejects negative values.
                    Module1.emm((CObjectCls*)m_native, value);
                }
            }
        }

        /// <summary>
        /// Scale, SrID and Range are fixed: getters return 0 or null and setters discard the value.
        /// </summary>
        public virtual double ScaleX
        {
            get
            {
                return 0.0;
            }
            set
            {
            }
        }

        public virtual double ScaleY
        {
            get
            {
                return 0.0;
            }
            set
            {
            }
        }

        public virtual int SrID
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        public virtual RalteTec.GeoObjects.Geometry.Rect Range
        {
            get
            {
                return null;
            }
        }

        public virtual unsafe string ModelName
        {
            get
            {
                // The getter reads the current record through ClsInfo; the setter below writes
                // directly.
                OClsInfo info = this.ClsInfo as OClsInfo;
                return (info == null) ? string.Empty : info.ModelName;
            }
            set
            {
                sbyte* c;
                // The conversion sits last in the condition, so no unmanaged string is made when
                // there is no native class or the value is null or empty. The string goes to dyb
                // after emk.
                if ((((CObjectCls*)m_native == null) || string.IsNullOrEmpty(value)) || ((c = (sbyte*) Module1.ManagedString2UnmanagedStringA(value)) == null))
                {
                    return;
                }
                Module1.emk((CObjectCls*)m_native, c);
                Module1.dyb((void*)c);
            }
        }

        public virtual unsafe string AliasName
        {
            get
            {
                OClsInfo info = this.ClsInfo as OClsInfo;
                return (info == null) ? string.Empty : info.AliasName;
            }
            set
            {
                sbyte* c;
                // Same pattern as ModelName, with eml.
                if ((((CObjectCls*)m_native == null) || string.IsNullOrEmpty(value)) || ((c = (sbyte*) Module1.ManagedString2UnmanagedStringA(value)) == null))
                {
                    return;
                }
                Module1.eml((CObjectCls*)m_native, c);
                Module1.dyb((void*)c);
            }
        }

        public virtual unsafe IntPtr Handle
        {
            get
            {
                IntPtr ptr2 = new IntPtr((void*)(CObjectCls*)this.m_native);
                return ptr2;
            }
        }

        public virtual XClsType ClsType
        {
            get
            {
                return XClsType.OCls;
            }
        }

        public virtual unsafe string ClsName
        {
            get
            {
                IXClsInfo info = this.ClsInfo;
                return (info == null) ? string.Empty : info.Name;
            }
            set
            {
                sbyte* c;
                // Same pattern, with emn. Unlike the other classes, no class record is read first.
                if ((((CObjectCls*)m_native == null) || string.IsNullOrEmpty(value)) || ((c = (sbyte*) Module1.ManagedString2UnmanagedStringA(value)) == null))
                {
                    return;
                }
                Module1.emn((CObjectCls*)m_native, c);
                Module1.dyb((void*)c);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool SelectToCls(QueryDef def, ObjectCls destCls)
        {
            RecordSet set = null;
            if (destCls == null)
            {
                return false;
            }
            // Select runs on this class, and CopySet loads the result into destCls. A null
            // destination, a null result or a failed copy gives false.
            set = this.Select(def);
            if (set == null)
            {
                return false;
            }
            if (!destCls.CopySet(set))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A new, unopened object class of the given database; its native object is created here and
        /// freed with this object.
        /// </summary>
        public unsafe ObjectCls(DataBase gdb)
        {
            // With a null gdb, m_gdb stays null, and opening, getting and appending fail until
            // Open(url) supplies a database.
            this.m_gdb = (gdb == null) ? null : (CGDataBase*) gdb.Handle.ToPointer();
            // op_Assign returns the holder, so the new object is attached in one expression with
            // the free flag still set.
            this.m_native = new ObjectClsPtr().op_Assign(Module1.gdb_New<CObjectCls>());
        }

        private unsafe CAttributeSpace* AttSpace
        {
            // Reinterprets the native class pointer as an attribute space without a null check.
            // The attribute members pass it straight to Module1 helpers.
            get { return (CAttributeSpace*) (void*) (CObjectCls*) this.m_native; }
        }

        public virtual unsafe DataBase GDataBase => Module1.gdb_CopyDataBase(this.m_gdb);

        public virtual int ClsID
        {
            get
            {
                IXClsInfo info = this.ClsInfo;
                // 0 whenever ClsInfo yields null.
                return (info == null) ? 0 : info.ID;
            }
        }

        public virtual unsafe string URL
        {
            get
            {
                if ((CObjectCls*) this.m_native == null)
                {
                    return string.Empty;
                }
                sbyte* text = Module1.gdb_NewText();
                // The buffer from gdb_NewText is filled up to GDB_TEXT_LEN and then turned into
                // the returned string by gdb_TakeText.
                Module1.ocls_GetURL((CObjectCls*) this.m_native, text, Module1.GDB_TEXT_LEN);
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
                if ((CObjectCls*) this.m_native == null)
                {
                    return null;
                }
                OClsInfo info = new OClsInfo();
                // gdb_Kept receives both the fresh record and the native result and decides what
                // is returned.
                return Module1.gdb_Kept(info, Module1.ocls_GetClsInfo((CObjectCls*) this.m_native, (X_CLS_OCLS*) info.Handle.ToPointer()));
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Open(string url)
        {
            CObjectCls* p = (CObjectCls*) Module1.gdb_PoolOpen(url);
            if (p == null)
            {
                return false;
            }
            // The pool owns the opened class: the holder stops freeing it, and Dispose hands it back.
            this.m_native.Attach(p);
            // The flag is cleared after Attach, so any owned pointer is freed first, and the
            // pooled one is then never deleted by the holder.
            this.m_native.SetFreeFlag(false);
            this.m_bIsByURL = true;
            // There are no parts to wrap here. The database comes from the opened class.
            this.m_gdb = Module1.ocls_GetGDataBase(p);
            return true;
        }

        /// <summary>
        /// Count and the attribute members below use AttSpace as it stands, which is null after a
        /// pool-opened class is closed.
        /// </summary>
        public virtual unsafe int Count => Module1.gdb_ObjCount(this.AttSpace);

        public virtual unsafe Fields Fields
        {
            get { return Module1.gdb_GetFields(this.AttSpace); }
            set { Module1.gdb_SetFields(this.AttSpace, value); }
        }

        public virtual unsafe List<AttIndexInfo> AttIndexList => Module1.gdb_AttIndexList(this.AttSpace);

        public virtual unsafe bool HasSubType
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return Module1.gdb_HasSubType(this.AttSpace); }
        }

        public virtual unsafe string SubTypeFieldName
        {
            get { return Module1.gdb_SubTypeFieldName(this.AttSpace); }
            set { Module1.gdb_SetSubTypeFieldName(this.AttSpace, value); }
        }

        public virtual unsafe int SubTypeFieldIndex => Module1.gdb_SubTypeFldIndex(this.AttSpace);

        public virtual unsafe SubTypes SubTypes => Module1.gdb_GetSubTypes(this.AttSpace);

        public virtual unsafe int DefaultSubTypeCode
        {
            get { return Module1.gdb_DefSubTypeCode(this.AttSpace); }
            set { Module1.gdb_SetDefSubTypeCode(this.AttSpace, value); }
        }

        public virtual unsafe List<int> Relations => Module1.gdb_Relations(this.AttSpace);

        public virtual unsafe RecordSet Select(QueryDef def) => Module1.gdb_Select(this.AttSpace, def, XClsType.OCls);

        public virtual unsafe long Append(IGeometry geom, Record rcd, GeomInfo info)
        {
            // An object class keeps attributes only; the geometry and its info are not stored.
            if (((CObjectCls*) this.m_native == null) || (this.m_gdb == null) || ((object) rcd == null))
            {
                return 0L;
            }
            // rcd goes through gdb_RecordHandle, and the returned value comes straight from
            // ocls_Append.
            return Module1.ocls_Append((CObjectCls*) this.m_native, Module1.gdb_RecordHandle(rcd));
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool UpdateAtt(long oid, Record rcd) => Module1.gdb_UpdateAtt(this.AttSpace, oid, rcd);

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Delete(long oid) => Module1.gdb_Delete(this.AttSpace, oid);

        public virtual unsafe Record GetAtt(long oid) => Module1.gdb_GetAtt(this.AttSpace, oid);

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool CopySet(RecordSet xset) => Module1.gdb_CopySet(this.AttSpace, xset);

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool AddSet(RecordSet xset) => Module1.gdb_AddSet(this.AttSpace, xset);

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool SubSet(RecordSet xset) => Module1.gdb_SubSet(this.AttSpace, xset);

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool CreateAttIndex(string indexName, List<string> indexFieldList, AttIndexType indexType, [MarshalAs(UnmanagedType.U1)] bool isClustered, [MarshalAs(UnmanagedType.U1)] bool isPad, int fillFactor, out string error) => Module1.gdb_CreateAttIndex(this.AttSpace, indexName, indexFieldList, indexType, isClustered, isPad, fillFactor, out error);

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool CreateAttIndex(List<string> fldNames, [MarshalAs(UnmanagedType.U1)] bool isUnique, [MarshalAs(UnmanagedType.U1)] bool isClustered) => Module1.gdb_CreateAttIndex(this.AttSpace, fldNames, isUnique, isClustered);

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool DropAttIndex(string indexName, out string error) => Module1.gdb_DropAttIndex(this.AttSpace, indexName, out error);

        public virtual unsafe string GetSubTypeName(int code) => Module1.gdb_GetSubTypeName(this.AttSpace, code);

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool AppendSubType(SubType item) => Module1.gdb_AppendSubType(this.AttSpace, item);

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool DelSubType(int code) => Module1.gdb_DelSubType(this.AttSpace, code);

        public virtual unsafe object GetDefValBySubType(int code, string fldName) => Module1.gdb_GetDefValBySubType(this.AttSpace, code, fldName);

        public virtual unsafe int GetDmnBySubType(int code, string fldName) => Module1.gdb_GetDmnBySubType(this.AttSpace, code, fldName);

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool SetDefValBySubType(int code, string fldName, object obj) => Module1.gdb_SetDefValBySubType(this.AttSpace, code, fldName, obj);

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool SetDmnBySubType(int code, string fldName, int dmnID) => Module1.gdb_SetDmnBySubType(this.AttSpace, code, fldName, dmnID);

        public virtual unsafe List<RuleError> ValidateRule(int ruleID) => Module1.gdb_ValidateRule(this.AttSpace, ruleID);
    }
}
