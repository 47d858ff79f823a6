using System;
using System.Collections.Generic;
using RalteTec.GeoDataBase;
using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Att;
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoObjects.Info;

/// <summary>
/// Glue of the geodatabase classes between their managed objects and the native kernel: empty managed
/// objects for the kernel to fill, the native pointers behind managed arguments, and string lists
/// copied across.
/// </summary>
internal unsafe partial class Module1
{
    /// <summary>Size of the text buffers the kernel writes names and messages into.</summary>
    internal const int GDB_TEXT_LEN = 512;

    /// <summary>
    /// An empty managed geometry of the given type, for the kernel to fill through its handle; null for
    /// a type that has no geometry class.
    /// </summary>
    internal static IGeometry gdb_NewGeometry(GeometryType type)
    {
        switch (type)
        {
            case GeometryType.Point: return new GeoPoint();
            case GeometryType.Points: return new GeoPoints();
            case GeometryType.Cir: return new GeoCir();
            case GeometryType.Cir3: return new GeoCir3();
            case GeometryType.Ellipse: return new GeoEllipse();
            case GeometryType.Arc: return new GeoArc();
            case GeometryType.Arc3: return new GeoArc3();
            case GeometryType.Rect: return new GeoRect();
            case GeometryType.Rect1: return new GeoRect1();
            case GeometryType.Spline: return new GeoSpline();
            case GeometryType.Bezier: return new GeoBezier();
            case GeometryType.VarLine: return new GeoVarLine();
            case GeometryType.Lines: return new GeoLines();
            case GeometryType.Polygon: return new GeoPolygon();
            case GeometryType.Polygons: return new GeoPolygons();
            case GeometryType.Anno: return new GeoAnno();
            case GeometryType.Anysurface: return new RalteTec.GeoObjects.Geometry3D.GeoAnySurface();
            case GeometryType.Multisurface: return new RalteTec.GeoObjects.Geometry3D.GeoMultiSurface();
            case GeometryType.Anyentity: return new RalteTec.GeoObjects.Geometry3D.GeoAnyEntity();
            case GeometryType.Multientity: return new RalteTec.GeoObjects.Geometry3D.GeoMultiEntity();
            default: return null;
        }
    }

    /// <summary>An empty graphic info record of the given kind; null for a kind that has none.</summary>
    internal static GeomInfo gdb_NewGeomInfo(GeomType type)
    {
        switch (type)
        {
            case GeomType.Pnt: return new PntInfo();
            case GeomType.Lin: return new LinInfo();
            case GeomType.Reg: return new RegInfo();
            case GeomType.Surface: return new SurfaceInfo();
            case GeomType.Entity: return new EntityInfo();
            default: return null;
        }
    }

    /// <summary>An empty annotation info record of the given annotation type; null for an unknown type.</summary>
    internal static AnnInfo gdb_NewAnnInfo(AnnType type)
    {
        switch (type)
        {
            case AnnType.Text: return new TextAnnInfo();
            case AnnType.HTML: return new HTMLAnnInfo();
            case AnnType.Arc: return new ArcAnnInfo();
            case AnnType.CirCle: return new CircleAnnInfo();
            case AnnType.Image: return new ImageAnnInfo();
            default: return null;
        }
    }

    /// <summary>The native record behind a graphic info object, or null for none.</summary>
    internal static void* gdb_InfoHandle(GeomInfo info)
    {
        IntPtr h = IntPtr.Zero;
        if (info is PntInfo pnt) h = pnt.Handle;
        else if (info is LinInfo lin) h = lin.Handle;
        else if (info is RegInfo reg) h = reg.Handle;
        else if (info is SurfaceInfo sur) h = sur.Handle;
        else if (info is EntityInfo ent) h = ent.Handle;
        else if (info is PntInfo3D pnt3) h = pnt3.Handle;
        else if (info is LinInfo3D lin3) h = lin3.Handle;
        else if (info is AnnInfo ann) h = ann.Handle;
        return h.ToPointer();
    }

    internal static CGeomBase* gdb_GeomHandle(IGeometry geom)
    {
        return geom == null ? null : (CGeomBase*)geom.Handle.ToPointer();
    }

    internal static CRecord* gdb_RecordHandle(Record rcd)
    {
        return rcd == null ? null : (CRecord*)rcd.Handle.ToPointer();
    }

    internal static CGisQueryDef* gdb_QueryHandle(QueryDef def)
    {
        return def == null ? null : (CGisQueryDef*)def.Handle.ToPointer();
    }

    internal static XClsSet* gdb_SetHandle(RecordSet set)
    {
        return set == null ? null : (XClsSet*)set.Handle.ToPointer();
    }

    /// <summary>A native text, or the empty string for none.</summary>
    internal static string gdb_String(sbyte* text)
    {
        return text == null ? string.Empty : new string(text);
    }

    /// <summary>A zeroed text buffer of GDB_TEXT_LEN bytes for the kernel to write into; free it with free.</summary>
    internal static sbyte* gdb_NewText()
    {
        return (sbyte*)@new((uint)GDB_TEXT_LEN);
    }

    /// <summary>Reads a text buffer from gdb_NewText and frees it.</summary>
    internal static string gdb_TakeText(sbyte* text)
    {
        string s = gdb_String(text);
        free(text);
        return s;
    }

    /// <summary>
    /// Copies the strings into a native array of ANSI strings (a null entry for a null string); free it
    /// with gdb_FreeStringArray.
    /// </summary>
    internal static sbyte** gdb_NewStringArray(List<string> list)
    {
        int n = list == null ? 0 : list.Count;
        sbyte** arr = (sbyte**)@new((uint)(Math.Max(n, 1) * sizeof(sbyte*)));
        for (int i = 0; i < n; i++)
        {
            arr[i] = list[i] == null ? null : ManagedString2UnmanagedStringA(list[i]);
        }
        return arr;
    }

    internal static void gdb_FreeStringArray(sbyte** arr, int n)
    {
        if (arr == null) return;
        for (int i = 0; i < n; i++)
        {
            if (arr[i] != null) free(arr[i]);
        }
        free(arr);
    }

    /// <summary>Creates a zeroed native object of type T, as the kernel's operator new does.</summary>
    internal static T* gdb_New<T>() where T : unmanaged
    {
        return (T*)@new((uint)sizeof(T));
    }

    /// <summary>A holder's free step: deletes the held pointer while the free flag is set.</summary>
    internal static void gdb_FreeHeld<T>(ref T* ptr, bool bFree) where T : unmanaged
    {
        if (bFree && ptr != null)
        {
            delete((void*)ptr);
            ptr = null;
        }
    }

    /// <summary>A holder's Attach: takes t over, deleting the pointer it replaces; false for a null t (the holder then detaches).</summary>
    internal static bool gdb_AttachHeld<T>(ref T* ptr, T* t) where T : unmanaged
    {
        if (t == null) return false;
        if (ptr != t)
        {
            delete((void*)ptr);
            ptr = t;
        }
        return true;
    }

    // ---- attribute space: what the feature, annotation, object, CAD and relation classes share (the
    // kernel's CAttributeSpace base). Each takes the class's space, null while it has no native class,
    // and then gives the neutral result. ----

    /// <summary>Opens a class by URL through the object pool; null for an empty URL or when it does not open.</summary>
    internal static void* gdb_PoolOpen(string url)
    {
        if (string.IsNullOrEmpty(url)) return null;
        sbyte* c = ManagedString2UnmanagedStringA(url);
        if (c == null) return null;
        void* p = ObjectPool_Open(c, 0);
        dyb((void*)c);
        return p;
    }

    /// <summary>The ID of a class of the given type, by ID (int) or name (string); 0 when there is none.</summary>
    internal static int gdb_XClsID(DataBase gdb, object xclsVal, XClsType type, out CGDataBase* pGdb)
    {
        pGdb = null;
        if ((gdb == null) || (xclsVal == null)) return 0;
        pGdb = (CGDataBase*)gdb.Handle.ToPointer();
        if (pGdb == null) return 0;
        int id = 0;
        if (xclsVal is string)
        {
            sbyte* c = ManagedString2UnmanagedStringA((string)xclsVal);
            if (c == null) return 0;
            id = dyv(pGdb, (short)type, c);
            dyb((void*)c);
        }
        else if (xclsVal is int)
        {
            id = (int)xclsVal;
        }
        return id;
    }

    /// <summary>Keeps an object the native call filled (ret above 0); otherwise disposes it and gives null.</summary>
    internal static T gdb_Kept<T>(T obj, int ret) where T : class, IDisposable
    {
        if (ret <= 0)
        {
            obj.Dispose();
            return null;
        }
        return obj;
    }

    /// <summary>A copy of the class's database, for its GDataBase; null when it has none.</summary>
    internal static DataBase gdb_CopyDataBase(CGDataBase* gdb)
    {
        if (gdb == null) return null;
        // The returned DataBase holds its own copy of the native database.
        DataBase db = new DataBase();
        X_GDataBase_Copy((CGDataBase*)db.Handle.ToPointer(), gdb);
        return db;
    }

    internal static int gdb_ObjCount(CAttributeSpace* space)
    {
        return space == null ? 0 : cls_GetObjCount(space);
    }

    internal static void gdb_SetFields(CAttributeSpace* space, Fields flds)
    {
        if (space == null || flds == null) return;
        cls_SetAttStru(space, (CATT_STRU*)flds.Handle.ToPointer());
    }

    internal static bool gdb_HasSubType(CAttributeSpace* space)
    {
        return space != null && cls_HasSubType(space) > 0;
    }

    internal static int gdb_SubTypeFldIndex(CAttributeSpace* space)
    {
        return space == null ? -1 : cls_GetSubTypeFldIndex(space);
    }

    internal static int gdb_DefSubTypeCode(CAttributeSpace* space)
    {
        return space == null ? -1 : cls_GetDefSubTypeCode(space);
    }

    internal static void gdb_SetDefSubTypeCode(CAttributeSpace* space, int code)
    {
        if (space != null) cls_SetDefSubTypeCode(space, code);
    }

    internal static bool gdb_Clear(CAttributeSpace* space)
    {
        return space != null && cls_Clear(space) > 0;
    }

    internal static bool gdb_UpdateAtt(CAttributeSpace* space, long oid, Record rcd)
    {
        if (space == null || oid < 1L || (object)rcd == null) return false;
        return cls_UpdateAtt(space, oid, gdb_RecordHandle(rcd)) > 0;
    }

    internal static bool gdb_Delete(CAttributeSpace* space, long oid)
    {
        return space != null && oid >= 1L && cls_Delete(space, oid) > 0;
    }

    internal static bool gdb_CopySet(CAttributeSpace* space, RecordSet xset)
    {
        return space != null && xset != null && cls_CopySet(space, gdb_SetHandle(xset)) > 0;
    }

    internal static bool gdb_AddSet(CAttributeSpace* space, RecordSet xset)
    {
        return space != null && xset != null && cls_AddSet(space, gdb_SetHandle(xset)) > 0;
    }

    internal static bool gdb_SubSet(CAttributeSpace* space, RecordSet xset)
    {
        return space != null && xset != null && cls_SubSet(space, gdb_SetHandle(xset)) > 0;
    }

    internal static bool gdb_DelSubType(CAttributeSpace* space, int code)
    {
        return space != null && cls_DelSubType(space, code) > 0;
    }

    /// <summary>The class's field list, copied into a new Fields; null when the class has none.</summary>
    internal static Fields gdb_GetFields(CAttributeSpace* space)
    {
        if (space == null) return null;
        Fields flds = new Fields();
        return gdb_Kept(flds, cls_GetAttStru(space, (CATT_STRU*)flds.Handle.ToPointer()));
    }

    /// <summary>The attributes of one object, read into a new Record; null when there is no such object.</summary>
    internal static Record gdb_GetAtt(CAttributeSpace* space, long oid)
    {
        if (space == null || oid < 1L) return null;
        Record rcd = new Record();
        return gdb_Kept(rcd, cls_GetAtt(space, oid, (CRecord*)rcd.Handle.ToPointer()));
    }

    /// <summary>Runs a query (all objects for a null one) and wraps the result set; null when nothing came back.</summary>
    internal static RecordSet gdb_Select(CAttributeSpace* space, QueryDef def, XClsType type)
    {
        if (space == null) return null;
        XClsSet* set = cls_Select(space, gdb_QueryHandle(def));
        if (set == null) return null;
        return new RecordSet(set, (int)type);
    }

    internal static List<AttIndexInfo> gdb_AttIndexList(CAttributeSpace* space)
    {
        if (space == null) return null;
        List<AttIndexInfo> list = new List<AttIndexInfo>();
        int n = cls_GetAttIndexCount(space);
        for (int i = 0; i < n; i++)
        {
            sbyte* name = gdb_NewText();
            sbyte* table = gdb_NewText();
            sbyte* owner = gdb_NewText();
            sbyte* keys = gdb_NewText();
            sbyte* desc = gdb_NewText();
            int ok = cls_GetAttIndexInfo(space, i, name, table, owner, keys, desc, GDB_TEXT_LEN);
            AttIndexInfo info = new AttIndexInfo();
            info.IndexName = gdb_TakeText(name);
            info.TableName = gdb_TakeText(table);
            info.TableOwner = gdb_TakeText(owner);
            info.IndexKeys = gdb_TakeText(keys);
            info.Desicribe = gdb_TakeText(desc);
            if (ok > 0) list.Add(info);
        }
        return list;
    }

    internal static bool gdb_CreateAttIndex(CAttributeSpace* space, string indexName, List<string> indexFieldList, AttIndexType indexType, bool isClustered, bool isPad, int fillFactor, out string error)
    {
        error = null;
        if (space == null || string.IsNullOrEmpty(indexName) || indexFieldList == null || indexFieldList.Count == 0)
        {
            return false;
        }
        sbyte* name = ManagedString2UnmanagedStringA(indexName);
        sbyte** flds = gdb_NewStringArray(indexFieldList);
        sbyte* err = gdb_NewText();
        int ret = cls_CreateAttIndex(space, name, flds, indexFieldList.Count, (int)indexType, isClustered ? 1 : 0, isPad ? 1 : 0, fillFactor, err, GDB_TEXT_LEN);
        error = gdb_TakeText(err);
        gdb_FreeStringArray(flds, indexFieldList.Count);
        free(name);
        return ret > 0;
    }

    internal static bool gdb_CreateAttIndex(CAttributeSpace* space, List<string> fldNames, bool isUnique, bool isClustered)
    {
        if (space == null || fldNames == null || fldNames.Count == 0)
        {
            return false;
        }
        sbyte** flds = gdb_NewStringArray(fldNames);
        int ret = cls_CreateAttIndexEx(space, flds, fldNames.Count, isUnique ? 1 : 0, isClustered ? 1 : 0);
        gdb_FreeStringArray(flds, fldNames.Count);
        return ret > 0;
    }

    internal static bool gdb_DropAttIndex(CAttributeSpace* space, string indexName, out string error)
    {
        error = null;
        if (space == null || string.IsNullOrEmpty(indexName))
        {
            return false;
        }
        sbyte* name = ManagedString2UnmanagedStringA(indexName);
        sbyte* err = gdb_NewText();
        int ret = cls_DropAttIndex(space, name, err, GDB_TEXT_LEN);
        error = gdb_TakeText(err);
        free(name);
        return ret > 0;
    }

    internal static string gdb_SubTypeFieldName(CAttributeSpace* space)
    {
        if (space == null) return null;
        sbyte* text = gdb_NewText();
        cls_GetSubTypeFldName(space, text, GDB_TEXT_LEN);
        return gdb_TakeText(text);
    }

    internal static void gdb_SetSubTypeFieldName(CAttributeSpace* space, string name)
    {
        if (space == null || name == null) return;
        sbyte* text = ManagedString2UnmanagedStringA(name);
        cls_SetSubTypeFldName(space, text);
        free(text);
    }

    internal static SubTypes gdb_GetSubTypes(CAttributeSpace* space)
    {
        if (space == null) return null;
        SubTypes types = new SubTypes();
        return gdb_Kept(types, cls_GetSubTypes(space, (CSubTypes*)types.Handle.ToPointer()));
    }

    internal static string gdb_GetSubTypeName(CAttributeSpace* space, int code)
    {
        if (space == null) return null;
        sbyte* text = gdb_NewText();
        int ret = cls_GetSubTypeName(space, code, text, GDB_TEXT_LEN);
        string name = gdb_TakeText(text);
        return ret > 0 ? name : null;
    }

    internal static bool gdb_AppendSubType(CAttributeSpace* space, SubType item)
    {
        if (space == null || item == null) return false;
        sbyte* name = ManagedString2UnmanagedStringA(item.name ?? string.Empty);
        int ret = cls_AppendSubType(space, item.Code, name);
        free(name);
        return ret > 0;
    }

    /// <summary>The default value of a field for a subtype, as the text the class keeps; null when none is set.</summary>
    internal static object gdb_GetDefValBySubType(CAttributeSpace* space, int code, string fldName)
    {
        if (space == null || string.IsNullOrEmpty(fldName)) return null;
        sbyte* fld = ManagedString2UnmanagedStringA(fldName);
        sbyte* text = gdb_NewText();
        int ret = cls_GetDefValBySubType(space, code, fld, text, GDB_TEXT_LEN);
        string val = gdb_TakeText(text);
        free(fld);
        return ret > 0 ? val : null;
    }

    internal static bool gdb_SetDefValBySubType(CAttributeSpace* space, int code, string fldName, object obj)
    {
        if (space == null || string.IsNullOrEmpty(fldName)) return false;
        sbyte* fld = ManagedString2UnmanagedStringA(fldName);
        // A null value clears the default; any other value is passed as its text.
        sbyte* val = obj == null ? null : ManagedString2UnmanagedStringA(Convert.ToString(obj, System.Globalization.CultureInfo.InvariantCulture));
        int ret = cls_SetDefValBySubType(space, code, fld, val);
        if (val != null) free(val);
        free(fld);
        return ret > 0;
    }

    internal static int gdb_GetDmnBySubType(CAttributeSpace* space, int code, string fldName)
    {
        if (space == null || string.IsNullOrEmpty(fldName)) return -1;
        sbyte* fld = ManagedString2UnmanagedStringA(fldName);
        int dmn = cls_GetDmnBySubType(space, code, fld);
        free(fld);
        return dmn;
    }

    internal static bool gdb_SetDmnBySubType(CAttributeSpace* space, int code, string fldName, int dmnID)
    {
        if (space == null || string.IsNullOrEmpty(fldName)) return false;
        sbyte* fld = ManagedString2UnmanagedStringA(fldName);
        int ret = cls_SetDmnBySubType(space, code, fld, dmnID);
        free(fld);
        return ret > 0;
    }

    internal static List<int> gdb_Relations(CAttributeSpace* space)
    {
        if (space == null) return null;
        List<int> list = new List<int>();
        int n = cls_GetRelCount(space);
        for (int i = 0; i < n; i++)
        {
            list.Add(cls_GetRelID(space, i));
        }
        return list;
    }

    internal static List<RuleError> gdb_ValidateRule(CAttributeSpace* space, int ruleID)
    {
        if (space == null) return null;
        List<RuleError> list = new List<RuleError>();
        int n = cls_ValidateRule(space, ruleID);
        for (int i = 0; i < n; i++)
        {
            long oid = 0;
            uint rule = 0;
            int clsType = 0;
            if (cls_GetRuleError(space, i, &oid, &rule, &clsType) > 0)
            {
                RuleError err = new RuleError();
                err.OID = oid;
                err.ruleID = rule;
                err.clsIDType = (RuleClsIDType)clsType;
                list.Add(err);
            }
        }
        return list;
    }

    /// <summary>A domain's binary form; an empty array when there is no domain or nothing to save.</summary>
    internal static byte[] dmn_SaveBytes(DomainHandle* dmn)
    {
        if (dmn == null)
        {
            return new byte[0];
        }
        sbyte* buf = null;
        int len = dmn_Save(dmn, &buf);
        byte[] b = new byte[len > 0 ? len : 0];
        if (buf != null)
        {
            if (len > 0)
            {
                System.Runtime.InteropServices.Marshal.Copy((IntPtr)buf, b, 0, len);
            }
            free(buf);
        }
        return b;
    }

    /// <summary>Loads a domain from its binary form; false without a domain or bytes.</summary>
    internal static bool dmn_LoadBytes(DomainHandle* dmn, byte[] b)
    {
        if (dmn == null || b == null || b.Length == 0)
        {
            return false;
        }
        fixed (byte* p = b)
        {
            return dmn_Load(dmn, (sbyte*)p, b.Length) > 0;
        }
    }
}
