// Stand-in for the native GIS kernel: native structs and functions that the code calls and no file defines,
// declared from their call sites. A kernel function gives the neutral result and changes nothing, except the
// local server's catalogue natives, which keep it through LocalServer.cs.
/// <summary>Fixed-length ANSI text fields of the class records, read and written through their address.</summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 30)]
internal struct NativeText30 { }
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 128)]
internal struct NativeText128 { }
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 256)]
internal struct NativeText256 { }
/// <summary>A packed time stamp of a class record: year, then month/day/hour bits, minute and second.</summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, Size = 6)]
internal struct XCLS_DATETIME
{
    public short year;
    public ushort bits;
    public sbyte min;
    public sbyte sec;
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, Size = 240)]
internal unsafe struct AddressBase_InfoStru
{
    public int sign;
    public NativeText128 name;
    public NativeText30 owner;
    public int cls_num;
    public int bSplit;
    public fixed int alias[4];
    public fixed int grades[12];
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, Size = 487)]
internal unsafe struct CadClsStruct
{
    public int m_CLSID;
    public fixed sbyte m_chClsName[128];
    public fixed sbyte m_chUserName[30];
    public int m_DSID;
    public int m_SRID;
    public fixed sbyte m_chAliasName[128];
    public fixed sbyte m_chModelName[64];
    public XCLS_DATETIME m_DateCreate;
    public XCLS_DATETIME m_DateModify;
    public fixed sbyte m_chSubTypeField[32];
}
internal struct CAnnotationCls { public XClsOpen open; }
public struct CAttributeSpace { }
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, Size = 292)]
internal struct CAttRule { }
internal struct CBaseCallbackNative { }
internal struct CDataStore { }
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, Size = 280)]
internal struct CE2eRule { }
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, Size = 297)]
internal struct CE2jRule { }
/// <summary>The kernel's database object: the name of the open database (empty: not open); copying one copies its memory.</summary>
internal unsafe struct CGDataBase
{
    public fixed sbyte name[128];
    public void Assign(CGDataBase* src)
    {
        fixed (CGDataBase* self = &this)
        {
            if (src != null && src != self) Module1.memcpy(self, src, (uint)sizeof(CGDataBase));
        }
    }
    public void clone(CGDataBase* dest)
    {
        fixed (CGDataBase* self = &this)
        {
            if (dest != null && dest != self) Module1.memcpy(dest, self, (uint)sizeof(CGDataBase));
        }
    }
}
internal struct CGDBServer { public int connected; }
/// <summary>
/// A query definition: it keeps what its setters are given (the caller keeps the strings alive, as the
/// query holds their pointers) and the rectangle copied into it.
/// </summary>
internal struct CGisQueryDef
{
    public QueryDefIn data;
    public D_RECT rect;
}
internal struct CImgFile { }
/// <summary>Kind of connection of a geodatabase service; kept in one byte of CLN_SVC_INFO.</summary>
internal enum CLN_CONNECT_TYPE : sbyte
{
    CType_Custom = -1,
    CType_Local = 0,
    CType_Service = 1,
    CType_DBOracle = 2,
    CType_DBSQL = 3,
    CType_DBDm = 4,
    CType_DBSybase = 5,
    CType_DBInf = 6,
    CType_DBMySQL = 7,
    CType_DBDB2 = 8,
    CType_WebService = 9,
    CType_DBPostgre = 10,
    CType_OGC = 11,
    CType_FileSystem = 12,
    CType_DBKbx = 13,
    CType_SQLite = 14,
}
/// <summary>A service entry: 74 bytes, copied whole by SvcInfo.Clone.</summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, Size = 74)]
internal unsafe struct CLN_SVC_INFO
{
    public fixed sbyte name[32];
    public fixed sbyte dnsName[32];
    public int ipadd;
    public int port;
    public sbyte ptcType;
    public CLN_CONNECT_TYPE type;
}
/// <summary>Which system field of a map set GetSys reads.</summary>
internal enum tagMAPSET_SYS_FIELDS
{
    Combined = 1,
}
/// <summary>The kernel's map set object: its storage is the kernel, so each method gives the neutral result.</summary>
internal unsafe struct CMapSet
{
    public CGDataBase* GetDataBase() => null;
    public int Open(CGDataBase* gdb, int id, int verID) => 0;
    public int Open(sbyte* url) => 0;
    public int HasOpen() => 0;
    public int Close() => 0;
    public int GetInfo(MAPSET_INFO* info) => 0;
    public int UpdateInfo(MAPSET_INFO* info) => 0;
    public int GetURL(sbyte* buf, int len) => 0;
    public int DeleteAllFrm() => 0;
    public int DeleteFrm(int frmID, sbyte delData) => 0;
    public int ReNameFrm(int frmID, sbyte* name) => 0;
    public int GetFrmID(sbyte* name) => 0;
    public int GetFrmNum() => 0;
    public int GetFrmIDByIndex(int index) => 0;
    public int UpdateAssociate2Frm(int frmID, sbyte* url) => 0;
    public int GetDataUrl(int frmID, int layID, sbyte* buf, int len) => 0;
    public int GetLayNum() => 0;
    public int GetLayIDByIndex(int index) => 0;
    public int GetLayInfo(int layID, tagMAPSET_FCLS_INFO* info) => 0;
    public int GetLayAttDef(int layID, CATT_STRU* stru) => 0;
    public int UpdateLayInfo(int layID, tagMAPSET_FCLS_INFO* info, CATT_STRU* stru) => 0;
    public int ReNameLay(int layID, sbyte* name) => 0;
    public int DeleteLay(int layID) => 0;
    public int ExportFrmTable(sbyte* url) => 0;
    public int SeekFrm(void* dot, double tolerance) => 0;
    public int GetSys(tagMAPSET_SYS_FIELDS field) => 0;
    public int UpdateMetadata2Lay() => 0;
}
internal struct CMetaData { }
internal struct CMetaDataBase { }
internal struct CMetaDataSet { }
internal struct CMPCallback_abs { }
internal struct CMWCfgFactory { }
internal struct CObjectCls { public XClsOpen open; }
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, Size = 417)]
internal struct CONFIG_OPTION { }
internal struct COperMiddleWareCfg { }
internal struct CPolygon { }
/// <summary>The kernel's relation class object: its storage is the kernel, so each method gives the neutral result.</summary>
internal unsafe struct CRelationCls
{
    public XClsOpen open;
    public int fLoad(CGDataBase* gdb, int id, int verID) => 0;
    public int fIsOpen() => 0;
    public int fClose() => 0;
    public int fSetName(sbyte* name) => 0;
    public int fSetDSID(int dsID) => 0;
    public int fRelAddFields(int origSubType, sbyte* origFld, short destSubType, sbyte* destFld) => 0;
    public int fSynBaseInfo() => 0;
    public int fGetBaseInfo(RClsStruct* info) => 0;
    public int fGetURL(sbyte* buf, int len) => 0;
    public CGDataBase* fGetGDataBase() => null;
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, Size = 288)]
internal struct CRelRule { }
internal struct CSchema { }
internal struct CSelectToCls { }
internal struct CSFeatureCls { public XClsOpen open; }
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, Size = 288)]
internal struct CSpaRule { }
internal struct CSQLSvrInfo { }
internal struct CTNSInfo { }
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, Size = 448)]
internal struct CTopRule { }
/// <summary>
/// A batch attribute-update buffer: it keeps the structure and the field indexes it was opened with;
/// the feature values themselves are filled by the kernel.
/// </summary>
internal unsafe struct CUpdateBuf
{
    public CATT_STRU* stru;
    public short* fldIdx;
    public short fldNum;
    public int opened;
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, Size = 8)]
internal struct DomainHandle { }
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, Size = 511)]
internal struct FClsRecord { }
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, Size = 640)]
internal struct GISENV { }
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, Size = 640)]
internal struct GISENV6x { }
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, Size = 294)]
internal struct MAPSET_INFO
{
    public int sign;
    public NativeText128 name;
    public NativeText30 owner;
    public NativeText128 desc;
    public int srID;
}
internal struct NativeCadCls { public XClsOpen open; }
internal unsafe struct QueryDefIn
{
    public CATT_STRU* attstru;
    public sbyte* chattstru;
    public sbyte* chcorder;
    public sbyte* chfilter;
    public sbyte* chgorder;
    public sbyte* chinfilter;
    public sbyte* chsorder;
    public D_RECT* drc;
    public double ExtenLong;
    public uint lQueryMode;
    public int lSetOption;
    public uint lType;
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, Size = 801)]
internal struct RClsStruct { }
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, Size = 722)]
internal struct RdsClsStruct
{
    public int sign;
    public NativeText128 name;
    public NativeText30 owner;
    public int srID;
    public int rcatID;
    public NativeText128 alias;
    public NativeText128 map_mode;
    public NativeText256 desc;
    public XCLS_DATETIME create_t;
    public XCLS_DATETIME modify_t;
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, Size = 712)]
internal struct tagMAPSET_FCLS_INFO { }
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, Size = 104)]
internal struct tagMAPSET_FRM_INFO { }
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, Size = 56)]
internal struct tagMS_DISP { }
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
internal struct tagST_OID { }
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, Size = 460)]
internal struct VERSION_INFO { }
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, Size = 702)]
internal struct X_CLS_3DFCLS { }
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, Size = 702)]
internal struct X_CLS_3DFDS { }
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, Size = 505)]
internal struct X_CLS_ACLS { }
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, Size = 170)]
internal struct X_CLS_FDS { }
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, Size = 184)]
internal unsafe struct X_CLS_GNET
{
    public int m_CLSID;
    public fixed sbyte m_chClsName[128];
    public fixed sbyte m_chUserName[30];
    public int m_DSID;
    public int m_TopoNodeCLSID;
    public int m_bChangeGeom;
    public double m_dTolerance;
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, Size = 702)]
internal struct X_CLS_MDS { }
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, Size = 166)]
internal struct X_CLS_METALIB { }
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, Size = 483)]
internal struct X_CLS_OCLS { }
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, Size = 446)]
internal unsafe struct X_CLS_RCAT
{
    public int m_CLSID;
    public fixed sbyte m_chClsName[128];
    public fixed sbyte m_chUserName[30];
    public int m_SRID;
    public XCLS_DATETIME m_DateCreate;
    public XCLS_DATETIME m_DateModify;
    public fixed sbyte m_chCLSDesc[256];
}
internal struct XClsSet { }
internal unsafe partial class Module1
{
    internal static void _ufree(sbyte* ptr) => free(ptr);
    internal static int _V70_CheckFunCode(uint funkey) => default;
    internal static int _V70_GetCardNo() => default;
    internal static int _V70_GetMainFunNo() => default;
    internal static uint _V70_GetSubFunAny(uint index) => default;
    internal static short acls_ReCalcRange(CAnnotationCls* native) => default;
    internal static int acls_SyncMetadata(CAnnotationCls* arg0) => default;
    internal static void* Allocate(uint num) => @new(num);
    internal static void Asym(CGDataBase* dest, CGDataBase* src) { if (dest != null && src != null && dest != src) memcpy(dest, src, (uint)sizeof(CGDataBase)); }
    internal static void* bwk(XClsSet* native) => native;
    internal static void bwm(CE2eRule* ptr, uint flags) { if ((flags & 1u) != 0) @delete(ptr); }
    internal static void bwn(DomainHandle* ptr, uint flags) { if ((flags & 1u) != 0) @delete(ptr); }
    internal static void bwo(CBaseCallbackNative* ptr, uint flags) { if ((flags & 1u) != 0) @delete(ptr); }
    internal static void bwp(XClsSet* ptr, uint flags) { if ((flags & 1u) != 0) @delete(ptr); }
    internal static int CDataStore_Close(NativeDataStoreHandle native) => default;
    internal static int CDataStore_DelHDFile(NativeDataStoreHandle native, sbyte* pName) => default;
    internal static int CDataStore_DelHDFile(NativeDataStoreHandle native, short hdfNo) => default;
    internal static uint CDataStore_GetServerID(NativeDataStoreHandle native) => default;
    internal static int CDataStore_Open(NativeDataStoreHandle native, sbyte* pPath) => default;
    internal static int CDataStore_Remove(NativeDataStoreHandle native) => default;
    internal static void CDataStore_SetLogFlag(NativeDataStoreHandle native, sbyte arg1) { }
    internal static int CDataStore_SetSpace(NativeDataStoreHandle native) => default;
    internal static int cfg_GetDirEnv(GISENV* ptr) => default;
    internal static int cfg_GetOptionCount() => default;
    internal static int cfg_GetOptionInfo(sbyte* nameTmp, CONFIG_OPTION* ptr) => default;
    internal static int cfg_GetOptionInfo(int index, CONFIG_OPTION* ptr) => default;
    internal static int cfg_GetSvcCount() => default;
    internal static int cfg_IsSvcExist(sbyte* ptr) => default;
    internal static int CheckMiddleWareModule(sbyte* moduleFile, sbyte moduleCode) => default;
    internal static int CImgFile_BuildLevelIndex(NativeImgFileHandle native, uint size) => default;
    internal static int CImgFile_Close(NativeImgFileHandle native) => default;
    internal static int CImgFile_CompactImg(NativeImgFileHandle native) => default;
    internal static int CImgFile_DeleteAt(NativeImgFileHandle native, long id) => default;
    internal static long CImgFile_GetLastRecordNo(NativeImgFileHandle native) => default;
    internal static int CImgFile_Insert(NativeImgFileHandle native, long id, sbyte* pBuffer, int dwTmsLen) => default;
    internal static int CImgFile_InsertBlank(NativeImgFileHandle native, sbyte* pBuffer, int dwTmsLen) => default;
    internal static int CImgFile_Update(NativeImgFileHandle native, long id, sbyte* pBuffer, int dwTmsLen) => default;
    internal static int cls_BatUpdateAtt(CAttributeSpace* arg0, CUpdateBuf* arg1) => default;
    internal static void crn(std.NativeCopyable* destination, std.NativeCopyable* source) { if (destination != null && source != null && destination != source) memcpy(destination, source, (uint)sizeof(std.NativeCopyable)); }
    internal static int cwj(NativeTnsInfoHandle native) => default;
    internal static void DelCUpdateBuf(CUpdateBuf* native)
    {
        if (native == null) return;
        if (native->fldIdx != null) free(native->fldIdx);
        @delete(native);
    }
    internal static int DelDataClass(CGDataBase* arg0, int rid) => GdbCatalogue.Remove(arg0, (int)RalteTec.GeoDataBase.XClsType.RCls, rid);
    internal static void DeleteArray(sbyte* pstr) => @delete(pstr);
    internal static int dev(NativeTnsInfoHandle native, sbyte* arg1) => default;
    internal static int dew(NativeTnsInfoHandle native) => default;
    internal static void dey(NativeTnsInfoHandle native) { }
    internal static int dip(NativeSqlSvrInfoHandle native) => default;
    internal static int diq(NativeSqlSvrInfoHandle native) => default;
    internal static void dis(NativeSqlSvrInfoHandle native) { }
    internal static void dtt(CGDataBase* arg0, int xclsID, AddressBase_InfoStru* arg2) { }
    internal static CGDBServer* dxq(CGDataBase* arg0) => default;
    internal static int dxr(CGDataBase* arg0) => default;
    internal static int dxs(CGDataBase* arg0) => default;
    internal static sbyte* dxu(uint num) => (sbyte*)@new(num);
    internal static int dxz(CGDBServer* mNatve) => default;
    internal static int dya(CGDBServer* mNatve) => default;
    internal static void dyb(void* ptr) => free(ptr);
    internal static int dyv(CGDataBase* gdb, int arg1, sbyte* c) => GdbCatalogue.Find(gdb, arg1, c);
    internal static void emk(CObjectCls* native, sbyte* c) { }
    internal static void eml(CObjectCls* native, sbyte* c) { }
    internal static void emm(CObjectCls* native, int value) { }
    internal static void emn(CObjectCls* native, sbyte* c) { }
    internal static int emq(int domainItems) => default;
    internal static int emr(int domainItems, int index) => default;
    internal static int enh(int domainItems) => default;
    internal static int enj(int domainItems) => default;
    internal static void eno(int* arg0, sbyte flag) { }
    internal static void enq(int* arg0, sbyte flag) { }
    internal static int eou(int* arg0) => default;
    internal static int eoz(CMWCfgFactory* arg0, int arg1) => default;
    internal static int epd(CMWCfgFactory* arg0, sbyte* name) => default;
    internal static int epg(CMWCfgFactory* arg0) => default;
    internal static int eph(CMWCfgFactory* arg0, sbyte* arg1) => default;
    internal static int epi(CMWCfgFactory* arg0) => default;
    internal static int epj(CMWCfgFactory* arg0) => default;
    internal static int epl(COperMiddleWareCfg* arg0, int index) => default;
    internal static int epm(COperMiddleWareCfg* arg0, int iD) => default;
    internal static int epq(COperMiddleWareCfg* arg0) => default;
    internal static int eps(COperMiddleWareCfg* arg0) => default;
    internal static int ept(COperMiddleWareCfg* arg0) => default;
    internal static int epu(COperMiddleWareCfg* arg0) => default;
    internal static void eso(QueryDefHandle native, sbyte* ptInfo) { CGisQueryDef* q = native; if (q != null) q->data.chinfilter = ptInfo; }
    internal static void esp(QueryDefHandle native, uint value) { CGisQueryDef* q = native; if (q != null) q->data.lType = value; }
    internal static void esq(QueryDefHandle native, sbyte* ptOrder) { CGisQueryDef* q = native; if (q != null) q->data.chsorder = ptOrder; }
    internal static void esr(QueryDefHandle native, double value) { CGisQueryDef* q = native; if (q != null) q->data.ExtenLong = value; }
    internal static void ess(QueryDefHandle native, sbyte* ptGrpFld) { CGisQueryDef* q = native; if (q != null) q->data.chgorder = ptGrpFld; }
    /// <summary>Order field and direction; bit 0x8 of the options is ascending.</summary>
    internal static void est(QueryDefHandle native, sbyte* ptOFld, bool isAsc)
    {
        CGisQueryDef* q = native;
        if (q == null) return;
        q->data.chcorder = ptOFld;
        q->data.lSetOption = isAsc ? (q->data.lSetOption | 0x8) : (q->data.lSetOption & ~0x8);
    }
    /// <summary>Returned fields as text; bit 0x1 of the options is "with spatial data".</summary>
    internal static void esu(QueryDefHandle native, bool withspa, sbyte* ptSubFlds)
    {
        CGisQueryDef* q = native;
        if (q == null) return;
        q->data.chattstru = ptSubFlds;
        q->data.lSetOption = withspa ? (q->data.lSetOption | 0x1) : (q->data.lSetOption & ~0x1);
    }
    internal static void esv(QueryDefHandle native, bool withspa, CATT_STRU* ptAttStru)
    {
        CGisQueryDef* q = native;
        if (q == null) return;
        q->data.attstru = ptAttStru;
        q->data.lSetOption = withspa ? (q->data.lSetOption | 0x1) : (q->data.lSetOption & ~0x1);
    }
    internal static void esw(QueryDefHandle native, sbyte* ptAtt) { CGisQueryDef* q = native; if (q != null) q->data.chfilter = ptAtt; }
    internal static int euq(SelectToClsHandle native, int arg1, int selval) => default;
    internal static int eur(QueryDefHandle native, CGeomBase* t, double distance) => default;
    /// <summary>The query keeps its own copy of the rectangle and the mode.</summary>
    internal static int euu(QueryDefHandle native, D_RECT* d_rect, uint mode)
    {
        CGisQueryDef* q = native;
        if (q == null || d_rect == null) return 0;
        q->rect = *d_rect;
        q->data.drc = &q->rect;
        q->data.lQueryMode = mode;
        return 1;
    }
    internal static int euw(CGDataBase* arg0, int dsID) => default;
    internal static int eux(CGDataBase* arg0, int dsID) => GdbCatalogue.Remove(arg0, (int)RalteTec.GeoDataBase.XClsType.Fds, dsID);
    internal static int euy(CGDataBase* arg0, int dsID, int srID) => default;
    internal static int euz(CGDataBase* arg0, int dsID, sbyte* ptr) => default;
    internal static int eva(CGDataBase* arg0, sbyte* ptr, int srID) => GdbCatalogue.Add(arg0, (int)RalteTec.GeoDataBase.XClsType.Fds, ptr, 0, 0, null);
    internal static void evr(CGDataBase* arg0, int xclsID, X_CLS_FDS* arg2) { }
    internal static void evs(CGDataBase* arg0, int xclsID, FClsRecord* arg2) { }
    internal static void evt(CGDataBase* arg0, int xclsID, RdsClsStruct* arg2) { }
    internal static void evu(CGDataBase* arg0, int xclsID, RClsStruct* arg2) { }
    internal static void evv(CGDataBase* arg0, int xclsID, X_CLS_RCAT* arg2) { }
    internal static void evw(CGDataBase* arg0, int xclsID, X_CLS_OCLS* arg2) { }
    internal static void evx(CGDataBase* arg0, int xclsID, X_CLS_METALIB* arg2) { }
    internal static void evy(CGDataBase* arg0, int xclsID, MAPSET_INFO* arg2) { }
    internal static void evz(CGDataBase* arg0, int xclsID, X_CLS_GNET* arg2) { }
    internal static void ewa(CGDataBase* arg0, int xclsID, X_CLS_3DFDS* arg2) { }
    internal static void ewb(CGDataBase* arg0, int xclsID, X_CLS_3DFCLS* arg2) { }
    internal static void ewc(CGDataBase* arg0, int xclsID, CadClsStruct* arg2) { }
    internal static void ewd(CGDataBase* arg0, int xclsID, X_CLS_ACLS* arg2) { }
    internal static int exl(CGDataBase* arg0) => default;
    internal static int exm(CGDataBase* arg0) => default;
    internal static int fbh(CGDBServer* mNatve, sbyte* sname) => default;
    internal static int fbi(CGDBServer* mNatve, sbyte* sname, sbyte* sdatafile, sbyte* slogfile) => GdbCatalogue.Attach(mNatve, sname, sdatafile);
    internal static int fbj(CGDBServer* mNatve, sbyte* sname, CMPCallback_abs* arg2) => default;
    internal static int fbo(CGDBServer* mNatve, sbyte* sname) => GdbCatalogue.DBID(mNatve, GdbCatalogue.Text(sname));
    internal static int fbp(CGDataBase* database, CGDBServer* mNatve, int dbid) => GdbCatalogue.PutText(GdbCatalogue.DBName(mNatve, dbid), database->name, 128);
    internal static int fbq(CGDBServer* mNatve) => default;
    internal static int fbr(CGDBServer* mNatve, sbyte* ssvc, sbyte* suser, sbyte* spswd) => GdbCatalogue.Connect(mNatve, ssvc);
    internal static int fmu(CObjectCls* native) => default;
    internal static int fmz(CObjectCls* native) => default;
    internal static int fnd(CObjectCls* native, CGDataBase* gdb, int num, int verID) => GdbCatalogue.Open(&native->open, gdb, (int)RalteTec.GeoDataBase.XClsType.OCls, num);
    internal static int fnf(CObjectCls* native) => GdbCatalogue.Close(&native->open);
    internal static int fng(CObjectCls* native) => GdbCatalogue.HasOpen(&native->open);
    internal static int fog(CE2eRule* arg0, int clsID, int subType) => default;
    internal static void foh(CE2eRule* arg0, int value) { }
    internal static int foi(CE2eRule* arg0) => default;
    internal static int fok(CE2eRule* arg0, int index) => default;
    internal static int fol(CE2eRule* arg0) => default;
    internal static int fom(CE2eRule* arg0, int clsID, int subType) => default;
    internal static int fou(CSFeatureCls* native) => default;
    internal static void Free(void* szValue) => free(szValue);
    internal static int FreeTempGDataBase(CGDataBase* native) => default;
    internal static void FreeUnmanagedString(void* ptr1) => free(ptr1);
    internal static int GDBCancelCrypt(CGDataBase* native) => default;
    internal static int GDBCrypt(CGDataBase* native) => default;
    internal static int GDBSetCryptKey(sbyte* ptr) => default;
    internal static int GetDGClsID(CGDataBase* gdb, short clsType, sbyte* sname) => default;
    internal static QueryDefIn* GetQueryDefIn(QueryDefHandle native) { CGisQueryDef* q = native; return q == null ? null : &q->data; }
    internal static CGDataBase* GetTempGDataBase() => default;
    /// <summary>Dotted IPv4 text to an address in network byte order; INADDR_NONE (-1) when it is no address.</summary>
    internal static int inet_addr(sbyte* cp)
    {
        if (cp == null) return -1;
        string s = new string(cp);
        // Only four dotted parts, each a decimal number from 0 to 255, are read here. Winsock's
        // inet_addr also takes the one-, two- and three-part forms, and it reads parts with a
        // leading 0 as octal and with 0x as hex. This stub gives -1 for the shorter forms, and
        // reads a part such as "010" as decimal 10 where Winsock gives 8.
        string[] parts = s.Split('.');
        if (parts.Length != 4) return -1;
        byte[] b = new byte[4];
        for (int i = 0; i < 4; i++)
        {
            if (!byte.TryParse(parts[i], out b[i])) return -1;
        }
        return System.BitConverter.ToInt32(b, 0);
    }
    internal static sbyte* lstrcpyn(sbyte* dst, sbyte* src, int count) => lstrcpynA(dst, src, count);
    internal static sbyte* lstrcpynA(sbyte* dst, sbyte* src, int count)
    {
        if (dst == null || count <= 0) return dst;
        int i = 0;
        for (; i < count - 1 && src != null && src[i] != 0; i++) dst[i] = src[i];
        dst[i] = 0;
        return dst;
    }
    internal static sbyte* Malloc(uint nLen) => (sbyte*)malloc(nLen);
    internal static sbyte* ManagedString2UnmanagedString(string value) => ManagedString2UnmanagedStringA(value);
    internal static int MapSet_Copy(sbyte* pSrcurl, sbyte* pDestUrl, sbyte arg2) => default;
    internal static void MemoryFree(void* pBuffer) => free(pBuffer);
    internal static sbyte* MemoryMalloc(uint dwTmsLen) => (sbyte*)malloc(dwTmsLen);
    internal static bool MiddleWareRegist(sbyte* name, sbyte* desc, sbyte* fileKey, sbyte* managerDll, sbyte* xClsDll, sbyte* configDll) => default;
    internal static bool MiddleWareUnRegist(sbyte* name) => default;
    internal static sbyte* newarray(uint len) => (sbyte*)@new(len);
    internal static sbyte* NewArray(uint iSize) => (sbyte*)@new(iSize);
    internal static CUpdateBuf* NewCUpdateBuf() => (CUpdateBuf*)@new((uint)sizeof(CUpdateBuf));
    internal static int ntohl(int netlong) => System.Net.IPAddress.NetworkToHostOrder(netlong);
    internal static int ObjectPool_Close(void* native, bool arg1) => default;
    internal static void* ObjectPool_Create(sbyte* pstr, int arg1, int arg2) => default;
    internal static int ObjectPool_GetGDB(sbyte* pStr) => default;
    internal static int ObjectPool_GetGDBSvr(sbyte* pStr) => default;
    internal static void* ObjectPool_Open(sbyte* ptr, int arg1) => default;
    internal static int ObjectPool_XClsIsExist(sbyte* pStr) => default;
    internal static int RegsiterDataClass(CGDataBase* arg0, int rid) => default;
    internal static sbyte* rt_GetConfigDir(short dirType) => default;
    internal static int sfcls_Calc_GeomFeature(CSFeatureCls* native, long oID, int arg2, int arg3, int arg4, int arg5) => default;
    internal static int sfcls_ReCalcRange(CSFeatureCls* native) => default;
    internal static int UnRegisterDataClass(CGDataBase* arg0, int rid, int arg2) => default;
    internal static int UpdateBuf_Close(CUpdateBuf* native)
    {
        if (native == null || native->opened == 0) return 0;
        if (native->fldIdx != null) free(native->fldIdx);
        native->fldIdx = null;
        native->fldNum = 0;
        native->stru = null;
        native->opened = 0;
        return 1;
    }
    internal static CATT_STRU* UpdateBuf_GetAttStru(CUpdateBuf* native) => native == null ? null : native->stru;
    internal static short UpdateBuf_GetFldIdx(CUpdateBuf* native, int index) => (native == null || index < 0 || index >= native->fldNum) ? (short)-1 : native->fldIdx[index];
    internal static int UpdateBuf_GetFldNum(CUpdateBuf* native) => native == null ? 0 : native->fldNum;
    // The feature values are put in by the kernel's batch update, so a buffer holds none here.
    internal static int UpdateBuf_GetNum(CUpdateBuf* native) => 0;
    internal static tagST_OID* UpdateBuf_GetOID(CUpdateBuf* native, int index) => null;
    internal static sbyte* UpdateBuf_GetValBufPtr(CUpdateBuf* native) => null;
    /// <summary>Keeps the structure pointer and a copy of the field indexes (num 0: all fields).</summary>
    internal static int UpdateBuf_Open(CUpdateBuf* native, CATT_STRU* ptStru, short* ptr, short num)
    {
        if (native == null || num < 0) return 0;
        if (native->fldIdx != null) free(native->fldIdx);
        native->fldIdx = null;
        native->fldNum = 0;
        if (ptr != null && num > 0)
        {
            native->fldIdx = (short*)malloc((uint)(num * sizeof(short)));
            memcpy(native->fldIdx, ptr, (uint)(num * sizeof(short)));
            native->fldNum = num;
        }
        native->stru = ptStru;
        native->opened = 1;
        return 1;
    }
    internal static int UpdateBuf_Reset(CUpdateBuf* native) => (native == null || native->opened == 0) ? 0 : 1;
    internal static int X_DataSet_Close(CMetaDataSet* native) => default;
    internal static int X_DataSet_GetOpen(CMetaDataSet* native) => default;
    internal static void X_Free(void* pStr) => free(pStr);
    internal static void X_GDataBase_Copy(CGDataBase* dest, CGDataBase* src) { if (dest != null && src != null && dest != src) memcpy(dest, src, (uint)sizeof(CGDataBase)); }
    internal static void deallocate(void* p) => free(p);
    internal static int X_GDataBase_GetClsIDByName(CGDataBase* gdb, int mTCAT, sbyte* pName) => default;
    internal static sbyte* X_Malloc(uint len) => (sbyte*)@new(len);
    internal static int X_MetaData_Export(CMetaData* native, sbyte* pFileName) => default;
    internal static void X_MetaData_GetMetaXmlStr(CMetaData* native, sbyte* pXmlStr, int len) { }
    internal static int X_MetaData_Import(CMetaData* native, sbyte* pFileName) => default;
    internal static int X_MetaData_Update(CMetaData* native, sbyte* pXmlStr) => default;
    internal static void X_MetaDB_GetMDS(CMetaDataSet* native, X_CLS_MDS* arg1) { }
    internal static int X_MetaDS_AppendMeta(CMetaDataSet* native, CMetaData* pMetaData) => default;
    internal static int X_MetaDS_BeginMDSUpLoad(CMetaDataSet* native) => default;
    internal static int X_MetaDS_Create(CMetaDataSet* native, CMetaDataBase* mGdb, int schemaid, sbyte* pName, sbyte* pDesc) => default;
    internal static int X_MetaDS_DeleteMeta(CMetaDataSet* native, int id) => default;
    internal static int X_MetaDS_EndMDSUpLoad(CMetaDataSet* native) => default;
    internal static CMetaDataBase* X_MetaDS_GetMDB(CMetaDataSet* native) => default;
    internal static int X_MetaDS_Open(CMetaDataSet* native, CMetaDataBase* mGdb, int id) => default;
    internal static int X_MetaDS_Remove(CMetaDataSet* native, CMetaDataBase* mGdb, int id) => default;
    internal static void X_MetaDS_SetBatNum(CMetaDataSet* native, int value) { }
    internal static int X_MetaDS_UpdateMeta(CMetaDataSet* native, int id, CMetaData* pMetaData) => default;
    internal static int X_MetaDS_UpLoad(CMetaDataSet* native, CMetaData* pMtaData) => default;
    internal static int X_MetaLib_AppendSchema(CMetaDataBase* native, sbyte* pName, sbyte* pFileName, sbyte* pDesc) => default;
    internal static int X_MetaLib_Close(CMetaDataBase* native) => default;
    internal static int X_MetaLib_Create(CMetaDataBase* native, CGDataBase* gdb, sbyte* pUrl) => default;
    internal static int X_MetaLib_DeleteSchema(CMetaDataBase* native, int id) => default;
    internal static void X_MetaLib_GetDB(CMetaDataBase* native, X_CLS_METALIB* pMetaDBInfoStru) { }
    internal static CGDataBase* X_MetaLib_GetGDataBase(CMetaDataBase* mGdb) => default;
    internal static int X_MetaLib_GetState(CMetaDataBase* native) => default;
    internal static int X_MetaLib_MDSIsExist(CMetaDataBase* native, sbyte* pName) => default;
    internal static int X_MetaLib_Open(CMetaDataBase* native, CGDataBase* gdb, int id) => default;
    internal static int X_MetaLib_Remove(CMetaDataBase* native, CGDataBase* gdb, int id) => default;
    internal static int X_MetaLib_SchemeIsExist(CMetaDataBase* native, sbyte* pName) => default;
    internal static void X_MetaLib_SetName(CGDataBase* gdb, int clsID, int clsType, sbyte* pStr) { }
    internal static int X_MetaLib_UpdateMetaDSInfo(CMetaDataBase* native, int id, sbyte* pDesc) => default;
    internal static int X_MetaLib_UpdateMetaDSName(CMetaDataBase* native, int id, sbyte* pName) => default;
    internal static int X_MetaLib_UpdateMetaInfo(CMetaDataBase* mGdb, int metaid, sbyte* pDesc) => default;
    internal static int X_MetaLib_UpdateSchemaInfo(CMetaDataBase* native, int id, sbyte* pDesc) => default;
    internal static int X_MetaLib_UpdateSchemaName(CMetaDataBase* native, int id, sbyte* pName) => default;
    internal static int X_Schema_ResetPos(CSchema* native) => default;
    internal static void X_Schema_SetID(CSchema* native, int value) { }
    internal static int X_Schema_SetSchemaDoc(CSchema* native, sbyte* pBuf) => default;
}

// Kernel functions of the geodatabase classes that the glue in 002's Module1.cs and the class members
// call: the storage is the kernel, so each gives the neutral result and changes nothing; only the catalogue of
// the local server's databases (which classes there are, their names, datasets, geometry types and fields) is
// kept, in LocalServer.cs.
internal unsafe partial class Module1
{
    // attribute space (the base of the feature, annotation and object classes)
    internal static int cls_GetObjCount(CAttributeSpace* space) => 0;
    internal static int cls_GetAttStru(CAttributeSpace* space, CATT_STRU* dest) => GdbCatalogue.Fields((XClsOpen*)space, dest);
    internal static int cls_SetAttStru(CAttributeSpace* space, CATT_STRU* stru) => 0;
    internal static int cls_GetAtt(CAttributeSpace* space, long oid, CRecord* dest) => 0;
    internal static int cls_UpdateAtt(CAttributeSpace* space, long oid, CRecord* rcd) => 0;
    internal static int cls_Delete(CAttributeSpace* space, long oid) => 0;
    internal static int cls_Clear(CAttributeSpace* space) => 0;
    internal static XClsSet* cls_Select(CAttributeSpace* space, CGisQueryDef* def) => null;
    internal static int cls_CopySet(CAttributeSpace* space, XClsSet* set) => 0;
    internal static int cls_AddSet(CAttributeSpace* space, XClsSet* set) => 0;
    internal static int cls_SubSet(CAttributeSpace* space, XClsSet* set) => 0;
    internal static int cls_CreateAttIndex(CAttributeSpace* space, sbyte* name, sbyte** flds, int num, int type, int clustered, int pad, int fillFactor, sbyte* err, int errLen) => 0;
    internal static int cls_CreateAttIndexEx(CAttributeSpace* space, sbyte** flds, int num, int unique, int clustered) => 0;
    internal static int cls_DropAttIndex(CAttributeSpace* space, sbyte* name, sbyte* err, int errLen) => 0;
    internal static int cls_GetAttIndexCount(CAttributeSpace* space) => 0;
    internal static int cls_GetAttIndexInfo(CAttributeSpace* space, int index, sbyte* name, sbyte* table, sbyte* owner, sbyte* keys, sbyte* desc, int len) => 0;
    internal static int cls_HasSubType(CAttributeSpace* space) => 0;
    internal static int cls_GetSubTypeFldName(CAttributeSpace* space, sbyte* buf, int len) => 0;
    internal static int cls_SetSubTypeFldName(CAttributeSpace* space, sbyte* name) => 0;
    internal static int cls_GetSubTypeFldIndex(CAttributeSpace* space) => -1;
    internal static int cls_GetSubTypes(CAttributeSpace* space, CSubTypes* dest) => 0;
    internal static int cls_GetDefSubTypeCode(CAttributeSpace* space) => -1;
    internal static int cls_SetDefSubTypeCode(CAttributeSpace* space, int code) => 0;
    internal static int cls_GetSubTypeName(CAttributeSpace* space, int code, sbyte* buf, int len) => 0;
    internal static int cls_AppendSubType(CAttributeSpace* space, int code, sbyte* name) => 0;
    internal static int cls_DelSubType(CAttributeSpace* space, int code) => 0;
    internal static int cls_GetDefValBySubType(CAttributeSpace* space, int code, sbyte* fld, sbyte* buf, int len) => 0;
    internal static int cls_SetDefValBySubType(CAttributeSpace* space, int code, sbyte* fld, sbyte* val) => 0;
    internal static int cls_GetDmnBySubType(CAttributeSpace* space, int code, sbyte* fld) => -1;
    internal static int cls_SetDmnBySubType(CAttributeSpace* space, int code, sbyte* fld, int dmnID) => 0;
    internal static int cls_GetRelCount(CAttributeSpace* space) => 0;
    internal static int cls_GetRelID(CAttributeSpace* space, int index) => 0;
    internal static int cls_ValidateRule(CAttributeSpace* space, int ruleID) => 0;
    internal static int cls_GetRuleError(CAttributeSpace* space, int index, long* oid, uint* ruleID, int* clsIDType) => 0;

    // simple feature class
    internal static CGDataBase* sfcls_GetGDataBase(CSFeatureCls* cls) => null;
    internal static int sfcls_GetURL(CSFeatureCls* cls, sbyte* buf, int len) => 0;
    internal static int sfcls_GetClsInfo(CSFeatureCls* cls, FClsRecord* dest) => GdbCatalogue.Info(&cls->open, dest);
    internal static int sfcls_UpdateClsInfo(CSFeatureCls* cls, FClsRecord* info) => 0;
    internal static int sfcls_Open(CSFeatureCls* cls, CGDataBase* gdb, int id, int verID) => GdbCatalogue.Open(&cls->open, gdb, (int)RalteTec.GeoDataBase.XClsType.SFCls, id);
    internal static int sfcls_HasOpen(CSFeatureCls* cls) => GdbCatalogue.HasOpen(&cls->open);
    internal static int sfcls_Close(CSFeatureCls* cls) => GdbCatalogue.Close(&cls->open);
    internal static int sfcls_GetGeomType(CSFeatureCls* cls) => GdbCatalogue.GeomType(&cls->open);
    internal static int sfcls_GetRange(CSFeatureCls* cls, D_RECT* dest) => 0;
    internal static long sfcls_Append(CSFeatureCls* cls, CGeomBase* geom, CRecord* rcd, void* info) => 0;
    internal static int sfcls_Update(CSFeatureCls* cls, long oid, CGeomBase* geom, CRecord* rcd, void* info) => 0;
    internal static int sfcls_UpdateInfo(CSFeatureCls* cls, long oid, void* info) => 0;
    internal static int sfcls_GetGeometryType(CSFeatureCls* cls, long oid) => -1;
    internal static int sfcls_GetGeometry(CSFeatureCls* cls, long oid, CGeomBase* dest) => 0;
    internal static int sfcls_GetInfo(CSFeatureCls* cls, long oid, void* dest) => 0;
    internal static int sfcls_GetRect(CSFeatureCls* cls, long oid, D_RECT* dest) => 0;

    // annotation class
    internal static CGDataBase* acls_GetGDataBase(CAnnotationCls* cls) => null;
    internal static int acls_GetURL(CAnnotationCls* cls, sbyte* buf, int len) => 0;
    internal static int acls_GetClsInfo(CAnnotationCls* cls, X_CLS_ACLS* dest) => GdbCatalogue.Info(&cls->open, dest);
    internal static int acls_UpdateClsInfo(CAnnotationCls* cls, X_CLS_ACLS* info) => 0;
    internal static int acls_Open(CAnnotationCls* cls, CGDataBase* gdb, int id, int verID) => GdbCatalogue.Open(&cls->open, gdb, (int)RalteTec.GeoDataBase.XClsType.ACls, id);
    internal static int acls_HasOpen(CAnnotationCls* cls) => GdbCatalogue.HasOpen(&cls->open);
    internal static int acls_Close(CAnnotationCls* cls) => GdbCatalogue.Close(&cls->open);
    internal static int acls_GetRange(CAnnotationCls* cls, D_RECT* dest) => 0;
    internal static long acls_Append(CAnnotationCls* cls, CGeomBase* geom, CRecord* rcd, void* info) => 0;
    internal static int acls_Update(CAnnotationCls* cls, long oid, CGeomBase* geom, CRecord* rcd, void* info) => 0;
    internal static int acls_GetGeometryType(CAnnotationCls* cls, long oid) => -1;
    internal static int acls_GetGeometry(CAnnotationCls* cls, long oid, CGeomBase* dest) => 0;
    internal static int acls_GetAnnType(CAnnotationCls* cls, long oid) => -1;
    internal static int acls_GetInfo(CAnnotationCls* cls, long oid, void* dest) => 0;
    internal static int acls_GetRect(CAnnotationCls* cls, long oid, D_RECT* dest) => 0;

    // object class
    internal static CGDataBase* ocls_GetGDataBase(CObjectCls* cls) => null;
    internal static int ocls_GetURL(CObjectCls* cls, sbyte* buf, int len) => 0;
    internal static int ocls_GetClsInfo(CObjectCls* cls, X_CLS_OCLS* dest) => 0;
    internal static long ocls_Append(CObjectCls* cls, CRecord* rcd) => 0;

    // CAD class
    internal static CGDataBase* cadcls_GetGDataBase(NativeCadCls* cls) => null;
    internal static int cadcls_GetURL(NativeCadCls* cls, sbyte* buf, int len) => 0;
    internal static int cadcls_GetClsInfo(NativeCadCls* cls, CadClsStruct* dest) => 0;
    internal static int cadcls_UpdateClsInfo(NativeCadCls* cls, CadClsStruct* info) => 0;
    internal static int cadcls_Open(NativeCadCls* cls, CGDataBase* gdb, int id, int verID) => 0;
    internal static int cadcls_HasOpen(NativeCadCls* cls) => 0;
    internal static int cadcls_Close(NativeCadCls* cls) => 0;
    internal static int cadcls_GetRange(NativeCadCls* cls, D_RECT* dest) => 0;
    internal static CSFeatureCls* cadcls_GetSFCls(NativeCadCls* cls) => null;
    internal static CAnnotationCls* cadcls_GetACls(NativeCadCls* cls) => null;

    // attribute domains
    internal static int dmn_GetID(DomainHandle* dmn) => 0;
    internal static int dmn_GetSplitType(DomainHandle* dmn) => 0;
    internal static void dmn_SetSplitType(DomainHandle* dmn, int type) { }
    internal static int dmn_GetMergeType(DomainHandle* dmn) => 0;
    internal static void dmn_SetMergeType(DomainHandle* dmn, int type) { }
    internal static int dmn_GetFldType(DomainHandle* dmn) => -1;
    internal static int dmn_Save(DomainHandle* dmn, sbyte** buf) { *buf = null; return 0; }
    internal static int dmn_Load(DomainHandle* dmn, sbyte* buf, int len) => 0;
    internal static int dmn_Copy(DomainHandle* dest, DomainHandle* src) => 0;

    // result sets
    internal static int XClsSet_GetNum(XClsSet* set) => 0;
    internal static int XClsSet_GetAttStru(XClsSet* set, CATT_STRU* dest) => 0;
    internal static long XClsSet_GetOID(XClsSet* set, int index) => 0;
    internal static int XClsSet_GetGeometryType(XClsSet* set, int index) => -1;
    internal static int XClsSet_GetGeometry(XClsSet* set, int index, CGeomBase* dest) => 0;
    internal static int XClsSet_GetAtt(XClsSet* set, int index, CRecord* dest) => 0;
    internal static int XClsSet_GetInfoType(XClsSet* set, int index) => 0;
    internal static int XClsSet_GetInfo(XClsSet* set, int index, void* dest) => 0;

    // image (tile) files
    internal static int CImgFile_GetTileHead(NativeImgFileHandle native, int* tileWidth, int* tileHeight, int* groupSize, int* levelCount) => 0;
    internal static int CImgFile_GetLevelGrid(NativeImgFileHandle native, int level, long* baseIndex, int* row, int* col, int* offsetRow, int* offsetCol) => 0;

    // progress callback object: the engine keeps the three function pointers and calls them while it works
    internal static void CallbackNative_SetFunctions(CBaseCallbackNative* native, void* stepStart, void* stepMessage, void* stepEnd) { }

    // geodatabase server: the local server's folder and its databases (LocalServer.cs)
    internal static int gdbsvr_GetDBName(CGDBServer* server, int dbid, sbyte* buf, int len) => GdbCatalogue.PutText(GdbCatalogue.DBName(server, dbid), buf, len);
    internal static int gdbsvr_GetSysInfo(CGDBServer* server, int dbid, GDB_SYS_INFO* info) => 0;
    internal static int gdbsvr_GetDBCount(CGDBServer* server) => GdbCatalogue.Names(server).Count;
    internal static int gdbsvr_GetDBID(CGDBServer* server, int index) => index >= 0 && index < gdbsvr_GetDBCount(server) ? index + 1 : 0;

    // data classes of a geodatabase: listing, names, creating and removing, kept in its catalogue
    internal static int gdb_GetXClsCount(CGDataBase* gdb, short type, int dsID) => GdbCatalogue.Count(gdb, type, dsID);
    internal static int gdb_GetXClsID(CGDataBase* gdb, short type, int dsID, int index) => GdbCatalogue.IDAt(gdb, type, dsID, index);
    internal static int gdb_GetXClsName(CGDataBase* gdb, short type, int id, sbyte* buf, int len) => GdbCatalogue.Name(gdb, type, id, buf, len);
    internal static int sfcls_Create(CSFeatureCls* cls, CGDataBase* gdb, sbyte* name, int geomType, int dsID, int srID, CATT_STRU* stru) => GdbCatalogue.Create(&cls->open, gdb, (int)RalteTec.GeoDataBase.XClsType.SFCls, name, dsID, geomType, stru);
    internal static int sfcls_Remove(CGDataBase* gdb, int id) => GdbCatalogue.Remove(gdb, (int)RalteTec.GeoDataBase.XClsType.SFCls, id);
    internal static int ocls_Create(CObjectCls* cls, CGDataBase* gdb, sbyte* name, int dsID, int srID, CATT_STRU* stru) => GdbCatalogue.Create(&cls->open, gdb, (int)RalteTec.GeoDataBase.XClsType.OCls, name, dsID, 0, stru);
    internal static int ocls_Remove(CGDataBase* gdb, int id) => GdbCatalogue.Remove(gdb, (int)RalteTec.GeoDataBase.XClsType.OCls, id);
    internal static int acls_Create(CAnnotationCls* cls, CGDataBase* gdb, sbyte* name, int annType, int dsID, int srID, CATT_STRU* stru) => GdbCatalogue.Create(&cls->open, gdb, (int)RalteTec.GeoDataBase.XClsType.ACls, name, dsID, annType, stru);
    internal static int acls_Remove(CGDataBase* gdb, int id) => GdbCatalogue.Remove(gdb, (int)RalteTec.GeoDataBase.XClsType.ACls, id);

    // metadata
    internal static int X_MetaData_GetMetaXmlStrSize(CMetaData* native) => 0;
}

/// <summary>The system record of one geodatabase, as the server reports it.</summary>
internal unsafe struct GDB_SYS_INFO
{
    public int id;
    public fixed sbyte name[128];
    public fixed sbyte owner[30];
    public short sysVersion;
    public int sysID;
    public short mode;
    public sbyte isTempDB;
    public sbyte isSingleProc;
    public int status;
    public int status2;
    public int category;
    public System.Guid globalID;
    public fixed sbyte dataFile[260];
    public fixed sbyte logFile[260];
}
