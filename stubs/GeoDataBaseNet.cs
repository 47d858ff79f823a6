// Stand-in for the native GIS kernel: the network, geocoding, raster and conversion natives of the geodatabase.
// Objects the code creates are zeroed memory of their size; what only keeps and hands back what it was given
// (records, lists, strings) keeps it here; whatever the kernel would compute gives the neutral result.
using System;
using System.Runtime.InteropServices;

// ---- network classes and their analysis ----
internal struct CGeomNetCls { public XClsOpen open; }
internal struct CClnNetSolver { }
internal struct CClnPathAnaly { }
internal struct CClnFlowPathAnaly { }
internal struct CClnFlowAnaly { }
internal struct CClnResAllocAnaly { }
internal struct CClnConnectAnaly { }
internal struct CClnDeliverAnaly { }
internal struct CClnLocateAnaly { }
internal struct CClnLoopAnaly { }
internal struct CClnTraceAnaly { }
internal struct CPathWgtParam { }
internal struct ElementList { }

/// <summary>The solvers of one analysis, as inner_GetBasePtr lists them (cum clears, cuo appends).</summary>
internal unsafe struct SolverPointerArray
{
    public int count;
    public fixed long items[16];
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct NetElem_Geom_stru { }
[StructLayout(LayoutKind.Sequential, Size = 272)]
internal struct NET_FLGstruct { }
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct NET_FCLS_EXT_stru { }
[StructLayout(LayoutKind.Sequential, Size = 9)]
internal struct NET_FEATURECLS_stru { }
[StructLayout(LayoutKind.Sequential, Size = 28)]
internal struct NET_LAYER_stru { }
[StructLayout(LayoutKind.Sequential, Size = 139)]
internal struct NET_WEIGHT_stru { }
[StructLayout(LayoutKind.Sequential, Size = 144)]
internal struct NET_WEIGHTFLD_stru { }

/// <summary>A list of ints (edges, nodes, flags): the items and their count.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 4, Size = 12)]
internal unsafe struct NativeIntArray
{
    public int* items;
    public int count;
}

/// <summary>A connected part: three int lists, edges at 0, nodes at 12 and flags at 24.</summary>
[StructLayout(LayoutKind.Sequential, Size = 36)]
internal struct CONN_PARTstruct { }

// Resource allocation: the centre record (53 bytes), the node and edge records (36 and 37 bytes) and the
// result, which holds the centre at 0, the node list at 56 and the edge list at 68.
[StructLayout(LayoutKind.Sequential, Size = 53)]
internal struct ResCenterInf_stru { }
[StructLayout(LayoutKind.Sequential, Size = 36)]
internal struct ResStopInf_stru { }
[StructLayout(LayoutKind.Sequential, Size = 37)]
internal struct ResLineInf_stru { }
[StructLayout(LayoutKind.Sequential, Size = 80)]
internal struct ALLOC_INFstruct { }

/// <summary>A list of node records: the records, one after another, and their count.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 4, Size = 12)]
internal unsafe struct dr
{
    public ResStopInf_stru* items;
    public int count;
}

/// <summary>A list of edge records: the records, one after another, and their count.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 4, Size = 12)]
internal unsafe struct dt
{
    public ResLineInf_stru* items;
    public int count;
}

// ---- linear referencing ----
internal struct CRouteCreator { }
internal struct CRouteCalibrator { }
internal struct CRouteLocator { }
internal struct CEventSrcCreator { }
internal struct CEventGeoprocessor { }
internal struct CEventSource { }
[StructLayout(LayoutKind.Sequential, Size = 108)]
internal struct EventSourceInf { }
[StructLayout(LayoutKind.Sequential, Size = 216)]
internal struct EventSrcResInf { }
[StructLayout(LayoutKind.Sequential, Size = 48)]
internal struct RouteMeasureLocation { }

// ---- geocoding and address bases ----
internal struct CGeoCodeCls { }

/// <summary>Geocoding engine settings: the ID at 0, the name at 4, the owner at 132, the cross text at 192.</summary>
[StructLayout(LayoutKind.Explicit, Size = 256)]
internal struct GCD_ENGINEStru
{
    [FieldOffset(162)] public int RefTbID;
    [FieldOffset(166)] public int AliasTbID;
    [FieldOffset(170)] public int AlterTblID;
    [FieldOffset(174)] public int WordBaseID;
    [FieldOffset(178)] public short ModeFormType;
    [FieldOffset(180)] public short ModeForm;
    [FieldOffset(182)] public short Type;
    [FieldOffset(184)] public float LowCScore;
    [FieldOffset(188)] public float LowMScore;
}

/// <summary>A model element: the form at 0, the name at 2, the description at 82; Load and Save use 596 bytes.</summary>
[StructLayout(LayoutKind.Explicit, Size = 608)]
internal struct GCD_MODELEMINFOStru
{
    [FieldOffset(0)] public short ModeForm;
    [FieldOffset(596)] public float Score;
    [FieldOffset(600)] public int Peculiar;
    [FieldOffset(604)] public short IsWant;
    [FieldOffset(606)] public short IsIndexFld;
}

[StructLayout(LayoutKind.Sequential, Size = 176)]
internal struct GCD_MATCHADDRINFOStru { }
[StructLayout(LayoutKind.Sequential, Size = 323)]
internal struct LANGESEGSTANDStru { }

/// <summary>An address grade record, 176 bytes.</summary>
internal unsafe struct AddrBase_Grade
{
    public short iGrade;
    public int iAddrBaseID;
    public fixed sbyte szName[64];
    public float fScore;
    public fixed int iParentGrades[12];
    public fixed int iChildGrades[12];
    public int iIsNeed;
}

/// <summary>An address class definition, 5320 bytes: names in 512-byte slots (3 fixed, 5 road, 2 alias).</summary>
internal unsafe struct AddrBase_XCls
{
    public int iAddrBaseID;
    public int iAddrXclsID;
    public int iAddrXclsType;
    public int iAliasTblID;
    public int iAliasXclsID;
    public int iRoadDPTblID;
    public int iTblID;
    public short iGrade;
    public fixed sbyte szStdTblName[128];
    public fixed sbyte szFixedFldArr[1536];
    public fixed sbyte szRoadFldArr[2560];
    public fixed sbyte szAliasFldArr[1024];
    public fixed int iIDFIDs[10];
}

/// <summary>The native address base; every operation is the kernel's and reports failure here.</summary>
internal unsafe struct CAddrBaseCls
{
    public int GetClsID() => 0;
    public void SetClsName(sbyte* name) { }
    public int HasOpen() => 0;
    public int Close() => 0;
    public int DeleteTbl(int tblID) => 0;
    public int DelAddrRcd(int tblID, int rcdID) => 0;
    public int SetParentRelation(int tblID, int rcdID, int tblIDPar, int rcdIDPar) => 0;
    public int SetTblName(int tblID, sbyte* name) => 0;
    public int DeleteAliasName(int rcdID) => 0;
    public int UpdateAliasName(int rcdID, sbyte* name) => 0;
}

// ---- raster ----
internal struct CRasCatalog { }
internal struct CRasDataSet { }
internal enum MSIMGTYPE { }
internal enum MSRSAccess { }
internal enum MSRSDataType
{
    MSDType_Unknown = 0,
    MSDType_Byte = 1,
    MSDType_UInt16 = 2,
    MSDType_SInt16 = 3,
    MSDType_UInt32 = 4,
    MSDType_Int32 = 5,
    MSDType_Float32 = 6,
    MSDType_Float64 = 7,
    MSDType_CInt16 = 8,
    MSDType_CInt32 = 9,
    MSDType_CFloat32 = 10,
    MSDType_CFloat64 = 11,
    MSDType_UInt1 = 12,
    MSDType_UInt4 = 13,
}

/// <summary>Red, green, blue and alpha weights, four shorts.</summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct MSRSColorEntry { }

[StructLayout(LayoutKind.Sequential, Size = 56)]
internal struct NativeGcp { }

internal struct RASImgDispInfo
{
    public sbyte dispType;
    public short rbandNo;
    public short gbandNo;
    public short bbandNo;
}

internal unsafe struct NativeAoi
{
    public int nAOINo;
    public int nNums;
    public fixed sbyte acAOIName[128];
    public byte R;
    public byte G;
    public byte B;
    public int dwAttri;
    public fixed sbyte acAttDes[128];
    public fixed sbyte acReserved[384];
}

// ---- conversion ----
/// <summary>The converter: the IDs of the open classes it converts from and to (-1: none).</summary>
internal struct CMPDConv
{
    public int src;
    public int dest;
}
internal struct CMPDCCallBackProc { }

/// <summary>The converter's callbacks: function pointers to the managed delegates.</summary>
internal struct MPDCallbackNative
{
    public IntPtr pfnCvtInfo;
    public IntPtr pfnLogInfo;
    public IntPtr pfnCustomEvent;
}

/// <summary>A native string: its own copy of the text, or null when empty.</summary>
internal unsafe struct StdString
{
    public sbyte* str;
}

internal struct GmlStrStru
{
    public StdString gmlStr;
    public StdString gmlXsdStr;
}

/// <summary>A native string inside a parameter block (28 bytes there).</summary>
[StructLayout(LayoutKind.Sequential, Size = 28)]
internal unsafe struct da
{
    public sbyte* str;
}

/// <summary>A list of strings (20 bytes in its block): the copies and their count.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 4, Size = 20)]
internal unsafe struct CStringArray
{
    public sbyte** items;
    public int count;
}

/// <summary>Text conversion parameters; strings at 636, 664, 760, 788, 820, names at 724, types at 744.</summary>
[StructLayout(LayoutKind.Sequential, Size = 860)]
internal struct MPDC_TXT_PARAM { }

/// <summary>A conversion table: separator at 0, field count at 4, field array at 12, table names at 16.</summary>
[StructLayout(LayoutKind.Sequential, Size = 36)]
internal struct MPDCTableInfo { }

[StructLayout(LayoutKind.Sequential, Size = 136)]
internal struct FieldInfo { }

internal unsafe partial class Module1
{
    // ---- network class: kernel ----
    internal static int elc(CGeomNetCls* native) => GdbCatalogue.Close(&native->open);
    internal static int eld(CGeomNetCls* native) => GdbCatalogue.HasOpen(&native->open);
    internal static void ele(CGeomNetCls* native, sbyte* name) { }
    internal static int elj(CGeomNetCls* native, int nod, NetElem_Geom_stru* geom) => 0;
    internal static int elr(CGeomNetCls* native, int fClsID, long fID) => 0;
    internal static int emb(CGeomNetCls* native, int fClsID, long fID) => 0;
    internal static int emc(CGeomNetCls* native, int edge, int toNod) => 0;
    internal static int emd(CGeomNetCls* native, int edge, int fromNod) => 0;
    internal static int emg(CGeomNetCls* native, double tolerance) => 0;
    internal static int fjl(CGeomNetCls* native) => 0;
    internal static int fjo(CGeomNetCls* native, sbyte elemType, int elemID, int parElemID) => 0;
    internal static int fjp(CGeomNetCls* native, sbyte elemType, int elemID, int parElemID) => 0;
    internal static int fjw(CGeomNetCls* native, int clsid, sbyte asComplex) => 0;
    internal static void fjx(CGeomNetCls* native, int fClsID, NET_FCLS_EXT_stru* ext) { }
    internal static int fjy(CGeomNetCls* native, int layerID, sbyte* name) => 0;
    internal static int fjz(CGeomNetCls* native, int layerID) => 0;
    internal static int fka(CGeomNetCls* native, sbyte* name) => 0;
    internal static int fkb(CGeomNetCls* native, int layerID, sbyte* name, int nameLen) => 0;
    internal static int fki(CGDataBase* gdb, int clsID, int verID) => 0;
    internal static int fkj(CGDataBase* gdb, int clsID) => 0;
    internal static int fkk(CGeomNetCls* native, int edge, double ewgt) => 0;
    internal static int fkl(CGeomNetCls* native, int edge, double ewgt) => 0;
    internal static int fko(CGeomNetCls* native, int nod, double nwgt) => 0;
    internal static int fkr(CGeomNetCls* native, int elemID) => 0;
    internal static int fks(CGeomNetCls* native, int elemID) => 0;
    internal static int fkv(CGeomNetCls* native, int nod, int edge0, int edge1, double tWgt) => 0;
    internal static int flh(CGeomNetCls* native, int clsid) => 0;
    internal static int flk(CGeomNetCls* native, int clsid, sbyte* name, int len) => 0;
    internal static int fll(CGeomNetCls* native, int clsid, sbyte* name, int len) => 0;
    internal static int flm(CGeomNetCls* native, int clsid, sbyte* name, int len) => 0;
    internal static int fln(CGeomNetCls* native, int clsid, sbyte* name) => 0;
    internal static int flo(CGeomNetCls* native, int clsid, sbyte* name) => 0;
    internal static int flp(CGeomNetCls* native, int clsid, sbyte* name) => 0;
    internal static int fls(CGeomNetCls* native, int elemID, double demand) => 0;
    internal static int flt(CGeomNetCls* native, int elemID, double demand) => 0;
    internal static int flz(CGeomNetCls* native, CGDataBase* gdb, int id, int ver) => GdbCatalogue.Open(&native->open, gdb, (int)RalteTec.GeoDataBase.XClsType.GNet, id);
    internal static int fme(CGeomNetCls* native, int id) => 0;
    internal static int fmf(CGeomNetCls* native, int wgtid, int fClsid, sbyte* fldname) => 0;
    internal static int fmg(CGeomNetCls* native, int wgtid, int fClsid, sbyte* fldname) => 0;
    internal static int fmj(CGeomNetCls* native, int id) => 0;
    internal static int fmk(CGeomNetCls* native, sbyte* name, sbyte type, sbyte wtype, sbyte size) => 0;
    internal static int fml(CGeomNetCls* native, sbyte* name, sbyte type, sbyte wtype, sbyte size) => 0;
    internal static int GeomNet_GetClsID(CGeomNetCls* native) => 0;
    internal static int GeomNet_GetNearNod(CGeomNetCls* native, D_DOT* pos, double distance) => 0;
    internal static int GeomNet_GetNodPos(CGeomNetCls* native, int nod, D_DOT* pos) => 0;
    internal static int GeomNet_GetEdgeDots(CGeomNetCls* native, int edge, D_DOT** dots) => 0;
    internal static int GeomNet_Remove(CGDataBase* gdb, int clsID) => GdbCatalogue.Remove(gdb, (int)RalteTec.GeoDataBase.XClsType.GNet, clsID);
    /// <summary>Keeps the network class in the catalogue and opens it; building its topology is the kernel's, so it has no nodes or edges.</summary>
    internal static int GeomNet_Create(CGeomNetCls* native, CGDataBase* gdb, sbyte* name, double tolerance, int flag, int dsID, NET_FEATURECLS_stru* features, int nFeature, NET_WEIGHT_stru* weights, int nWeight, NET_WEIGHTFLD_stru* weightFlds, int nWeightFld)
        => GdbCatalogue.Create(&native->open, gdb, (int)RalteTec.GeoDataBase.XClsType.GNet, name, dsID, 0, null);

    // ---- analysis: the solvers are the kernel's; their list is kept ----
    internal static void eko(CClnTraceAnaly* solver) { }
    internal static void ekp(CClnLoopAnaly* solver) { }
    internal static void ekq(CClnLocateAnaly* solver) { }
    internal static void ekr(CClnDeliverAnaly* solver) { }
    internal static void eks(CClnConnectAnaly* solver) { }
    internal static void ekt(CClnResAllocAnaly* solver) { }
    internal static void eku(CClnFlowAnaly* solver) { }
    internal static void ekv(CClnFlowPathAnaly* solver) { }
    internal static void ekw(CClnPathAnaly* solver) { }
    internal static int fig(CClnResAllocAnaly* solver, ALLOC_INFstruct* info) => 0;
    internal static int fir(CClnFlowAnaly* solver) => 0;
    internal static int fis(CClnFlowAnaly* solver) => 0;
    internal static void fit(CClnNetSolver* solver) { }
    internal static void fiu(CClnNetSolver* solver) { }
    internal static void fjf(CClnNetSolver* solver, ElementList* barriers) { }
    internal static void fjg(CClnNetSolver* solver, ElementList* flags) { }
    internal static void ClnNetSolver_SetNetCls(CClnNetSolver* solver, CGeomNetCls* net) { }

    /// <summary>Empties a flag or barrier list (nothing is kept in one here); the count removed.</summary>
    internal static int cus(ElementList* list) => 0;

    /// <summary>Deletes a flag or barrier list.</summary>
    internal static void* ctg(ElementList* list, uint flags)
    {
        @delete(list);
        return list;
    }

    internal static void cum(SolverPointerArray* array)
    {
        array->count = 0;
    }

    internal static void cuo(SolverPointerArray* array, CClnNetSolver* solver)
    {
        if (array->count < 16)
        {
            array->items[array->count++] = (long)solver;
        }
    }

    internal static int SolverPointerArray_GetCount(SolverPointerArray* array) => array->count;

    internal static CClnNetSolver* SolverPointerArray_GetAt(SolverPointerArray* array, int index)
        => index >= 0 && index < array->count ? (CClnNetSolver*)array->items[index] : null;

    // ---- resource allocation records ----
    /// <summary>Appends a copy of a node record to a list.</summary>
    internal static void dfr(dr* list, ResStopInf_stru* record)
    {
        if (list == null || record == null) return;
        list->items = (ResStopInf_stru*)ListAppend(list->items, list->count, record, 36);
        list->count++;
    }

    /// <summary>Appends a copy of an edge record to a list.</summary>
    internal static void dfv(dt* list, ResLineInf_stru* record)
    {
        if (list == null || record == null) return;
        list->items = (ResLineInf_stru*)ListAppend(list->items, list->count, record, 37);
        list->count++;
    }

    internal static int ResStopList_GetCount(dr* list) => list == null ? 0 : list->count;
    internal static ResStopInf_stru* ResStopList_GetAt(dr* list, int index) => (ResStopInf_stru*)((byte*)list->items + index * 36);
    internal static int ResLineList_GetCount(dt* list) => list == null ? 0 : list->count;
    internal static ResLineInf_stru* ResLineList_GetAt(dt* list, int index) => (ResLineInf_stru*)((byte*)list->items + index * 37);

    /// <summary>Copies a result: the centre, and both lists as copies of their own.</summary>
    internal static void dfl(ALLOC_INFstruct* dest, ALLOC_INFstruct* src)
    {
        if (dest == null || src == null || dest == src) return;
        AllocInfClearLists(dest);
        memcpy(dest, src, 56);
        dr* srcNodes = (dr*)((byte*)src + 56);
        dt* srcEdges = (dt*)((byte*)src + 68);
        for (int i = 0; i < srcNodes->count; i++) dfr((dr*)((byte*)dest + 56), ResStopList_GetAt(srcNodes, i));
        for (int i = 0; i < srcEdges->count; i++) dfv((dt*)((byte*)dest + 68), ResLineList_GetAt(srcEdges, i));
    }

    /// <summary>Deletes a result with its lists.</summary>
    internal static void ctv(ALLOC_INFstruct* info, uint flags)
    {
        if (info == null) return;
        AllocInfClearLists(info);
        @delete(info);
    }

    private static void AllocInfClearLists(ALLOC_INFstruct* info)
    {
        dr* nodes = (dr*)((byte*)info + 56);
        dt* edges = (dt*)((byte*)info + 68);
        free(nodes->items);
        nodes->items = null;
        nodes->count = 0;
        free(edges->items);
        edges->items = null;
        edges->count = 0;
    }

    /// <summary>A new block holding the count records of items followed by a copy of record; items is freed.</summary>
    private static void* ListAppend(void* items, int count, void* record, int size)
    {
        byte* grown = (byte*)malloc((uint)((count + 1) * size));
        if (count > 0) memcpy(grown, items, (uint)(count * size));
        memcpy(grown + count * size, record, (uint)size);
        free(items);
        return grown;
    }

    // ---- int lists and connected parts ----
    internal static int GetIntArrayCount(NativeIntArray* array) => array == null ? 0 : array->count;
    internal static int GetIntArrayItem(NativeIntArray* array, int i) => array->items[i];
    internal static int intArray_size(NativeIntArray* array) => GetIntArrayCount(array);
    internal static int intArray_get(NativeIntArray* array, int i) => GetIntArrayItem(array, i);

    /// <summary>Copies a connected part: its three lists as copies of their own.</summary>
    internal static void CopyConnectPart(CONN_PARTstruct* dest, CONN_PARTstruct* src)
    {
        if (dest == null || src == null || dest == src) return;
        for (int k = 0; k < 3; k++)
        {
            NativeIntArray* d = (NativeIntArray*)((byte*)dest + 12 * k);
            NativeIntArray* s = (NativeIntArray*)((byte*)src + 12 * k);
            free(d->items);
            d->items = null;
            d->count = s->count;
            if (s->count > 0)
            {
                d->items = (int*)malloc((uint)(s->count * 4));
                memcpy(d->items, s->items, (uint)(s->count * 4));
            }
        }
    }

    /// <summary>Deletes a connected part with its lists.</summary>
    internal static void DestroyConnectPart(CONN_PARTstruct* part, int flags)
    {
        if (part == null) return;
        for (int k = 0; k < 3; k++)
        {
            free(((NativeIntArray*)((byte*)part + 12 * k))->items);
        }
        @delete(part);
    }

    // ---- linear referencing: kernel ----
    internal static int EventSourceGetInf(CEventSource* source, EventSourceInf* inf) => 0;
    internal static int EventSourceGetLocation(CEventSource* source, int oID, RouteMeasureLocation* loc) => 0;
    internal static int EventSourceIsReady(CEventSource* source) => 0;
    internal static int EventSourceLocateEvent(CEventSource* source, int oID, CGeomBase* geom) => 0;
    internal static int LocatePointAlongRoutes(void* creator) => 0;
    internal static int LocateLineAlongRoutes(void* creator) => 0;
    internal static int LocatePolygonAlongRoutes(void* creator) => 0;
    internal static int GetOutEvtInf(void* creator, EventSrcResInf* inf) => 0;
    internal static int Concatenate(void* geoprocessor) => 0;
    internal static int Dissolve(void* geoprocessor) => 0;
    internal static int Intersect(void* geoprocessor) => 0;
    internal static int Union(void* geoprocessor) => 0;
    internal static int GetOutEvent(void* geoprocessor, CEventSource* source, EventSourceInf* inf) => 0;
    internal static int release(void* geoprocessor) => 0;

    // ---- geocoding: kernel ----
    internal static void gcds_CaudaOffset(CGeoCodeCls* gcd, double value) { }
    internal static int gcds_Close(CGeoCodeCls* gcd) => 0;
    internal static void gcds_Cross(CGeoCodeCls* gcd, sbyte* value) { }
    internal static int gcds_DelLangeSeg(CGDataBase* gdb, sbyte* elemName) => 0;
    internal static int gcds_DelModeElem(CGDataBase* gdb, int type) => 0;
    internal static void gcds_EdgeOffset(CGeoCodeCls* gcd, double value) { }
    internal static void gcds_EngineName(CGeoCodeCls* gcd, sbyte* value) { }
    internal static int gcds_GetEngineInfo(CGeoCodeCls* gcd, GCD_ENGINEStru* info) => 0;
    internal static int gcds_HasOpen(CGeoCodeCls* gcd) => 0;
    internal static void gcds_IsLengthPerc(CGeoCodeCls* gcd, int value) { }
    internal static void gcds_IsRefID(CGeoCodeCls* gcd, int value) { }
    internal static void gcds_IsStandAddr(CGeoCodeCls* gcd, int value) { }
    internal static void gcds_IsXY(CGeoCodeCls* gcd, int value) { }
    internal static void gcds_LowCScore(CGeoCodeCls* gcd, float value) { }
    internal static void gcds_LowMScore(CGeoCodeCls* gcd, float value) { }
    internal static int gcds_Open(CGeoCodeCls* gcd, CGDataBase* gdb, int gcdid) => 0;
    internal static int gcds_Remove(CGDataBase* gdb, int id) => 0;

    // ---- raster: kernel (0 is success for the ms* functions, so a failure is -1) ----
    internal static int fei(CRasCatalog* catalog) => 0;
    internal static int rsCloseCatalog(CRasCatalog* catalog) => 0;
    internal static int rsDeleteAllItem(CRasCatalog* catalog) => 0;
    internal static int rsDeleteCatalog(CGDataBase* gdb, int id) => 0;
    internal static int rsDeleteDataSet(CGDataBase* gdb, int id) => 0;
    internal static int rsDeleteItem(CRasCatalog* catalog, int index) => 0;
    internal static int rsDeleteItemByName(CRasCatalog* catalog, sbyte* name) => 0;
    internal static int rsGetCatalogInfo(CRasCatalog* catalog, X_CLS_RCAT* info) => 0;
    internal static int rsSaveCatalogAs(CRasCatalog* catalog, CGDataBase* gdb, sbyte* name) => 0;
    internal static int rsGetCatalogID(CRasCatalog* catalog) => 0;
    internal static int rsGetDataSetID(void* dataSet) => 0;
    internal static void rsSetClsName(CGDataBase* gdb, int clsID, int clsType, sbyte* name) { }
    internal static void msRSClose(void* dataSet) { }
    internal static int msRSGetRasterXSize(void* dataSet) => 0;
    internal static int msRSGetRasterYSize(void* dataSet) => 0;
    internal static int msRSGetRasterCount(void* dataSet) => 0;
    internal static MSRSDataType msRSGetDatasetType(void* dataSet) => 0;
    internal static MSIMGTYPE msRSGetImgType(void* dataSet) => 0;
    internal static double msRSGetResolutionX(void* dataSet) => 0;
    internal static double msRSGetResolutionY(void* dataSet) => 0;
    internal static int msRSGetMapRange(void* dataSet, D_RECT* range) => -1;
    internal static int msRSGetImgDispRGBNo(void* dataSet, RASImgDispInfo* info) => -1;
    internal static int msRSSetImgDispRGBNo(void* dataSet, RASImgDispInfo info) => -1;
    internal static int msSetDefaultDispBandNo(void* dataSet) => -1;
    internal static void* msRSGetDatasetColorTable(void* dataSet) => null;
    internal static int msRSGetColorEntryCount(void* colorTable) => 0;
    internal static MSRSColorEntry* msRSGetColorEntry(void* colorTable, int i) => null;
    internal static int msRSGetGCPCount(void* dataSet) => 0;
    internal static NativeGcp* msRSGetGCPs(void* dataSet) => null;
    // A dataset keeps a copy of the AOIs it is given: their count at 0, their block at 8.
    internal static int msRSGetAOICount(void* dataSet) => dataSet == null ? 0 : *(int*)dataSet;
    internal static NativeAoi* msRSGetAOIs(void* dataSet) => dataSet == null ? null : *(NativeAoi**)((byte*)dataSet + 8);
    internal static int msRSSetAOIs(void* dataSet, NativeAoi* aois, int count)
    {
        if (dataSet == null) return -1;
        NativeAoi* kept = (NativeAoi*)@new((uint)(sizeof(NativeAoi) * Math.Max(count, 1)));
        memcpy(kept, aois, (uint)(sizeof(NativeAoi) * count));
        free(msRSGetAOIs(dataSet));
        *(NativeAoi**)((byte*)dataSet + 8) = kept;
        *(int*)dataSet = count;
        return 0;
    }
    internal static void* msRSGetRasterBand(void* dataSet, int bandNo) => null;
    internal static MSRSAccess msRSGetRasterAccess(void* band) => 0;
    internal static int msRSGetOverviewCount(void* band) => 0;
    internal static double msRSGetRasterNoDataValue(void* band, int success) => 0;
    internal static double msRSGetRasterNoDataValue(void* band, int* success) => 0;
    internal static int msRSCalRasterStatistics(void* band, int step) => -1;
    internal static int msRSGetRasterStatistics(void* band, double* min, double* max, double* mean, double* stdDev) => -1;
    internal static int msRSGetRasterEntropy(void* band, double* entropy) => -1;
    internal static int msRSGetBlockSize(void* band, int* xSize, int* ySize) => -1;
    internal static int msRSGetPixelValue(void* band, int x, int y, double* value) => -1;
    internal static int msRSGetRasterHistogram(void* band, double dfMin, double dfMax, int nBuckets, int* histogram, int includeOutOfRange, int approxOK) => -1;
    internal static int msRSOpenPyramidLayer(void* dataSet, short layerNo) => -1;
    internal static int msRSClosePyramidLayer(void* dataSet) => -1;
    internal static int msCopyCoordinateInfo(void* src, void* dest, int y, int x) => -1;
    internal static int msCopyProjectionInfo(void* src, void* dest) => -1;
    internal static int msCopyAllAOIInfo(void* src, void* dest) => -1;
    internal static int msComImgAdaptiveALayer(void* dataSet, int bandNo, ushort* remap, uint* hist) => -1;
    internal static int msComImgEqualizeALayer(void* dataSet, int bandNo, ushort* remap, uint* hist) => -1;
    internal static int msComImgInvertALayer(void* dataSet, int bandNo, ushort* remap, int grayLt, int grayRt, float x, float y, uint* hist) => -1;
    internal static int msComImgLinearALayer(void* dataSet, int bandNo, ushort* remap, int grayLt, int grayRt, float x, float y, uint* hist) => -1;
    internal static int msComImgNoneALayer(void* dataSet, int bandNo, ushort* remap) => -1;
    internal static int msComImgNormalizeALayer(void* dataSet, int bandNo, ushort* remap, float halfWidth, uint* hist) => -1;
    internal static int msComImgRootALayer(void* dataSet, int bandNo, ushort* remap, int grayLt, int grayRt, float x, float y, uint* hist) => -1;
    internal static int msComImgSquareALayer(void* dataSet, int bandNo, ushort* remap, int grayLt, int grayRt, float x, float y, uint* hist) => -1;
    internal static int _FlushInstance(void* rasterAdapter) => -1;
    internal static void _ReleaseRasterAdaptInstance(void* rasterAdapter) { }
    internal static int v7x_rsSetCell(void* rasterAdapter, short bandNo, int rowNo, int colNo, double value) => -1;

    // ---- raster records: copies are kept ----
    /// <summary>Copies count AOI records; 0 is success.</summary>
    internal static int msCopyAois(NativeAoi* dest, NativeAoi* src, uint count)
    {
        if (dest == null || src == null) return -1;
        memcpy(dest, src, (uint)sizeof(NativeAoi) * count);
        return 0;
    }

    /// <summary>Frees a block of count AOI records.</summary>
    internal static void msFreeAois(NativeAoi* aois, uint count) => free(aois);

    /// <summary>A new block holding copies of count control points.</summary>
    internal static NativeGcp* msRSDuplicateGCPs(int count, NativeGcp* src)
    {
        if (src == null || count < 1) return null;
        NativeGcp* copy = (NativeGcp*)@new((uint)(sizeof(NativeGcp) * count));
        memcpy(copy, src, (uint)(sizeof(NativeGcp) * count));
        return copy;
    }

    // ---- conversion: kernel; between classes of the local server there are no features to copy, so it succeeds ----
    internal static int _OpenSource1(CMPDConv* conv, short ai) => -1;
    internal static int _OpenSource1(CMPDConv* conv, CSFeatureCls* cls) => GdbCatalogue.ConvOpen(&conv->src, (XClsOpen*)cls);
    internal static int _OpenSource1(CMPDConv* conv, CAnnotationCls* cls) => GdbCatalogue.ConvOpen(&conv->src, (XClsOpen*)cls);
    internal static int _OpenSource1(CMPDConv* conv, CObjectCls* cls) => GdbCatalogue.ConvOpen(&conv->src, (XClsOpen*)cls);
    internal static int _OpenSource1(CMPDConv* conv, NativeCadCls* cls) => -1;
    internal static int _OpenSource1(CMPDConv* conv, CGeomNetCls* cls) => -1;
    internal static int _OpenSource1(CMPDConv* conv, sbyte* srcData) => -1;
    internal static int _OpenDestination1(CMPDConv* conv, CSFeatureCls* pnt, CSFeatureCls* lin, CSFeatureCls* reg, CAnnotationCls* ann) => -1;
    internal static int _OpenDestination1(CMPDConv* conv, short ai) => -1;
    internal static int _OpenDestination1(CMPDConv* conv, CSFeatureCls* cls) => GdbCatalogue.ConvOpen(&conv->dest, (XClsOpen*)cls);
    internal static int _OpenDestination1(CMPDConv* conv, CAnnotationCls* cls) => GdbCatalogue.ConvOpen(&conv->dest, (XClsOpen*)cls);
    internal static int _OpenDestination1(CMPDConv* conv, CObjectCls* cls) => GdbCatalogue.ConvOpen(&conv->dest, (XClsOpen*)cls);
    internal static int _OpenDestination1(CMPDConv* conv, NativeCadCls* cls) => -1;
    internal static int _OpenDestination1(CMPDConv* conv, CGeomNetCls* cls) => -1;
    internal static int _OpenDestination1(CMPDConv* conv, sbyte* dstData) => -1;
    internal static int _Convert1(CMPDConv* conv) => conv->src > 0 && conv->dest > 0 ? 1 : -1;
    internal static int _Close1(CMPDConv* conv) => -1;
    internal static int _SetCopyMode1(CMPDConv* conv) => -1;
    internal static int _SetAppendMode1(CMPDConv* conv) => -1;
    internal static int _SetOption1(CMPDConv* conv, int optType, int optVal) => -1;
    internal static int _SetProcessCallback1(CMPDConv* conv, CMPDCCallBackProc* proc) => -1;
    internal static int _GetSourceAttStru1(CMPDConv* conv, CATT_STRU* stru) => -1;
    internal static int _GetDestAttStru1(CMPDConv* conv, CATT_STRU* stru) => -1;
    internal static int _GetSourceObjCount1(CMPDConv* conv) => -1;
    internal static int _GetDestObjCount1(CMPDConv* conv) => -1;
    internal static int _GetSourceInfo1(CMPDConv* conv, int infoType, sbyte* buffer, int len) => -1;
    internal static int _GetDestInfo1(CMPDConv* conv, int infoType, sbyte* buffer, int len) => -1;
    internal static sbyte* _GetFieldTypeName(short fieldType) => null;
    internal static int _GetSourcePara(int projTrans, MAP_SRSstruct* srs) => 0;
    internal static int _GetDestinationPara(int projTrans, MAP_SRSstruct* srs) => 0;
    internal static void __DeleteProjTransCls(int projTrans) { }

    // ---- conversion records: what is given is kept ----
    internal static void operator_delete_scalar(void* p) => @delete(p);

    private static sbyte* emptyText;

    /// <summary>The text of a native string; an empty string when none was assigned.</summary>
    internal static sbyte* StdString_CStr(StdString* s)
    {
        if (s->str != null) return s->str;
        if (emptyText == null) emptyText = (sbyte*)@new(1);
        return emptyText;
    }

    /// <summary>Replaces the text of a native string by a copy of text.</summary>
    internal static void StdString_Assign(StdString* s, sbyte* text)
    {
        sbyte* copy = null;
        if (text != null)
        {
            copy = (sbyte*)malloc(strlen(text) + 1);
            strcpy(copy, text);
        }
        free(s->str);
        s->str = copy;
    }

    /// <summary>Frees the text of a native string.</summary>
    internal static void StdString_Free(StdString* s)
    {
        free(s->str);
        s->str = null;
    }

    internal static sbyte* da_c_str(da* s) => StdString_CStr((StdString*)s);
    internal static void da_assign_cstr(da* s, sbyte* text) => StdString_Assign((StdString*)s, text);

    /// <summary>Empties a list of strings.</summary>
    internal static void InitArrayString(CStringArray* array)
    {
        for (int i = 0; i < array->count; i++) free(array->items[i]);
        free(array->items);
        array->items = null;
        array->count = 0;
    }

    /// <summary>Appends a copy of text to a list of strings.</summary>
    internal static void AddArrayString(CStringArray* array, sbyte* text)
    {
        sbyte** grown = (sbyte**)malloc((uint)((array->count + 1) * sizeof(sbyte*)));
        if (array->count > 0) memcpy(grown, array->items, (uint)(array->count * sizeof(sbyte*)));
        sbyte* copy = null;
        if (text != null)
        {
            copy = (sbyte*)malloc(strlen(text) + 1);
            strcpy(copy, text);
        }
        grown[array->count] = copy;
        free(array->items);
        array->items = grown;
        array->count++;
    }

    /// <summary>Deletes a conversion table with its list of table names.</summary>
    internal static void __Delete_TableInfo(MPDCTableInfo* table)
    {
        if (table == null) return;
        InitArrayString((CStringArray*)((byte*)table + 16));
        @delete(table);
    }
}
