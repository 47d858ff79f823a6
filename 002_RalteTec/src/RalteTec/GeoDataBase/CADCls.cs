/*
 * Wraps a native CAD class that has a feature part and an annotation part. A CADCls gets its
 * native object from the constructor, or from the object pool through Open(url). Opening builds
 * SFeatureCls and AnnotationCls wrappers over the two parts, and geometry calls are routed to
 * them: annotations go to the annotation part, everything else to the feature part. Attribute,
 * subtype and index calls go straight to Module1 helpers on the class viewed as an attribute
 * space. Class metadata is read fresh from the database on each access and written back through
 * UpdateClsInfo.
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

    public partial class CADCls : IVectorCls, IDisposable
    {
        /// <summary>
        /// Database pointer that open, append and lookup check first. It is taken from the DataBase
        /// handle in the constructor and replaced by the class's own database in Open(url).
        /// </summary>
        private unsafe CGDataBase* m_gdb;
        /// <summary>
        /// Feature part wrapper, set by AttachParts and cleared by DetachParts. While it is null,
        /// nothing routed to the feature part is found or stored.
        /// </summary>
        private SFeatureCls m_ptSFcls;
        /// <summary>
        /// Annotation part wrapper with the same lifetime. While it is null, annotations are routed
        /// to the feature part instead.
        /// </summary>
        private AnnotationCls m_ptAcls;
        /// <summary>
        /// Set only by Open(url). It makes Close and Dispose hand the class back through
        /// ObjectPool_Close.
        /// </summary>
        private bool m_isOpeByUrl;
        private readonly CadClsPtr m_native;

        /// <summary>
        /// Runs before the holder is disposed. Open(url) cleared the free flag, so the holder then
        /// leaves the pooled pointer alone.
        /// </summary>
        private unsafe void ReleaseCadResources()
        {
            if (this.m_isOpeByUrl)
            {
                Module1.ObjectPool_Close((void*) (NativeCadCls*) this.m_native, true);
            }
        }

        /// <summary>
        /// Returns whatever the chosen part's Append returns, and 0 when no part applies.
        /// </summary>
        public virtual unsafe long Append(IGeometry geom, Record rcd, GeomInfo info)
        {
            // Nothing is appended without a native class, a database and a geometry. rcd and info
            // are not checked here.
            if ((((NativeCadCls*) this.m_native == null) || (this.m_gdb == null)) || ((object) geom == null))
            {
                return 0L;
            }
            // Example: an Anno geometry goes to the annotation part, but with no annotation part
            // it falls through to the feature part like any other type.
            if ((geom.Type == GeometryType.Anno) && (this.m_ptAcls != null))
            {
                return this.m_ptAcls.Append(geom, rcd, info);
            }
            if (this.m_ptSFcls != null)
            {
                return this.m_ptSFcls.Append(geom, rcd, info);
            }
            return 0L;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            if (b)
            {
                // The finally block disposes the holder even when returning the class to the pool
                // throws.
                try
                {
                    this.ReleaseCadResources();
                }
                finally
                {
                    this.m_native.Dispose();
                }
            }
        }

        public virtual IGeometry GetGeometry(long oid)
        {
            IGeometry geometry = null;
            Record rcd = null;
            GeomInfo info = null;
            // Uses Get, so the feature part is searched before the annotation part.
            if (!this.Get(oid, out geometry, out rcd, out info))
            {
                return null;
            }
            return geometry;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Open(string name, int verID)
        {
            sbyte* c;
            int num2 = 0;
            c = null;
            if (((this.m_gdb == null) || ((NativeCadCls*) this.m_native == null)) || string.IsNullOrEmpty(name))
            {
                return false;
            }
            c = (sbyte*) Module1.ManagedString2UnmanagedStringA(name);
            if (c == null)
            {
                return false;
            }
            // dyv turns the name, with the fixed code 8, into the number passed on as the class
            // ID. The converted string goes to dyb right after, before the result is checked, so
            // both paths pass it on.
            num2 = Module1.dyv(this.m_gdb, 8, c);
            Module1.dyb((void*) c);
            c = null;
            if (num2 <= 0)
            {
                return false;
            }
            // Open(int, int) checks the ID again, clamps the version and attaches the parts.
            return this.Open(num2, verID);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Update(long oid, IGeometry geom, Record rcd, GeomInfo info)
        {
            if ((((NativeCadCls*) this.m_native == null) || (this.m_gdb == null)) || ((object) geom == null))
            {
                return false;
            }
            // Routed like Append: Anno geometries go to an existing annotation part, and anything
            // else goes to the feature part.
            if ((geom.Type == GeometryType.Anno) && (this.m_ptAcls != null))
            {
                return this.m_ptAcls.Update(oid, geom, rcd, info);
            }
            if (this.m_ptSFcls != null)
            {
                return this.m_ptSFcls.Update(oid, geom, rcd, info);
            }
            return false;
        }

        public virtual unsafe IntPtr Handle
        {
            get
            {
                // IntPtr.Zero once a pool-opened class has been closed, because Close detaches the
                // pointer.
                IntPtr ptr2 = new IntPtr((void*) (NativeCadCls*) this.m_native);
                return ptr2;
            }
        }

        public virtual XClsType ClsType
        {
            get
            {
                return XClsType.CADCls;
            }
        }

        /// <summary>
        /// A new, unopened CAD class of the given database; its native object is created here and
        /// freed with this object.
        /// </summary>
        public unsafe CADCls(DataBase gdb)
        {
            // With a null gdb, m_gdb stays null, and open, append and lookups fail until Open(url)
            // supplies a database.
            this.m_gdb = (gdb == null) ? null : (CGDataBase*) gdb.Handle.ToPointer();
            this.m_native = new CadClsPtr(Module1.gdb_New<NativeCadCls>());
        }

        private unsafe CAttributeSpace* AttSpace
        {
            // Reinterprets the native class pointer as an attribute space without a null check.
            // Every attribute member below passes it straight to a Module1 helper.
            get { return (CAttributeSpace*) (void*) (NativeCadCls*) this.m_native; }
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
                if ((NativeCadCls*) this.m_native == null)
                {
                    return string.Empty;
                }
                sbyte* text = Module1.gdb_NewText();
                // The text buffer from gdb_NewText is filled up to GDB_TEXT_LEN and then turned
                // into the returned string by gdb_TakeText.
                Module1.cadcls_GetURL((NativeCadCls*) this.m_native, text, Module1.GDB_TEXT_LEN);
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
                // Read-modify-write: a fresh record is fetched, its name changed and the record
                // written back, and a failed write is not reported. Null or empty names are
                // ignored.
                CADClsInfo info = this.ClsInfo as CADClsInfo;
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
                if ((NativeCadCls*) this.m_native == null)
                {
                    return null;
                }
                CADClsInfo info = new CADClsInfo();
                // gdb_Kept receives both the fresh record and the native result and decides what
                // is returned.
                return Module1.gdb_Kept(info, Module1.cadcls_GetClsInfo((NativeCadCls*) this.m_native, (CadClsStruct*) info.Handle.ToPointer()));
            }
        }

        /// <summary>
        /// Writes a changed class record back to the database; the setters below go through it.
        /// </summary>
        private unsafe bool UpdateClsInfo(CADClsInfo info)
        {
            if ((NativeCadCls*) this.m_native == null || info == null)
            {
                return false;
            }
            // Only a positive native result counts as success.
            return Module1.cadcls_UpdateClsInfo((NativeCadCls*) this.m_native, (CadClsStruct*) info.Handle.ToPointer()) > 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Open(string url)
        {
            NativeCadCls* p = (NativeCadCls*) Module1.gdb_PoolOpen(url);
            if (p == null)
            {
                return false;
            }
            // The pool owns the opened class: the holder stops freeing it, and Dispose hands it back.
            this.m_native.Attach(p);
            // The flag is cleared after Attach. Any owned pointer held before (such as the one
            // from the constructor) is therefore deleted first, and the pooled one that replaces
            // it is never deleted by the holder.
            this.m_native.SetFreeFlag(false);
            this.m_isOpeByUrl = true;
            // The database comes from the opened class, so a CADCls built with a null database
            // becomes usable here.
            this.m_gdb = Module1.cadcls_GetGDataBase(p);
            this.AttachParts();
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Open(int id, int verID)
        {
            if ((this.m_gdb == null) || ((NativeCadCls*) this.m_native == null) || (id <= 0))
            {
                return false;
            }
            // Versions below 1 are raised to 1: both 0 and -3 open version 1.
            if (verID < 1)
            {
                verID = 1;
            }
            if (Module1.cadcls_Open((NativeCadCls*) this.m_native, this.m_gdb, id, verID) <= 0)
            {
                return false;
            }
            // AttachParts drops any wrappers from an earlier open before wrapping the new parts.
            this.AttachParts();
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool HasOpen()
        {
            if ((this.m_gdb == null) || ((NativeCadCls*) this.m_native == null))
            {
                return false;
            }
            // Only an exact 1 counts as open; any other value, such as 0 or 2, gives false.
            return Module1.cadcls_HasOpen((NativeCadCls*) this.m_native) == 1;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Close()
        {
            // A class that is not open is left untouched, parts included.
            if (!this.HasOpen())
            {
                return false;
            }
            int num;
            if (this.m_isOpeByUrl)
            {
                // A class from the pool goes back to the pool, and the holder drops the pointer.
                num = Module1.ObjectPool_Close((void*) (NativeCadCls*) this.m_native, true);
                this.m_isOpeByUrl = false;
                // After this the holder is null, so Open(int, int) fails until Open(url) attaches
                // a class again.
                this.m_native.Detach();
            }
            else
            {
                num = Module1.cadcls_Close((NativeCadCls*) this.m_native);
            }
            // Both paths dispose the part wrappers, so Append, Update and Get find no part
            // afterwards.
            this.DetachParts();
            return num > 0;
        }

        public virtual int DsID
        {
            get
            {
                IXClsInfo info = this.ClsInfo;
                return (info == null) ? 0 : info.DsID;
            }
            set
            {
                CADClsInfo info = this.ClsInfo as CADClsInfo;
                // Negative values are ignored and 0 is written. As with the other setters, a
                // failed UpdateClsInfo is not reported.
                if (info == null || value < 0)
                {
                    return;
                }
                info.DsID = value;
                this.UpdateClsInfo(info);
            }
        }

        public virtual string AliasName
        {
            get
            {
                CADClsInfo info = this.ClsInfo as CADClsInfo;
                return (info == null) ? string.Empty : info.AliasName;
            }
            set
            {
                CADClsInfo info = this.ClsInfo as CADClsInfo;
                // Null is ignored but an empty alias is written, unlike ClsName, which rejects
                // both.
                if (info == null || value == null)
                {
                    return;
                }
                info.AliasName = value;
                this.UpdateClsInfo(info);
            }
        }

        public virtual string ModelName
        {
            get
            {
                CADClsInfo info = this.ClsInfo as CADClsInfo;
                return (info == null) ? string.Empty : info.ModelName;
            }
            set
            {
                CADClsInfo info = this.ClsInfo as CADClsInfo;
                // Same rule as AliasName: only null is rejected.
                if (info == null || value == null)
                {
                    return;
                }
                info.ModelName = value;
                this.UpdateClsInfo(info);
            }
        }

        public virtual int SrID
        {
            get
            {
                CADClsInfo info = this.ClsInfo as CADClsInfo;
                return (info == null) ? 0 : info.SrID;
            }
            set
            {
                CADClsInfo info = this.ClsInfo as CADClsInfo;
                // Any value is written without a range check.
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
                CADClsInfo info = this.ClsInfo as CADClsInfo;
                return (info == null) ? 0.0 : info.XScale;
            }
            set
            {
                CADClsInfo info = this.ClsInfo as CADClsInfo;
                // Any value is written; ScaleY follows the same path.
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
                CADClsInfo info = this.ClsInfo as CADClsInfo;
                return (info == null) ? 0.0 : info.YScale;
            }
            set
            {
                CADClsInfo info = this.ClsInfo as CADClsInfo;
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
                if ((NativeCadCls*) this.m_native == null)
                {
                    return null;
                }
                Rect rc = new Rect();
                // On a native result of 0 or less the rectangle is disposed and null returned, so
                // callers never get an unfilled Rect.
                if (Module1.cadcls_GetRange((NativeCadCls*) this.m_native, (D_RECT*) rc.Handle.ToPointer()) <= 0)
                {
                    rc.Dispose();
                    return null;
                }
                return rc;
            }
        }

        /// <summary>
        /// Count and the attribute members that follow read AttSpace as it stands, which is null
        /// after a pool-opened class is closed.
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

        public virtual unsafe RecordSet Select(QueryDef def) => Module1.gdb_Select(this.AttSpace, def, XClsType.CADCls);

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


        /// <summary>
        /// Wraps the feature and annotation classes inside the opened CAD class; the CAD class owns
        /// them, so the wrappers never free them.
        /// </summary>
        private unsafe void AttachParts()
        {
            // Dropping the old wrappers first keeps a reopen from leaving stale parts behind.
            this.DetachParts();
            CSFeatureCls* sfcls = Module1.cadcls_GetSFCls((NativeCadCls*) this.m_native);
            if (sfcls != null)
            {
                // The IntPtr constructor of SFeatureCls clears its free flag and reads the
                // database from the part itself.
                this.m_ptSFcls = new SFeatureCls(new IntPtr((void*) sfcls));
            }
            CAnnotationCls* acls = Module1.cadcls_GetACls((NativeCadCls*) this.m_native);
            if (acls != null)
            {
                this.m_ptAcls = new AnnotationCls(new IntPtr((void*) acls));
            }
        }

        private void DetachParts()
        {
            if (this.m_ptSFcls != null)
            {
                // Each wrapper is disposed and dropped. The feature wrapper's holder had its free
                // flag cleared by the IntPtr constructor.
                this.m_ptSFcls.Dispose();
                this.m_ptSFcls = null;
            }
            if (this.m_ptAcls != null)
            {
                this.m_ptAcls.Dispose();
                this.m_ptAcls = null;
            }
        }

        /// <summary>
        /// An object is looked up in the feature part first, then in the annotation part.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Get(long oid, out IGeometry geom, out Record rcd, out GeomInfo info)
        {
            geom = null;
            rcd = null;
            info = null;
            // Object IDs below 1 are rejected before either part is asked.
            if (((NativeCadCls*) this.m_native == null) || (this.m_gdb == null) || (oid < 1L))
            {
                return false;
            }
            if ((this.m_ptSFcls != null) && this.m_ptSFcls.Get(oid, out geom, out rcd, out info))
            {
                return true;
            }
            if ((this.m_ptAcls != null) && this.m_ptAcls.Get(oid, out geom, out rcd, out info))
            {
                return true;
            }
            // A failed part lookup can leave some outputs set. SFeatureCls.Get, for one, keeps a
            // found geometry and record when no info is found. All three are therefore reset here.
            geom = null;
            rcd = null;
            info = null;
            return false;
        }

        /// <summary>
        /// Returns the info of whichever part finds the object first, or null.
        /// </summary>
        public virtual GeomInfo GetInfo(long oid)
        {
            IGeometry geometry = null;
            Record rcd = null;
            GeomInfo info = null;
            if (!this.Get(oid, out geometry, out rcd, out info))
            {
                return null;
            }
            return info;
        }

        public virtual Rect GetRect(long oid)
        {
            // There is no ID check here. The parts handle IDs below 1 themselves; the feature part
            // returns null for them, and the annotation part is asked next.
            Rect rc = null;
            if (this.m_ptSFcls != null)
            {
                rc = this.m_ptSFcls.GetRect(oid);
            }
            if ((rc == null) && (this.m_ptAcls != null))
            {
                rc = this.m_ptAcls.GetRect(oid);
            }
            return rc;
        }

        /// <summary>
        /// Annotation info goes to the annotation part, any other info to the feature part.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool UpdateInfo(long oid, GeomInfo inf)
        {
            if ((object) inf == null)
            {
                return false;
            }
            // An AnnInfo with no annotation part goes to the feature part.
            if ((inf is AnnInfo) && (this.m_ptAcls != null))
            {
                return this.m_ptAcls.UpdateInfo(oid, inf);
            }
            if (this.m_ptSFcls != null)
            {
                return this.m_ptSFcls.UpdateInfo(oid, inf);
            }
            return false;
        }

        /// <summary>
        /// Recalculates the range of both parts; true when either part succeeded.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CalRange()
        {
            bool sf = (this.m_ptSFcls != null) && this.m_ptSFcls.CalRange();
            // Separate statements make sure the annotation range is recalculated even when the
            // feature part already succeeded.
            bool an = (this.m_ptAcls != null) && this.m_ptAcls.CalRange();
            return sf || an;
        }
    }
}
