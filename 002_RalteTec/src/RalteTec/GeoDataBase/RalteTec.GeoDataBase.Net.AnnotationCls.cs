/*
 * Wraps a native annotation class. AnnotationHandle holds the CAnnotationCls pointer and, through
 * its free flag, decides whether releasing it deletes the native class. AnnotationCls forwards its
 * operations either to acls_ functions or, through the AttSpace view, to shared gdb_ helpers. An
 * object built from a DataBase owns a new native class, which must then be opened by id or name or
 * created. An object built from a handle, or opened by URL, uses a native class held elsewhere and
 * clears the free flag. Class metadata such as the alias, scales and spatial reference is read
 * from the database on every access and written back whole through UpdateClsInfo.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using RalteTec.GeoObjects;

using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoObjects.Att;
using RalteTec.GeoObjects.Info;

internal unsafe partial class AnnotationHandle : IDisposable
{
    /// <summary>
    /// The native annotation class; null before Assign and after Detach.
    /// </summary>
    private CAnnotationCls* _ptr;
    /// <summary>
    /// Set by the constructor; while false, ReleasePointer and Attach leave the pointer undeleted.
    /// </summary>
    private bool _bFree;

    public AnnotationHandle()
    {
        _ptr = null;
        _bFree = true;
    }

    private void DisposeManaged()
    {
        ReleasePointer();
    }

    public AnnotationHandle Assign(CAnnotationCls* t)
    {
        Attach(t);
        return this;
    }

    public static CAnnotationCls* GetPointer(AnnotationHandle handle)
    {
        return handle._ptr;
    }

    public static implicit operator CAnnotationCls*(AnnotationHandle handle)
    {
        return handle._ptr;
    }

    /// <summary>
    /// Clears the field without deleting, so a later Dispose of this holder frees nothing.
    /// </summary>
    public CAnnotationCls* Detach()
    {
        CAnnotationCls* p = _ptr;
        _ptr = null;
        return p;
    }

    public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
    {
        _bFree = bfree;
    }

    /// <summary>
    /// Both branches reach ReleasePointer, so the argument does not change what is freed.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
    {
        if (b)
        {
            DisposeManaged();
        }
        else
        {
            ReleasePointer();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Deletes only an owned, non-null pointer and then clears it, so repeated calls do nothing
    /// more.
    /// </summary>
    private unsafe void ReleasePointer()
    {
        if (this._bFree && this._ptr != null)
        {
            Module1.delete((void*)this._ptr);
            this._ptr = null;
        }
    }

    /// <summary>
    /// A different non-null pointer replaces the current one, which is deleted first only while the
    /// flag is set. The same pointer is kept as it is, and null detaches without deleting.
    /// </summary>
    public unsafe void Attach(CAnnotationCls* t)
    {
        if (t != null)
        {
            if (this._ptr != t)
            {
                this.ReleasePointer();
                this._ptr = t;
            }
        }
        else
        {
            this.Detach();
        }
    }
}

namespace RalteTec.GeoDataBase
{
    public partial class AnnotationCls : IVectorCls, IDisposable
    {
        /// <summary>
        /// The database this class belongs to, taken from the DataBase argument or from the native
        /// class; it is never freed here.
        /// </summary>
        private unsafe CGDataBase* m_gdb;
        /// <summary>
        /// True only between a successful Open(url) and Close; it makes Close hand the class back
        /// to the pool instead of closing it directly.
        /// </summary>
        private bool m_bIsURLOpened;
        /// <summary>
        /// Readonly holder; the pointer inside it changes on Open(url) and on Close.
        /// </summary>
        private readonly AnnotationHandle m_native;

        public virtual IntPtr Handle
        {
            get
            {
                unsafe
                {
                    IntPtr ptr = new IntPtr((void*)(CAnnotationCls*)m_native);
                    return ptr;
                }
            }
        }

        public virtual XClsType ClsType
        {
            get
            {
                // Fixed value; Open(name, verID) passes it to the id lookup.
                return XClsType.ACls;
            }
        }

        /// <summary>
        /// 注记要素类的归档。
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public static bool Archive(DataBase ptGDB, string name)
        {
            // Every Archive, UnArchive and IsArchive overload ignores its arguments and returns
            // false.
            return false;
        }

        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public static bool Archive(DataBase ptGDB, int id)
        {
            return false;
        }

        /// <summary>
        ///  注记要素类反归档--针对一个归档后的类别。
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public static bool UnArchive(DataBase ptGDB, string name, [MarshalAs(UnmanagedType.U1)] bool bRev)
        {
            return false;
        }

        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public static bool UnArchive(DataBase ptGDB, int id, [MarshalAs(UnmanagedType.U1)] bool bRev)
        {
            return false;
        }

        /// <summary>
        /// 判断矢量要素类是否已经归档。
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public static bool IsArchive(DataBase ptGDB, string name)
        {
            return false;
        }

        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public static bool IsArchive(DataBase ptGDB, int id)
        {
            return false;
        }

        /// <summary>
        /// 数据源ID
        /// </summary>
        public virtual int DsID
        {
            get
            {
                // Reads ClsInfo twice, and each read is a fresh native query.
                if (ClsInfo != null)
                {
                    return ClsInfo.DsID;
                }
                return 0;
            }
        }

        /// <summary>
        /// 数据集别名
        /// </summary>
        public virtual string AliasName
        {
            get
            {
                AClsInfo clsInfo = null;
                // Null when the class is not open or the record is not an AClsInfo; an empty
                // string is then returned.
                clsInfo = ClsInfo as AClsInfo;
                if (clsInfo == null)
                {
                    return string.Empty;
                }
                return clsInfo.AliasName;
            }
            set
            {
                AClsInfo info = ClsInfo as AClsInfo;
                // Null values are ignored but empty strings are written; the change reaches the
                // database only through UpdateClsInfo, whose result is dropped.
                if (info == null || value == null)
                {
                    return;
                }
                info.AliasName = value;
                UpdateClsInfo(info);
            }
        }

        /// <summary>
        /// 数据集类别号   
        /// </summary>
        public virtual string ModelName
        {
            get
            {
                AClsInfo clsInfo = null;
                clsInfo = ClsInfo as AClsInfo;
                if (clsInfo != null)
                {
                    return clsInfo.ModelName;
                }
                return string.Empty;
            }
            set
            {
                AClsInfo info = ClsInfo as AClsInfo;
                if (info == null || value == null)
                {
                    return;
                }
                info.ModelName = value;
                UpdateClsInfo(info);
            }
        }

        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public virtual bool CalRange()
        {
            unsafe
            {
                if ((CAnnotationCls*)m_native == null)
                {
                    return false;
                }
                // The native call returns a short; only a value above zero gives true.
                short nRes = Module1.acls_ReCalcRange((CAnnotationCls*)m_native);
                return nRes > 0 ? true : false;
            }
        }

        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public virtual bool UpdateInfo(long oid, GeomInfo inf)
        {
            // Always false; nothing is written.
            return false;
        }

        /// <summary>
        /// IVectorCls的方法
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public virtual bool Get(long oid, out IGeometry geom, out Record rcd, out GeomInfo info)
        {
            unsafe
            {
                // OIDs start at 1, so 0 and negative ids fail at once, with all outputs set to
                // null.
                if (oid < 1)
                {
                    geom = null;
                    rcd = null;
                    info = null;
                    return false;
                }

                if ((CAnnotationCls*)m_native == null)
                {
                    geom = null;
                    rcd = null;
                    info = null;
                    return false;
                }

                // Geometry and attributes come from two separate reads; info is always null here,
                // even on success.
                geom = (IGeometry)GetGeometry(oid);
                rcd = (Record)GetAtt(oid);
                info = null;

                // Both parts must be found for true; if only one is found, it is still returned
                // through its out parameter.
                if (geom != null && rcd != null)
                {
                    return true;
                }
                return false;
            }
        }

        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public bool SyncMetadata()
        {
            unsafe
            {
                int nRes = 0;
                if ((CAnnotationCls*)m_native == null)
                {
                    return false;
                }

                nRes = 0;
                // Only a result above zero counts as success.
                nRes = Module1.acls_SyncMetadata(AnnotationHandle.GetPointer(m_native));
                return nRes > 0 ? true : false;
            }
        }

        /// <summary>
        /// Empty hook that runs before the handle is disposed.
        /// </summary>
        public void ReleaseAnnotationState()
        {
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            // With false nothing is freed; the native class is released only through Dispose().
            if (b)
            {
                try
                {
                    ReleaseAnnotationState();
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

        /// <summary>
        /// A new, unopened annotation class of the given database; its native object is created here and
        /// freed with this object.
        /// </summary>
        public unsafe AnnotationCls(DataBase gdb)
        {
            this.m_gdb = (gdb == null) ? null : (CGDataBase*) gdb.Handle.ToPointer();
            // Assign stores the new pointer while the free flag is still set, so this object owns
            // it.
            this.m_native = new AnnotationHandle().Assign(Module1.gdb_New<CAnnotationCls>());
        }

        /// <summary>
        /// Wraps a native annotation class owned elsewhere (an opened layer, an analysis result); disposing
        /// this object does not free it.
        /// </summary>
        public unsafe AnnotationCls(IntPtr handle)
        {
            this.m_native = new AnnotationHandle().Assign((CAnnotationCls*) handle.ToPointer());
            // Clearing the flag keeps a release from deleting a class this object did not create.
            this.m_native.SetFreeFlag(false);
            // A zero handle gives a null database, which makes Open by id or name, HasOpen, Close,
            // Append and Update fail their guards.
            this.m_gdb = (handle == IntPtr.Zero) ? null : Module1.acls_GetGDataBase((CAnnotationCls*) this.m_native);
        }

        private unsafe CAttributeSpace* AttSpace
        {
            // The same address viewed as CAttributeSpace, the type the gdb_ attribute helpers
            // take; it is null whenever the native pointer is.
            get { return (CAttributeSpace*) (void*) (CAnnotationCls*) this.m_native; }
        }

        /// <summary>
        /// Each access returns what gdb_CopyDataBase makes from the stored pointer.
        /// </summary>
        public virtual unsafe DataBase GDataBase => Module1.gdb_CopyDataBase(this.m_gdb);

        public virtual int ClsID
        {
            get
            {
                IXClsInfo info = this.ClsInfo;
                // Zero when the class is not open.
                return (info == null) ? 0 : info.ID;
            }
        }

        public virtual unsafe string URL
        {
            get
            {
                if ((CAnnotationCls*) this.m_native == null)
                {
                    return string.Empty;
                }
                // The native call writes at most GDB_TEXT_LEN into a buffer from gdb_NewText, and
                // gdb_TakeText turns that buffer into the returned string.
                sbyte* text = Module1.gdb_NewText();
                Module1.acls_GetURL((CAnnotationCls*) this.m_native, text, Module1.GDB_TEXT_LEN);
                return Module1.gdb_TakeText(text);
            }
        }

        public virtual string ClsName
        {
            get
            {
                IXClsInfo info = this.ClsInfo;
                return (info == null) ? string.Empty : info.Name;
            }
            set
            {
                AClsInfo info = this.ClsInfo as AClsInfo;
                // Unlike AliasName, this setter ignores an empty name as well as null.
                if (info == null || string.IsNullOrEmpty(value))
                {
                    return;
                }
                info.Name = value;
                this.UpdateClsInfo(info);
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
                if ((CAnnotationCls*) this.m_native == null)
                {
                    return null;
                }
                AClsInfo info = new AClsInfo();
                // The native call fills the record directly in the AClsInfo's native buffer;
                // gdb_Kept receives the new object together with the native result, and its value
                // is returned.
                return Module1.gdb_Kept(info, Module1.acls_GetClsInfo((CAnnotationCls*) this.m_native, (X_CLS_ACLS*) info.Handle.ToPointer()));
            }
        }

        /// <summary>
        /// Writes a changed class record back to the database; the setters below go through it.
        /// </summary>
        private unsafe bool UpdateClsInfo(AClsInfo info)
        {
            if ((CAnnotationCls*) this.m_native == null || info == null)
            {
                return false;
            }
            // Success means a native result above zero, but every setter in this class ignores it.
            return Module1.acls_UpdateClsInfo((CAnnotationCls*) this.m_native, (X_CLS_ACLS*) info.Handle.ToPointer()) > 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Open(string url)
        {
            // The URL goes to the object pool, not to the stored database.
            CAnnotationCls* p = (CAnnotationCls*) Module1.gdb_PoolOpen(url);
            if (p == null)
            {
                return false;
            }
            // The pool owns the opened class: the holder stops freeing it, and Dispose hands it back.
            this.m_native.Attach(p);
            // The flag must be cleared after Attach. Attach has already deleted any class this
            // object owned from the DataBase constructor, and from here on the holder never
            // deletes the pooled class.
            this.m_native.SetFreeFlag(false);
            this.m_bIsURLOpened = true;
            // The database is replaced by the pooled class's own, so later calls use the database
            // the URL resolved to.
            this.m_gdb = Module1.acls_GetGDataBase(p);
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Open(int id, int verID)
        {
            // Needs a database, a native class and a positive id.
            if ((this.m_gdb == null) || ((CAnnotationCls*) this.m_native == null) || (id <= 0))
            {
                return false;
            }
            // A version below 1 is raised to 1; for example, 0 or -5 becomes 1.
            if (verID < 1)
            {
                verID = 1;
            }
            return Module1.acls_Open((CAnnotationCls*) this.m_native, this.m_gdb, id, verID) > 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool HasOpen()
        {
            if ((this.m_gdb == null) || ((CAnnotationCls*) this.m_native == null))
            {
                return false;
            }
            // Only exactly 1 counts as open, unlike the other native results here, which accept
            // any positive value.
            return Module1.acls_HasOpen((CAnnotationCls*) this.m_native) == 1;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Close()
        {
            // HasOpen needs both the database and the native class, so a class that is not open,
            // or that lacks either pointer, gives false without any native close.
            if (!this.HasOpen())
            {
                return false;
            }
            int num;
            if (this.m_bIsURLOpened)
            {
                // A class from the pool goes back to the pool, and the holder drops the pointer.
                num = Module1.ObjectPool_Close((void*) (CAnnotationCls*) this.m_native, true);
                this.m_bIsURLOpened = false;
                // The holder is now empty, so the guarded native accessors return false or null,
                // and only Open(url) can give this object a class again.
                this.m_native.Detach();
            }
            else
            {
                // A class opened by id or name stays attached and can be opened again.
                num = Module1.acls_Close((CAnnotationCls*) this.m_native);
            }
            return num > 0;
        }

        public virtual int SrID
        {
            get
            {
                // Zero when the class is not open.
                AClsInfo info = this.ClsInfo as AClsInfo;
                return (info == null) ? 0 : info.SrID;
            }
            set
            {
                // Each setter reads the current record, changes one value and writes the whole
                // record back; while the class is not open, it does nothing.
                AClsInfo info = this.ClsInfo as AClsInfo;
                if (info == null)
                {
                    return;
                }
                info.SrID = value;
                this.UpdateClsInfo(info);
            }
        }

        public virtual double ScaleX
        {
            get
            {
                AClsInfo info = this.ClsInfo as AClsInfo;
                // The record's XScale, or 0.0 when the class is not open.
                return (info == null) ? 0.0 : info.XScale;
            }
            set
            {
                AClsInfo info = this.ClsInfo as AClsInfo;
                if (info == null)
                {
                    return;
                }
                info.XScale = value;
                this.UpdateClsInfo(info);
            }
        }

        public virtual double ScaleY
        {
            get
            {
                AClsInfo info = this.ClsInfo as AClsInfo;
                return (info == null) ? 0.0 : info.YScale;
            }
            set
            {
                AClsInfo info = this.ClsInfo as AClsInfo;
                if (info == null)
                {
                    return;
                }
                info.YScale = value;
                this.UpdateClsInfo(info);
            }
        }

        public virtual unsafe Rect Range
        {
            get
            {
                if ((CAnnotationCls*) this.m_native == null)
                {
                    return null;
                }
                Rect rc = new Rect();
                // The Rect's native buffer is filled in place; on failure the Rect is disposed and
                // null is returned, so no half-filled rectangle escapes.
                if (Module1.acls_GetRange((CAnnotationCls*) this.m_native, (D_RECT*) rc.Handle.ToPointer()) <= 0)
                {
                    rc.Dispose();
                    return null;
                }
                return rc;
            }
        }

        /// <summary>
        /// This and the following attribute members pass AttSpace to gdb_ helpers, which receive a
        /// null pointer while the holder is empty.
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

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Clear() => Module1.gdb_Clear(this.AttSpace);

        public virtual unsafe RecordSet Select(QueryDef def) => Module1.gdb_Select(this.AttSpace, def, XClsType.ACls);

        public virtual unsafe long Append(IGeometry geom, Record rcd, GeomInfo info)
        {
            // A null geometry, or a missing database or native class, gives 0 without a native
            // call; the record and info are not checked here.
            if ((this.m_gdb == null) || ((CAnnotationCls*) this.m_native == null) || ((object) geom == null))
            {
                return 0L;
            }
            return Module1.acls_Append((CAnnotationCls*) this.m_native, Module1.gdb_GeomHandle(geom), Module1.gdb_RecordHandle(rcd), Module1.gdb_InfoHandle(info));
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Update(long oid, IGeometry geom, Record rcd, GeomInfo info)
        {
            // Requires a database and an OID of at least 1.
            if ((this.m_gdb == null) || ((CAnnotationCls*) this.m_native == null) || (oid < 1L))
            {
                return false;
            }
            // A null part is left as it is in the class.
            return Module1.acls_Update((CAnnotationCls*) this.m_native, oid, Module1.gdb_GeomHandle(geom), Module1.gdb_RecordHandle(rcd), Module1.gdb_InfoHandle(info)) > 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool UpdateAtt(long oid, Record rcd) => Module1.gdb_UpdateAtt(this.AttSpace, oid, rcd);

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Delete(long oid) => Module1.gdb_Delete(this.AttSpace, oid);

        public virtual unsafe IGeometry GetGeometry(long oid)
        {
            if (((CAnnotationCls*) this.m_native == null) || (oid < 1L))
            {
                return null;
            }
            // An empty geometry of the stored type is made here and filled by the class.
            IGeometry geom = Module1.gdb_NewGeometry((GeometryType) Module1.acls_GetGeometryType((CAnnotationCls*) this.m_native, oid));
            // Null when gdb_NewGeometry makes nothing for the reported geometry type.
            if ((object) geom == null)
            {
                return null;
            }
            // A failed fill returns null, and the geometry created above is dropped.
            if (Module1.acls_GetGeometry((CAnnotationCls*) this.m_native, oid, Module1.gdb_GeomHandle(geom)) <= 0)
            {
                return null;
            }
            return geom;
        }

        public virtual unsafe Record GetAtt(long oid) => Module1.gdb_GetAtt(this.AttSpace, oid);

        public virtual unsafe GeomInfo GetInfo(long oid)
        {
            if (((CAnnotationCls*) this.m_native == null) || (oid < 1L))
            {
                return null;
            }
            // The info object is chosen by the annotation type stored for this OID and is then
            // filled.
            GeomInfo info = Module1.gdb_NewAnnInfo((AnnType) Module1.acls_GetAnnType((CAnnotationCls*) this.m_native, oid));
            if ((object) info == null)
            {
                return null;
            }
            // As in GetGeometry, a failed fill returns null.
            if (Module1.acls_GetInfo((CAnnotationCls*) this.m_native, oid, Module1.gdb_InfoHandle(info)) <= 0)
            {
                return null;
            }
            return info;
        }

        public virtual unsafe Rect GetRect(long oid)
        {
            if (((CAnnotationCls*) this.m_native == null) || (oid < 1L))
            {
                return null;
            }
            Rect rc = new Rect();
            // Same pattern as Range: on failure the Rect is disposed and null is returned.
            if (Module1.acls_GetRect((CAnnotationCls*) this.m_native, oid, (D_RECT*) rc.Handle.ToPointer()) <= 0)
            {
                rc.Dispose();
                return null;
            }
            return rc;
        }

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

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Open(string name, int verID)
        {
            if ((this.m_gdb == null) || ((CAnnotationCls*) this.m_native == null) || string.IsNullOrEmpty(name))
            {
                return false;
            }
            // The name goes to native code as bytes; the buffer is handed to Module1.dyb before
            // the id is checked, so it is passed on exactly once in both outcomes.
            sbyte* c = (sbyte*) Module1.ManagedString2UnmanagedStringA(name);
            if (c == null)
            {
                return false;
            }
            // Module1.dyv receives the database, the class type as a short and the name, and its
            // result is used as the class id; 0 or less means no match.
            int id = Module1.dyv(this.m_gdb, (short) this.ClsType, c);
            Module1.dyb((void*) c);
            if (id <= 0)
            {
                return false;
            }
            // Opening by name is reduced to Open(id, verID), so the version rule there applies.
            return this.Open(id, verID);
        }

        /// <summary>
        /// 创建注记类
        /// </summary>
        /// <param name="name">类名，不可为空</param>
        /// <param name="type">注记类型</param>
        /// <param name="dsID">要素数据集ID，0为不放入要素数据集</param>
        /// <param name="srID">空间参考ID</param>
        /// <param name="fields">属性结构，null为无属性字段</param>
        /// <returns>新类的ID，失败时为0</returns>
        public virtual unsafe int Create(string name, AnnType type, int dsID, int srID, Fields fields)
        {
            if ((this.m_gdb == null) || ((CAnnotationCls*) this.m_native == null) || string.IsNullOrEmpty(name))
            {
                return 0;
            }
            sbyte* c = (sbyte*) Module1.ManagedString2UnmanagedStringA(name);
            if (c == null)
            {
                return 0;
            }
            // A null Fields becomes a null pointer for the native call.
            CATT_STRU* stru = (fields == null) ? null : (CATT_STRU*) fields.Handle.ToPointer();
            int id = Module1.acls_Create((CAnnotationCls*) this.m_native, this.m_gdb, c, (int) type, dsID, srID, stru);
            // The name buffer goes to Module1.dyb after the native call, whatever the call's
            // result.
            Module1.dyb((void*) c);
            return id;
        }

        /// <summary>
        /// 删除注记类，按ID（int）或类名（string）；其它值、空参数或不存在的类名为false
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool Remove(DataBase gdb, object xclsVal)
        {
            CGDataBase* pGdb;
            // gdb_XClsID yields both the id and the database pointer that the removal uses.
            int id = Module1.gdb_XClsID(gdb, xclsVal, XClsType.ACls, out pGdb);
            if (id < 1)
            {
                return false;
            }
            return Module1.acls_Remove(pGdb, id) > 0;
        }
    }
}
