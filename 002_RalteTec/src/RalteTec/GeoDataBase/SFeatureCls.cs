/*
 * Wraps a native simple feature class, whose objects each carry a geometry, an attribute record
 * and geometry info. An SFeatureCls creates and owns its native object (the DataBase constructor),
 * borrows one held elsewhere (the IntPtr constructor, which CADCls uses for its feature part), or
 * takes one from the object pool through Open(url). Geometry and info calls go to sfcls_
 * functions, which fill empty managed objects built here. Attribute, subtype and index calls go to
 * shared Module1 helpers on the class viewed as an attribute space. Class metadata is read fresh
 * and written back through UpdateClsInfo.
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

    public partial class SFeatureCls : IVectorCls, IDisposable
    {
        /// <summary>
        /// Database pointer taken from the DataBase handle, or from the class itself for borrowed
        /// or pool-opened classes; most operations fail while it is null. Derived classes in this
        /// assembly can reach it.
        /// </summary>
        private protected unsafe CGDataBase* m_gdb;
        /// <summary>
        /// Holder of the native class. Its free flag is cleared for borrowed and pool-opened
        /// classes.
        /// </summary>
        private readonly SFeatureHandle m_native;
        /// <summary>
        /// Set by Open(url) and cleared by Close. Because it is public, outside code can also
        /// change whether Close and Dispose use the pool.
        /// </summary>
        public bool m_isOpeByUrl;

        private unsafe void ReleaseFeatureResources()
        {
            // Only classes marked as pool-opened are handed back here, before the holder is
            // disposed.
            if (this.m_isOpeByUrl)
            {
                Module1.ObjectPool_Close((void*) (CSFeatureCls*) this.m_native, true);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool CalRange()
        {
            if ((this.m_gdb == null) || ((CSFeatureCls*) this.m_native == null))
            {
                return false;
            }
            // Only a positive result from sfcls_ReCalcRange is success.
            if (Module1.sfcls_ReCalcRange((CSFeatureCls*) this.m_native) <= 0)
            {
                return false;
            }
            return true;
        }

        public unsafe int CalcGeomFeature(long oID)
        {
            if ((CSFeatureCls*) this.m_native == null)
            {
                return 0;
            }
            // The ID goes to the native call with fixed extra arguments and no range check. Its
            // result is returned as is, and 0 when there is no native class.
            return Module1.sfcls_Calc_GeomFeature((CSFeatureCls*) this.m_native, oID, 0, 1, 0, 0);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Get(long oid, out IGeometry geom, out Record rcd, out GeomInfo info)
        {
            // Object IDs of 0 or less fail with all outputs null.
            if (((this.m_gdb == null) || ((CSFeatureCls*) this.m_native == null)) || (oid <= 0L))
            {
                geom = null;
                rcd = null;
                info = null;
                return false;
            }
            // Geometry, record and info are fetched by three separate calls, each with its own
            // guards.
            geom = this.GetGeometry(oid);
            rcd = this.GetAtt(oid);
            info = this.GetInfo(oid);
            // All three must be found. The outputs are not reset, so a found geometry and record
            // stay set when no info is found and false is returned.
            if ((((object) geom != null) && ((object) rcd != null)) && ((object) info != null))
            {
                return true;
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Open(string name, int verID)
        {
            if (((this.m_gdb == null) || ((CSFeatureCls*) this.m_native == null)) || string.IsNullOrEmpty(name))
            {
                return false;
            }
            sbyte* c = (sbyte*) Module1.ManagedString2UnmanagedStringA(name);
            if (c == null)
            {
                return false;
            }
            // Name lookup with the fixed code 30. The converted string goes to dyb before the
            // result is checked, and Open(int, int) then clamps the version.
            int id = Module1.dyv(this.m_gdb, 30, c);
            Module1.dyb((void*) c);
            if (id <= 0)
            {
                return false;
            }
            return this.Open(id, verID);
        }

        /// <summary>
        /// 创建简单要素类
        /// </summary>
        /// <param name="name">类名，不可为空</param>
        /// <param name="type">几何类型</param>
        /// <returns>新类的ID，失败时为0</returns>
        public unsafe int Create(string name, GeomType type)
        {
            // Shorthand for dataset 0, spatial reference 0 and no attribute fields.
            return this.Create(name, type, 0, 0, null);
        }

        public unsafe int Create(string name, GeomType type, int dsID, int srID)
        {
            // Same as the five-argument form, with no attribute fields.
            return this.Create(name, type, dsID, srID, null);
        }

        /// <param name="dsID">要素数据集ID，0为不放入要素数据集</param>
        /// <param name="srID">空间参考ID</param>
        /// <param name="fields">属性结构，null为无属性字段</param>
        public virtual unsafe int Create(string name, GeomType type, int dsID, int srID, Fields fields)
        {
            if ((this.m_gdb == null) || ((CSFeatureCls*) this.m_native == null) || string.IsNullOrEmpty(name))
            {
                return 0;
            }
            sbyte* c = (sbyte*) Module1.ManagedString2UnmanagedStringA(name);
            if (c == null)
            {
                return 0;
            }
            CATT_STRU* stru = (fields == null) ? null : (CATT_STRU*) fields.Handle.ToPointer();
            // GeomType is passed as its int value. The name string goes to dyb after the call
            // whatever its result, and the native result comes back unchanged.
            int id = Module1.sfcls_Create((CSFeatureCls*) this.m_native, this.m_gdb, c, (int) type, dsID, srID, stru);
            Module1.dyb((void*) c);
            return id;
        }

        /// <summary>
        /// 删除简单要素类，按ID（int）或类名（string）；其它值、空参数或不存在的类名为false
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool Remove(DataBase gdb, object xclsVal)
        {
            CGDataBase* pGdb;
            // gdb_XClsID resolves an int ID or a class name and yields the native database pointer
            // that the removal runs on.
            int id = Module1.gdb_XClsID(gdb, xclsVal, XClsType.SFCls, out pGdb);
            if (id < 1)
            {
                return false;
            }
            return Module1.sfcls_Remove(pGdb, id) > 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SyncMetadata()
        {
            if ((CSFeatureCls*) this.m_native == null)
            {
                return false;
            }
            // Only a positive result from fou counts as success.
            int num = Module1.fou((CSFeatureCls*) this.m_native);
            if (num <= 0)
            {
                return false;
            }
            return true;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            if (b)
            {
                // The finally block disposes the holder through IDisposable even when returning
                // the class to the pool throws.
                try
                {
                    this.ReleaseFeatureResources();
                }
                finally
                {
                    ((IDisposable) this.m_native).Dispose();
                }
            }
        }

        public virtual unsafe IntPtr Handle
        {
            get
            {
                IntPtr ptr2 = new IntPtr((void*) (CSFeatureCls*) this.m_native);
                return ptr2;
            }
        }

        public virtual XClsType ClsType
        {
            get
            {
                return XClsType.SFCls;
            }
        }

        /// <summary>
        /// A new, unopened feature class of the given database; its native object is created here and
        /// freed with this object.
        /// </summary>
        public unsafe SFeatureCls(DataBase gdb)
        {
            this.m_gdb = (gdb == null) ? null : (CGDataBase*) gdb.Handle.ToPointer();
            // With a null gdb, m_gdb stays null, and open, create, append and update fail until
            // Open(url) supplies a database.
            this.m_native = new SFeatureHandle(Module1.gdb_New<CSFeatureCls>());
        }

        /// <summary>
        /// Wraps a native feature class owned elsewhere (an opened layer, an analysis result); disposing
        /// this object does not free it.
        /// </summary>
        public unsafe SFeatureCls(IntPtr handle)
        {
            this.m_native = new SFeatureHandle((CSFeatureCls*) handle.ToPointer());
            // m_isOpeByUrl stays false, so Dispose does not return this class to the pool.
            this.m_native.SetFreeFlag(false);
            // A zero handle leaves m_gdb null, so the guarded operations fail instead of calling
            // into a null class.
            this.m_gdb = (handle == IntPtr.Zero) ? null : Module1.sfcls_GetGDataBase((CSFeatureCls*) this.m_native);
        }

        private unsafe CAttributeSpace* AttSpace
        {
            // Reinterprets the native class pointer as an attribute space without a null check.
            // The attribute members pass it straight to Module1 helpers.
            get { return (CAttributeSpace*) (void*) (CSFeatureCls*) this.m_native; }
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
                if ((CSFeatureCls*) this.m_native == null)
                {
                    return string.Empty;
                }
                sbyte* text = Module1.gdb_NewText();
                // The buffer from gdb_NewText is filled up to GDB_TEXT_LEN and then turned into
                // the returned string by gdb_TakeText.
                Module1.sfcls_GetURL((CSFeatureCls*) this.m_native, text, Module1.GDB_TEXT_LEN);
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
                // Read-modify-write: a fresh record is fetched, renamed and written back, and a
                // failed write is not reported. Null or empty names are ignored.
                SFClsInfo info = this.ClsInfo as SFClsInfo;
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
                if ((CSFeatureCls*) this.m_native == null)
                {
                    return null;
                }
                SFClsInfo info = new SFClsInfo();
                // gdb_Kept receives both the fresh record and the native result and decides what
                // is returned.
                return Module1.gdb_Kept(info, Module1.sfcls_GetClsInfo((CSFeatureCls*) this.m_native, (FClsRecord*) info.Handle.ToPointer()));
            }
        }

        /// <summary>
        /// Writes a changed class record back to the database; the setters below go through it.
        /// </summary>
        private unsafe bool UpdateClsInfo(SFClsInfo info)
        {
            if ((CSFeatureCls*) this.m_native == null || info == null)
            {
                return false;
            }
            // Only a positive native result counts as success.
            return Module1.sfcls_UpdateClsInfo((CSFeatureCls*) this.m_native, (FClsRecord*) info.Handle.ToPointer()) > 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Open(string url)
        {
            CSFeatureCls* p = (CSFeatureCls*) Module1.gdb_PoolOpen(url);
            if (p == null)
            {
                return false;
            }
            // The pool owns the opened class: the holder stops freeing it, and Dispose hands it back.
            this.m_native.Attach(p);
            this.m_native.SetFreeFlag(false);
            this.m_isOpeByUrl = true;
            // The database comes from the opened class, so an object made with a null database
            // becomes usable.
            this.m_gdb = Module1.sfcls_GetGDataBase(p);
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Open(int id, int verID)
        {
            if ((this.m_gdb == null) || ((CSFeatureCls*) this.m_native == null) || (id <= 0))
            {
                return false;
            }
            // Versions below 1 are raised to 1; IDs of 0 or less already failed above.
            if (verID < 1)
            {
                verID = 1;
            }
            return Module1.sfcls_Open((CSFeatureCls*) this.m_native, this.m_gdb, id, verID) > 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool HasOpen()
        {
            if ((this.m_gdb == null) || ((CSFeatureCls*) this.m_native == null))
            {
                return false;
            }
            // Only an exact 1 counts as open.
            return Module1.sfcls_HasOpen((CSFeatureCls*) this.m_native) == 1;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Close()
        {
            // A class that is not open is left untouched.
            if (!this.HasOpen())
            {
                return false;
            }
            int num;
            if (this.m_isOpeByUrl)
            {
                // A class from the pool goes back to the pool, and the holder drops the pointer.
                num = Module1.ObjectPool_Close((void*) (CSFeatureCls*) this.m_native, true);
                this.m_isOpeByUrl = false;
                // The flag was cleared first, so a later Dispose does not hand the class to the
                // pool a second time.
                this.m_native.Detach();
            }
            else
            {
                // A directly opened or borrowed class is closed natively, and a positive result is
                // success.
                num = Module1.sfcls_Close((CSFeatureCls*) this.m_native);
            }
            return num > 0;
        }

        public virtual int DsID
        {
            get
            {
                // 0 whenever ClsInfo yields null.
                IXClsInfo info = this.ClsInfo;
                return (info == null) ? 0 : info.DsID;
            }
            set
            {
                SFClsInfo info = this.ClsInfo as SFClsInfo;
                // Negative values are ignored and 0 is written.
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
                SFClsInfo info = this.ClsInfo as SFClsInfo;
                return (info == null) ? string.Empty : info.AliasName;
            }
            set
            {
                SFClsInfo info = this.ClsInfo as SFClsInfo;
                // Null is ignored but an empty alias is written, unlike ClsName.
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
                SFClsInfo info = this.ClsInfo as SFClsInfo;
                return (info == null) ? string.Empty : info.ModelName;
            }
            set
            {
                SFClsInfo info = this.ClsInfo as SFClsInfo;
                // Only null is rejected, as for AliasName.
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
                SFClsInfo info = this.ClsInfo as SFClsInfo;
                return (info == null) ? 0 : info.SrID;
            }
            set
            {
                // Any value is written without a range check; ScaleX and ScaleY follow the same
                // path.
                SFClsInfo info = this.ClsInfo as SFClsInfo;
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
                SFClsInfo info = this.ClsInfo as SFClsInfo;
                return (info == null) ? 0.0 : info.XScale;
            }
            set
            {
                SFClsInfo info = this.ClsInfo as SFClsInfo;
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
                SFClsInfo info = this.ClsInfo as SFClsInfo;
                return (info == null) ? 0.0 : info.YScale;
            }
            set
            {
                SFClsInfo info = this.ClsInfo as SFClsInfo;
                if (info == null)
                {
                    return;
                }
                info.YScale = value;
                this.UpdateClsInfo(info);
            }
        }

        /// <summary>
        /// The kind of geometry the class holds (point, line, region).
        /// </summary>
        public virtual unsafe GeomType GeomType
        {
            get
            {
                if ((CSFeatureCls*) this.m_native == null)
                {
                    return GeomType.Unknown;
                }
                // The native value is cast straight to GeomType.
                return (GeomType) Module1.sfcls_GetGeomType((CSFeatureCls*) this.m_native);
            }
        }

        public virtual unsafe Rect Range
        {
            get
            {
                if ((CSFeatureCls*) this.m_native == null)
                {
                    return null;
                }
                Rect rc = new Rect();
                // On a native result of 0 or less the rectangle is disposed and null returned, so
                // callers never get an unfilled Rect.
                if (Module1.sfcls_GetRange((CSFeatureCls*) this.m_native, (D_RECT*) rc.Handle.ToPointer()) <= 0)
                {
                    rc.Dispose();
                    return null;
                }
                return rc;
            }
        }

        /// <summary>
        /// Count and the attribute members below use AttSpace as it stands, with no check of their
        /// own.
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

        public virtual unsafe RecordSet Select(QueryDef def) => Module1.gdb_Select(this.AttSpace, def, XClsType.SFCls);

        public virtual unsafe long Append(IGeometry geom, Record rcd, GeomInfo info)
        {
            // Only geom is required. rcd and info go to their handle helpers as given, and the
            // result of sfcls_Append is returned unchanged.
            if ((this.m_gdb == null) || ((CSFeatureCls*) this.m_native == null) || ((object) geom == null))
            {
                return 0L;
            }
            return Module1.sfcls_Append((CSFeatureCls*) this.m_native, Module1.gdb_GeomHandle(geom), Module1.gdb_RecordHandle(rcd), Module1.gdb_InfoHandle(info));
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Update(long oid, IGeometry geom, Record rcd, GeomInfo info)
        {
            // Unlike Append, geom may be null here, while object IDs below 1 fail.
            if ((this.m_gdb == null) || ((CSFeatureCls*) this.m_native == null) || (oid < 1L))
            {
                return false;
            }
            // A null part is left as it is in the class.
            return Module1.sfcls_Update((CSFeatureCls*) this.m_native, oid, Module1.gdb_GeomHandle(geom), Module1.gdb_RecordHandle(rcd), Module1.gdb_InfoHandle(info)) > 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool UpdateAtt(long oid, Record rcd) => Module1.gdb_UpdateAtt(this.AttSpace, oid, rcd);

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool UpdateInfo(long oid, GeomInfo inf)
        {
            // Needs a native class, an ID of at least 1 and an info object; m_gdb is not checked
            // here.
            if (((CSFeatureCls*) this.m_native == null) || (oid < 1L) || ((object) inf == null))
            {
                return false;
            }
            return Module1.sfcls_UpdateInfo((CSFeatureCls*) this.m_native, oid, Module1.gdb_InfoHandle(inf)) > 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Delete(long oid) => Module1.gdb_Delete(this.AttSpace, oid);

        public virtual unsafe IGeometry GetGeometry(long oid)
        {
            if (((CSFeatureCls*) this.m_native == null) || (oid < 1L))
            {
                return null;
            }
            // An empty geometry of the stored type is made here and filled by the class.
            IGeometry geom = Module1.gdb_NewGeometry((GeometryType) Module1.sfcls_GetGeometryType((CSFeatureCls*) this.m_native, oid));
            // Null when gdb_NewGeometry makes nothing for the stored type.
            if ((object) geom == null)
            {
                return null;
            }
            // If the fill fails, the new geometry is dropped and null returned. The type was read
            // per object ID, unlike GetInfo.
            if (Module1.sfcls_GetGeometry((CSFeatureCls*) this.m_native, oid, Module1.gdb_GeomHandle(geom)) <= 0)
            {
                return null;
            }
            return geom;
        }

        public virtual unsafe Record GetAtt(long oid) => Module1.gdb_GetAtt(this.AttSpace, oid);

        public virtual unsafe GeomInfo GetInfo(long oid)
        {
            if (((CSFeatureCls*) this.m_native == null) || (oid < 1L))
            {
                return null;
            }
            // The info object is chosen by the class-wide GeomType rather than per object and then
            // filled natively; null if either step fails.
            GeomInfo info = Module1.gdb_NewGeomInfo(this.GeomType);
            if ((object) info == null)
            {
                return null;
            }
            if (Module1.sfcls_GetInfo((CSFeatureCls*) this.m_native, oid, Module1.gdb_InfoHandle(info)) <= 0)
            {
                return null;
            }
            return info;
        }

        public virtual unsafe Rect GetRect(long oid)
        {
            if (((CSFeatureCls*) this.m_native == null) || (oid < 1L))
            {
                return null;
            }
            Rect rc = new Rect();
            // The rectangle is disposed and null returned when the native call fails. IDs below 1
            // get null before any call.
            if (Module1.sfcls_GetRect((CSFeatureCls*) this.m_native, oid, (D_RECT*) rc.Handle.ToPointer()) <= 0)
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
    }
}
