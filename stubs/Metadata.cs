// Stand-in for the native GIS kernel: the metadata records. Each keeps and hands back what the caller gave; XML and file work is neutral.
using System;
using System.Runtime.InteropServices;
using RalteTec.Native;

namespace RalteTec.Native
{
    // Fields below are the stand-in's own storage; the managed code reads none of them by name.
    internal struct CMDFDatasetDesc
    {
        internal int SFClsCount, ACount, OCount, NCount, RCount;
    }

    internal unsafe struct CMDMapsetDesc
    {
        internal int FrameCount, FrameLyrCount;
        internal sbyte* FrameLyrCombine;
    }

    internal struct CMDRCatalogDesc
    {
        internal int RDatasetCount;
    }

    internal unsafe struct CMDRDatasetDesc
    {
        internal sbyte* DataType, CellType, CompressType;
        internal short BandCount, PyramidCount;
        internal int RowCount, ColumnCount;
        internal double XResolution, YResolution;
    }

    /// <summary>Release of the kernel's reference-counted records.</summary>
    internal static unsafe class __StackObjFunRef
    {
        /// <summary>
        /// Releases <paramref name="count"/> references. The stand-in hands out no further references, so the
        /// creator's reference is the only one: releasing it deletes the record. Returns null once deleted.
        /// </summary>
        internal static void* DeRef<T>(T* p, int count) where T : unmanaged
        {
            // Count is not taken away from any tally. A count of 1 or more deletes the record at
            // once, and a null record or a count below 1 is handed back unchanged.
            if (p == null || count < 1)
                return p;
            if (typeof(T) == typeof(CMDProduct)) Module1.MDClear((CMDProduct*)p);
            else if (typeof(T) == typeof(CMDRDatasetDesc)) Module1.MDClear((CMDRDatasetDesc*)p);
            else if (typeof(T) == typeof(CMDMapsetDesc)) Module1.MDClear((CMDMapsetDesc*)p);
            Module1.@delete(p);
            return null;
        }
    }
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct DATE_STRUstruct
{
    public short Year;
    public sbyte Month;
    public sbyte Day;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct TIMESTAMPstruct
{
    public ushort wYear;
    public ushort wMonth;
    public ushort wDay;
    public ushort wHour;
    public ushort wMinute;
    public ushort wSecond;
}

// Fields below are the stand-in's own storage; the managed code reads none of them by name.
internal unsafe struct CMDContact
{
    internal sbyte* Country, Province, City, Address, PostalCode, Phone, Fax, Email;
}

internal unsafe struct CMDIdentification
{
    internal sbyte* Title, SubTitle, Tags, Abstract, Location;
}

internal unsafe struct CMDNativeEnv
{
    internal sbyte* OSLanguage, OSCharset, OSVersion, SoftwareInfo;
}

internal unsafe struct CMDEntityType
{
    internal short Code;
    internal sbyte* Name, Description;
}

internal unsafe struct CMDSFClsDesc
{
    internal sbyte* GeomType;
    internal long Count;
}

internal unsafe struct CMDAClsDesc
{
    internal sbyte* Type;
    internal long Count;
}

internal struct CMDOClsDesc
{
    internal long Count;
}

internal unsafe struct CMDRelObj
{
    internal sbyte* ClsName, PKey, FKey;
}

internal unsafe struct CMDRClsDesc
{
    internal long Count;
    internal sbyte* RelType, MappingType;
    internal CMDRelObj OriCls, DestCls;
}

internal unsafe struct CMDNetLayer
{
    internal sbyte* LayerName, NetPolicy;
    internal int SFClsCount;
    internal CMDSFClsDesc** SFCls;
}

internal unsafe struct CMDNetClsDesc
{
    internal int LayerCount;
    internal CMDNetLayer** Layers;
}

internal unsafe struct CMDDistributor
{
    internal sbyte* Name, Organization;
    internal CMDContact Contact;
}

internal unsafe struct CMDDistribution
{
    internal sbyte* Medium, Format;
    internal CMDDistributor Distributor;
}

internal unsafe struct CMDDocument
{
    internal sbyte* Language, StandName, StandVersion, UseConstraint;
}

internal unsafe struct CMDProduct
{
    internal DATE_STRUstruct ProduceDate, ModifyDate, PublishDate;
    internal byte HasProduceDate, HasModifyDate, HasPublishDate;
    internal sbyte* Version, ProduceUnit, PublishUnit, OwnerUnit;
}

internal unsafe struct CGeoMetadata
{
    internal CMDIdentification Ident;
    internal CMDNativeEnv Env;
    internal CMDProduct Product;
    internal CMDDistribution Distribution;
    internal CMDDocument Document;
    internal fixed double GCSRange[4];
    internal fixed double PRGRange[4];
    internal sbyte* Xml;
}

internal unsafe partial class Module1
{
    // ---- text kept in a record: a copy of the caller's text, freed when replaced or deleted ----
    private static sbyte* MDDup(sbyte* s)
    {
        if (s == null) return null;
        uint n = strlen(s) + 1;
        sbyte* d = (sbyte*)malloc(n);
        memcpy(d, s, n);
        return d;
    }

    private static void MDKeep(ref sbyte* slot, sbyte* value)
    {
        sbyte* old = slot;
        slot = MDDup(value);
        if (old != null) free(old);
    }

    private static void MDFree(ref sbyte* slot)
    {
        if (slot != null) free(slot);
        slot = null;
    }

    // ---- allocation of the kernel's small value buffers ----
    internal static void* MDNew(int size) => @new((uint)size);
    internal static void MDDelete(void* p) => @delete(p);

    // ---- contact ----
    internal static void MDClear(CMDContact* p)
    {
        MDFree(ref p->Country); MDFree(ref p->Province); MDFree(ref p->City); MDFree(ref p->Address);
        MDFree(ref p->PostalCode); MDFree(ref p->Phone); MDFree(ref p->Fax); MDFree(ref p->Email);
    }

    private static void MDCopy(CMDContact* d, CMDContact* s)
    {
        if (d == null || s == null || d == s) return;
        MDKeep(ref d->Country, s->Country); MDKeep(ref d->Province, s->Province); MDKeep(ref d->City, s->City);
        MDKeep(ref d->Address, s->Address); MDKeep(ref d->PostalCode, s->PostalCode); MDKeep(ref d->Phone, s->Phone);
        MDKeep(ref d->Fax, s->Fax); MDKeep(ref d->Email, s->Email);
    }

    internal static void anm(CMDContact* p, uint flags) { if (p == null) return; MDClear(p); if ((flags & 1) != 0) @delete(p); }
    internal static void bla(CMDContact* d, CMDContact* s) => MDCopy(d, s);
    internal static sbyte* bic(CMDContact* p) => p->Country;
    internal static void bib(CMDContact* p, sbyte* v) => MDKeep(ref p->Country, v);
    internal static sbyte* bhw(CMDContact* p) => p->Province;
    internal static void bhv(CMDContact* p, sbyte* v) => MDKeep(ref p->Province, v);
    internal static sbyte* bia(CMDContact* p) => p->City;
    internal static void bhz(CMDContact* p, sbyte* v) => MDKeep(ref p->City, v);
    internal static sbyte* bhy(CMDContact* p) => p->Address;
    internal static void bhx(CMDContact* p, sbyte* v) => MDKeep(ref p->Address, v);
    internal static sbyte* bhu(CMDContact* p) => p->PostalCode;
    internal static void bht(CMDContact* p, sbyte* v) => MDKeep(ref p->PostalCode, v);
    internal static sbyte* bhs(CMDContact* p) => p->Phone;
    internal static void bhr(CMDContact* p, sbyte* v) => MDKeep(ref p->Phone, v);
    internal static sbyte* bhq(CMDContact* p) => p->Fax;
    internal static void bhp(CMDContact* p, sbyte* v) => MDKeep(ref p->Fax, v);
    internal static sbyte* bho(CMDContact* p) => p->Email;
    internal static void bhn(CMDContact* p, sbyte* v) => MDKeep(ref p->Email, v);

    // ---- identification ----
    internal static void MDClear(CMDIdentification* p)
    {
        MDFree(ref p->Title); MDFree(ref p->SubTitle); MDFree(ref p->Tags); MDFree(ref p->Abstract); MDFree(ref p->Location);
    }

    internal static void ann(CMDIdentification* p, uint flags) { if (p == null) return; MDClear(p); if ((flags & 1) != 0) @delete(p); }

    internal static void bkz(CMDIdentification* d, CMDIdentification* s)
    {
        if (d == null || s == null || d == s) return;
        MDKeep(ref d->Title, s->Title); MDKeep(ref d->SubTitle, s->SubTitle); MDKeep(ref d->Tags, s->Tags);
        MDKeep(ref d->Abstract, s->Abstract); MDKeep(ref d->Location, s->Location);
    }

    internal static sbyte* bhm(CMDIdentification* p) => p->Title;
    internal static void bhl(CMDIdentification* p, sbyte* v) => MDKeep(ref p->Title, v);
    internal static sbyte* bhk(CMDIdentification* p) => p->SubTitle;
    internal static void bhj(CMDIdentification* p, sbyte* v) => MDKeep(ref p->SubTitle, v);
    internal static sbyte* bhi(CMDIdentification* p) => p->Tags;
    internal static void bhh(CMDIdentification* p, sbyte* v) => MDKeep(ref p->Tags, v);
    internal static sbyte* bhg(CMDIdentification* p) => p->Abstract;
    internal static void bhf(CMDIdentification* p, sbyte* v) => MDKeep(ref p->Abstract, v);
    internal static sbyte* bhe(CMDIdentification* p) => p->Location;
    internal static void bhd(CMDIdentification* p, sbyte* v) => MDKeep(ref p->Location, v);

    // ---- native environment ----
    internal static void MDClear(CMDNativeEnv* p)
    {
        MDFree(ref p->OSLanguage); MDFree(ref p->OSCharset); MDFree(ref p->OSVersion); MDFree(ref p->SoftwareInfo);
    }

    internal static void ano(CMDNativeEnv* p, uint flags) { if (p == null) return; MDClear(p); if ((flags & 1) != 0) @delete(p); }

    internal static void bky(CMDNativeEnv* d, CMDNativeEnv* s)
    {
        if (d == null || s == null || d == s) return;
        MDKeep(ref d->OSLanguage, s->OSLanguage); MDKeep(ref d->OSCharset, s->OSCharset);
        MDKeep(ref d->OSVersion, s->OSVersion); MDKeep(ref d->SoftwareInfo, s->SoftwareInfo);
    }

    internal static sbyte* bhc(CMDNativeEnv* p) => p->OSLanguage;
    internal static void bhb(CMDNativeEnv* p, sbyte* v) => MDKeep(ref p->OSLanguage, v);
    internal static sbyte* bha(CMDNativeEnv* p) => p->OSCharset;
    internal static void bgz(CMDNativeEnv* p, sbyte* v) => MDKeep(ref p->OSCharset, v);
    internal static sbyte* bgy(CMDNativeEnv* p) => p->OSVersion;
    internal static void bgx(CMDNativeEnv* p, sbyte* v) => MDKeep(ref p->OSVersion, v);
    internal static sbyte* bgw(CMDNativeEnv* p) => p->SoftwareInfo;
    internal static void bgv(CMDNativeEnv* p, sbyte* v) => MDKeep(ref p->SoftwareInfo, v);

    // ---- entity type ----
    internal static void anp(CMDEntityType* p, uint flags)
    {
        if (p == null) return;
        MDFree(ref p->Name); MDFree(ref p->Description);
        if ((flags & 1) != 0) @delete(p);
    }

    internal static void bkx(CMDEntityType* d, CMDEntityType* s)
    {
        if (d == null || s == null || d == s) return;
        d->Code = s->Code;
        MDKeep(ref d->Name, s->Name); MDKeep(ref d->Description, s->Description);
    }

    internal static short bgt(CMDEntityType* p) => p->Code;
    internal static void bgs(CMDEntityType* p, short v) => p->Code = v;
    internal static sbyte* bgr(CMDEntityType* p) => p->Name;
    internal static void bgq(CMDEntityType* p, sbyte* v) => MDKeep(ref p->Name, v);
    internal static sbyte* bgp(CMDEntityType* p) => p->Description;
    internal static void bgo(CMDEntityType* p, sbyte* v) => MDKeep(ref p->Description, v);

    // ---- simple feature class description ----
    internal static void anq(CMDSFClsDesc* p, uint flags)
    {
        if (p == null) return;
        MDFree(ref p->GeomType);
        if ((flags & 1) != 0) @delete(p);
    }

    internal static void bkw(CMDSFClsDesc* d, CMDSFClsDesc* s)
    {
        if (d == null || s == null || d == s) return;
        d->Count = s->Count;
        MDKeep(ref d->GeomType, s->GeomType);
    }

    internal static sbyte* bgn(CMDSFClsDesc* p) => p->GeomType;
    internal static void bgm(CMDSFClsDesc* p, sbyte* v) => MDKeep(ref p->GeomType, v);
    internal static long bgl(CMDSFClsDesc* p) => p->Count;
    internal static void bgk(CMDSFClsDesc* p, long v) => p->Count = v;

    // ---- annotation class description ----
    internal static void ANNO_CLS_DESC_Delete(CMDAClsDesc* p)
    {
        if (p == null) return;
        MDFree(ref p->Type);
        @delete(p);
    }

    internal static void ANNO_CLS_DESC_Copy(CMDAClsDesc* d, CMDAClsDesc* s)
    {
        if (d == null || s == null || d == s) return;
        d->Count = s->Count;
        MDKeep(ref d->Type, s->Type);
    }

    internal static sbyte* ANNO_CLS_DESC_GetType(CMDAClsDesc* p) => p->Type;
    internal static void ANNO_CLS_DESC_SetType(CMDAClsDesc* p, sbyte* v) => MDKeep(ref p->Type, v);
    internal static long ANNO_CLS_DESC_GetCount(CMDAClsDesc* p) => p->Count;
    internal static void ANNO_CLS_DESC_SetCount(CMDAClsDesc* p, long v) => p->Count = v;

    // ---- object class description ----
    internal static void GEO_CLS_DESC_Delete(CMDOClsDesc* p) { if (p != null) @delete(p); }
    internal static void GEO_CLS_DESC_Copy(CMDOClsDesc* d, CMDOClsDesc* s) { if (d != null && s != null) d->Count = s->Count; }
    internal static long GEO_CLS_DESC_GetCount(CMDOClsDesc* p) => p->Count;
    internal static void GEO_CLS_DESC_SetCount(CMDOClsDesc* p, long v) => p->Count = v;

    // ---- relation object ----
    private static void MDClear(CMDRelObj* p)
    {
        MDFree(ref p->ClsName); MDFree(ref p->PKey); MDFree(ref p->FKey);
    }

    internal static void R_REL_OBJ_DESC_Delete(CMDRelObj* p)
    {
        if (p == null) return;
        MDClear(p);
        @delete(p);
    }

    internal static void R_REL_OBJ_DESC_Copy(CMDRelObj* d, CMDRelObj* s)
    {
        if (d == null || s == null || d == s) return;
        MDKeep(ref d->ClsName, s->ClsName); MDKeep(ref d->PKey, s->PKey); MDKeep(ref d->FKey, s->FKey);
    }

    internal static sbyte* R_REL_OBJ_DESC_GetClsName(CMDRelObj* p) => p->ClsName;
    internal static void R_REL_OBJ_DESC_SetClsName(CMDRelObj* p, sbyte* v) => MDKeep(ref p->ClsName, v);
    internal static sbyte* R_REL_OBJ_DESC_GetPKey(CMDRelObj* p) => p->PKey;
    internal static void R_REL_OBJ_DESC_SetPKey(CMDRelObj* p, sbyte* v) => MDKeep(ref p->PKey, v);
    internal static sbyte* R_REL_OBJ_DESC_GetFKey(CMDRelObj* p) => p->FKey;
    internal static void R_REL_OBJ_DESC_SetFKey(CMDRelObj* p, sbyte* v) => MDKeep(ref p->FKey, v);

    // ---- relation / region class description ----
    internal static void R_CLS_DESC_Delete(CMDRClsDesc* p)
    {
        if (p == null) return;
        MDFree(ref p->RelType); MDFree(ref p->MappingType);
        MDClear(&p->OriCls); MDClear(&p->DestCls);
        @delete(p);
    }

    internal static void CopyMDRClsDesc(CMDRClsDesc* d, CMDRClsDesc* s)
    {
        if (d == null || s == null || d == s) return;
        d->Count = s->Count;
        MDKeep(ref d->RelType, s->RelType); MDKeep(ref d->MappingType, s->MappingType);
        R_REL_OBJ_DESC_Copy(&d->OriCls, &s->OriCls); R_REL_OBJ_DESC_Copy(&d->DestCls, &s->DestCls);
    }

    internal static long R_CLS_DESC_GetCount(CMDRClsDesc* p) => p->Count;
    internal static void R_CLS_DESC_SetCount(CMDRClsDesc* p, long v) => p->Count = v;
    internal static sbyte* GetRelType(CMDRClsDesc* p) => p->RelType;
    internal static void PutRelType(CMDRClsDesc* p, sbyte* v) => MDKeep(ref p->RelType, v);
    internal static sbyte* GetMappingType(CMDRClsDesc* p) => p->MappingType;
    internal static void PutMappingType(CMDRClsDesc* p, sbyte* v) => MDKeep(ref p->MappingType, v);
    internal static CMDRelObj* GetMDROriCls(CMDRClsDesc* p) => &p->OriCls;
    internal static void PutMDROriCls(CMDRClsDesc* p, CMDRelObj* v) => R_REL_OBJ_DESC_Copy(&p->OriCls, v);
    internal static CMDRelObj* GetMDRDestCls(CMDRClsDesc* p) => &p->DestCls;
    internal static void PutMDRDestCls(CMDRClsDesc* p, CMDRelObj* v) => R_REL_OBJ_DESC_Copy(&p->DestCls, v);

    // ---- lists of records kept by a record (copies of what the caller gave) ----
    private static void MDListInsert(ref void** items, ref int count, int index, void* item)
    {
        void** grown = (void**)malloc((uint)((count + 1) * sizeof(void*)));
        for (int i = 0, j = 0; i <= count; i++)
            grown[i] = i == index ? item : items[j++];
        if (items != null) free(items);
        items = grown;
        count++;
    }

    private static void* MDListRemove(void** items, ref int count, int index)
    {
        void* removed = items[index];
        for (int i = index; i < count - 1; i++)
            items[i] = items[i + 1];
        count--;
        return removed;
    }

    // ---- network layer description ----
    private static CMDSFClsDesc* MDNewCopy(CMDSFClsDesc* s)
    {
        CMDSFClsDesc* d = (CMDSFClsDesc*)@new((uint)sizeof(CMDSFClsDesc));
        bkw(d, s);
        return d;
    }

    internal static void MD_NET_LYR_DESC_Delete(CMDNetLayer* p)
    {
        if (p == null) return;
        MDFree(ref p->LayerName); MDFree(ref p->NetPolicy);
        for (int i = 0; i < p->SFClsCount; i++) anq(p->SFCls[i], 1);
        if (p->SFCls != null) free(p->SFCls);
        @delete(p);
    }

    internal static void MD_NET_LYR_DESC_Copy(CMDNetLayer* d, CMDNetLayer* s)
    {
        if (d == null || s == null || d == s) return;
        MDKeep(ref d->LayerName, s->LayerName); MDKeep(ref d->NetPolicy, s->NetPolicy);
        while (d->SFClsCount > 0) MD_NET_LYR_DESC_DelSFClsDesc(d, d->SFClsCount - 1);
        for (int i = 0; i < s->SFClsCount; i++) MD_NET_LYR_DESC_AddSFClsDesc(d, s->SFCls[i]);
    }

    internal static sbyte* MD_NET_LYR_DESC_GetLayerName(CMDNetLayer* p) => p->LayerName;
    internal static void MD_NET_LYR_DESC_SetLayerName(CMDNetLayer* p, sbyte* v) => MDKeep(ref p->LayerName, v);
    internal static sbyte* MD_NET_LYR_DESC_GetNetPolicy(CMDNetLayer* p) => p->NetPolicy;
    internal static void MD_NET_LYR_DESC_SetNetPolicy(CMDNetLayer* p, sbyte* v) => MDKeep(ref p->NetPolicy, v);
    internal static long MD_NET_LYR_DESC_GetSFClsCount(CMDNetLayer* p) => p->SFClsCount;

    internal static CMDSFClsDesc* MD_NET_LYR_DESC_GetSFClsDesc(CMDNetLayer* p, int index)
        => index >= 0 && index < p->SFClsCount ? p->SFCls[index] : null;

    internal static int MD_NET_LYR_DESC_AddSFClsDesc(CMDNetLayer* p, CMDSFClsDesc* desc)
    {
        if (desc == null) return 0;
        void** items = (void**)p->SFCls;
        MDListInsert(ref items, ref p->SFClsCount, p->SFClsCount, MDNewCopy(desc));
        p->SFCls = (CMDSFClsDesc**)items;
        return 1;
    }

    internal static int MD_NET_LYR_DESC_SetSFClsDesc(CMDNetLayer* p, int index, CMDSFClsDesc* desc)
    {
        if (desc == null || index < 0 || index >= p->SFClsCount) return 0;
        bkw(p->SFCls[index], desc);
        return 1;
    }

    internal static int MD_NET_LYR_DESC_DelSFClsDesc(CMDNetLayer* p, int index)
    {
        if (index < 0 || index >= p->SFClsCount) return 0;
        anq((CMDSFClsDesc*)MDListRemove((void**)p->SFCls, ref p->SFClsCount, index), 1);
        return 1;
    }

    // ---- network class description ----
    private static CMDNetLayer* MDNewCopy(CMDNetLayer* s)
    {
        CMDNetLayer* d = (CMDNetLayer*)@new((uint)sizeof(CMDNetLayer));
        MD_NET_LYR_DESC_Copy(d, s);
        return d;
    }

    internal static void NET_CLS_DESC_Delete(CMDNetClsDesc* p)
    {
        if (p == null) return;
        for (int i = 0; i < p->LayerCount; i++) MD_NET_LYR_DESC_Delete(p->Layers[i]);
        if (p->Layers != null) free(p->Layers);
        @delete(p);
    }

    internal static void NET_CLS_DESC_Copy(CMDNetClsDesc* d, CMDNetClsDesc* s)
    {
        if (d == null || s == null || d == s) return;
        while (d->LayerCount > 0) NET_CLS_DESC_DelLayer(d, d->LayerCount - 1);
        for (int i = 0; i < s->LayerCount; i++) NET_CLS_DESC_AddLayer(d, s->Layers[i]);
    }

    internal static int NET_CLS_DESC_GetLayerCount(CMDNetClsDesc* p) => p->LayerCount;

    internal static CMDNetLayer* NET_CLS_DESC_GetLayer(CMDNetClsDesc* p, int index)
        => index >= 0 && index < p->LayerCount ? p->Layers[index] : null;

    internal static int NET_CLS_DESC_AddLayer(CMDNetClsDesc* p, CMDNetLayer* layer)
    {
        if (layer == null) return 0;
        void** items = (void**)p->Layers;
        MDListInsert(ref items, ref p->LayerCount, p->LayerCount, MDNewCopy(layer));
        p->Layers = (CMDNetLayer**)items;
        return 1;
    }

    internal static int NET_CLS_DESC_SetLayer(CMDNetClsDesc* p, int index, CMDNetLayer* layer)
    {
        if (layer == null || index < 0 || index >= p->LayerCount) return 0;
        MD_NET_LYR_DESC_Copy(p->Layers[index], layer);
        return 1;
    }

    internal static int NET_CLS_DESC_DelLayer(CMDNetClsDesc* p, int index)
    {
        if (index < 0 || index >= p->LayerCount) return 0;
        MD_NET_LYR_DESC_Delete((CMDNetLayer*)MDListRemove((void**)p->Layers, ref p->LayerCount, index));
        return 1;
    }

    // ---- vector dataset description ----
    internal static void CopyMDFDatasetDesc(CMDFDatasetDesc* d, CMDFDatasetDesc* s) { if (d != null && s != null) *d = *s; }
    internal static int GetSFClsCount(CMDFDatasetDesc* p) => p->SFClsCount;
    internal static void PutSFClsCount(CMDFDatasetDesc* p, int v) => p->SFClsCount = v;
    internal static int GetACount(CMDFDatasetDesc* p) => p->ACount;
    internal static void PutACount(CMDFDatasetDesc* p, int v) => p->ACount = v;
    internal static int GetOCount(CMDFDatasetDesc* p) => p->OCount;
    internal static void PutOCount(CMDFDatasetDesc* p, int v) => p->OCount = v;
    internal static int GetNCount(CMDFDatasetDesc* p) => p->NCount;
    internal static void PutNCount(CMDFDatasetDesc* p, int v) => p->NCount = v;
    internal static int GetRCount(CMDFDatasetDesc* p) => p->RCount;
    internal static void PutRCount(CMDFDatasetDesc* p, int v) => p->RCount = v;

    // ---- map sheet set description ----
    internal static void MDClear(CMDMapsetDesc* p) => MDFree(ref p->FrameLyrCombine);

    internal static void CopyMapsetDesc(CMDMapsetDesc* d, CMDMapsetDesc* s)
    {
        if (d == null || s == null || d == s) return;
        d->FrameCount = s->FrameCount;
        d->FrameLyrCount = s->FrameLyrCount;
        MDKeep(ref d->FrameLyrCombine, s->FrameLyrCombine);
    }

    internal static int GetFrameCount(CMDMapsetDesc* p) => p->FrameCount;
    internal static void PutFrameCount(CMDMapsetDesc* p, int v) => p->FrameCount = v;
    internal static int GetFrameLyrCount(CMDMapsetDesc* p) => p->FrameLyrCount;
    internal static void PutFrameLyrCount(CMDMapsetDesc* p, int v) => p->FrameLyrCount = v;
    internal static sbyte* GetFrameLyrCombine(CMDMapsetDesc* p) => p->FrameLyrCombine;
    internal static void PutFrameLyrCombine(CMDMapsetDesc* p, sbyte* v) => MDKeep(ref p->FrameLyrCombine, v);

    // ---- raster catalog description ----
    internal static void CopyMDRCatDesc(CMDRCatalogDesc* d, CMDRCatalogDesc* s) { if (d != null && s != null) *d = *s; }
    internal static int GetRDatasetCount(CMDRCatalogDesc* p) => p->RDatasetCount;
    internal static void PutRDatasetCount(CMDRCatalogDesc* p, int v) => p->RDatasetCount = v;

    // ---- raster dataset description ----
    internal static void MDClear(CMDRDatasetDesc* p)
    {
        MDFree(ref p->DataType); MDFree(ref p->CellType); MDFree(ref p->CompressType);
    }

    internal static void CopyMDRDatasetDesc(CMDRDatasetDesc* d, CMDRDatasetDesc* s)
    {
        if (d == null || s == null || d == s) return;
        d->BandCount = s->BandCount; d->PyramidCount = s->PyramidCount;
        d->RowCount = s->RowCount; d->ColumnCount = s->ColumnCount;
        d->XResolution = s->XResolution; d->YResolution = s->YResolution;
        MDKeep(ref d->DataType, s->DataType); MDKeep(ref d->CellType, s->CellType); MDKeep(ref d->CompressType, s->CompressType);
    }

    internal static sbyte* GetDataType(CMDRDatasetDesc* p) => p->DataType;
    internal static void PutDataType(CMDRDatasetDesc* p, sbyte* v) => MDKeep(ref p->DataType, v);
    internal static sbyte* GetCellType(CMDRDatasetDesc* p) => p->CellType;
    internal static void PutCellType(CMDRDatasetDesc* p, sbyte* v) => MDKeep(ref p->CellType, v);
    internal static sbyte* GetCompressType(CMDRDatasetDesc* p) => p->CompressType;
    internal static void PutCompressType(CMDRDatasetDesc* p, sbyte* v) => MDKeep(ref p->CompressType, v);
    internal static short GetBandCount(CMDRDatasetDesc* p) => p->BandCount;
    internal static void PutBandCount(CMDRDatasetDesc* p, short v) => p->BandCount = v;
    internal static short GetPyramidCount(CMDRDatasetDesc* p) => p->PyramidCount;
    internal static void PutPyramidCount(CMDRDatasetDesc* p, short v) => p->PyramidCount = v;
    internal static int GetRowCount(CMDRDatasetDesc* p) => p->RowCount;
    internal static void PutRowCount(CMDRDatasetDesc* p, int v) => p->RowCount = v;
    internal static int GetColumnCount(CMDRDatasetDesc* p) => p->ColumnCount;
    internal static void PutColumnCount(CMDRDatasetDesc* p, int v) => p->ColumnCount = v;
    internal static double GetXResolution(CMDRDatasetDesc* p) => p->XResolution;
    internal static void PutXResolution(CMDRDatasetDesc* p, double v) => p->XResolution = v;
    internal static double GetYResolution(CMDRDatasetDesc* p) => p->YResolution;
    internal static void PutYResolution(CMDRDatasetDesc* p, double v) => p->YResolution = v;

    // ---- distributor (holds its contact) ----
    private static void MDClear(CMDDistributor* p)
    {
        MDFree(ref p->Name); MDFree(ref p->Organization);
        MDClear(&p->Contact);
    }

    internal static void DeleteDistributor(CMDDistributor* p, uint flags) { if (p == null) return; MDClear(p); if ((flags & 1) != 0) @delete(p); }

    internal static void MDDistributorCopy2(CMDDistributor* d, CMDDistributor* s)
    {
        if (d == null || s == null || d == s) return;
        MDKeep(ref d->Name, s->Name); MDKeep(ref d->Organization, s->Organization);
        MDCopy(&d->Contact, &s->Contact);
    }

    internal static sbyte* MDDistributorGetName(CMDDistributor* p) => p->Name;
    internal static void MDDistributorSetName(CMDDistributor* p, sbyte* v) => MDKeep(ref p->Name, v);
    internal static sbyte* MDDistributorGetOrganization(CMDDistributor* p) => p->Organization;
    internal static void MDDistributorSetOrganization(CMDDistributor* p, sbyte* v) => MDKeep(ref p->Organization, v);
    internal static CMDContact* MDDistributorGetContact(CMDDistributor* p) => &p->Contact;

    // ---- distribution (holds its distributor) ----
    private static void MDClear(CMDDistribution* p)
    {
        MDFree(ref p->Medium); MDFree(ref p->Format);
        MDClear(&p->Distributor);
    }

    internal static void DeleteDistribution(CMDDistribution* p, uint flags) { if (p == null) return; MDClear(p); if ((flags & 1) != 0) @delete(p); }

    internal static void MDDistributionCopy2(CMDDistribution* d, CMDDistribution* s)
    {
        if (d == null || s == null || d == s) return;
        MDKeep(ref d->Medium, s->Medium); MDKeep(ref d->Format, s->Format);
        MDDistributorCopy2(&d->Distributor, &s->Distributor);
    }

    internal static sbyte* MDDistributionGetMedium(CMDDistribution* p) => p->Medium;
    internal static void MDDistributionSetMedium(CMDDistribution* p, sbyte* v) => MDKeep(ref p->Medium, v);
    internal static sbyte* MDDistributionGetFormat(CMDDistribution* p) => p->Format;
    internal static void MDDistributionSetFormat(CMDDistribution* p, sbyte* v) => MDKeep(ref p->Format, v);
    internal static CMDDistributor* MDDistributionGetDistributor(CMDDistribution* p) => &p->Distributor;

    // ---- document (its times are stamped by the kernel's storage: none here) ----
    private static void MDClear(CMDDocument* p)
    {
        MDFree(ref p->Language); MDFree(ref p->StandName); MDFree(ref p->StandVersion); MDFree(ref p->UseConstraint);
    }

    internal static void DeleteDocument(CMDDocument* p, uint flags) { if (p == null) return; MDClear(p); if ((flags & 1) != 0) @delete(p); }

    internal static void MDDocumentCopy2(CMDDocument* d, CMDDocument* s)
    {
        if (d == null || s == null || d == s) return;
        MDKeep(ref d->Language, s->Language); MDKeep(ref d->StandName, s->StandName);
        MDKeep(ref d->StandVersion, s->StandVersion); MDKeep(ref d->UseConstraint, s->UseConstraint);
    }

    /// <summary>
    /// Each time getter here returns 0 and writes nothing through t, so the caller's
    /// TIMESTAMPstruct keeps whatever it held before the call.
    /// </summary>
    internal static int MDDocumentGetCreateTime(CMDDocument* p, TIMESTAMPstruct* t) => 0;
    internal static int MDDocumentGetModifyTime(CMDDocument* p, TIMESTAMPstruct* t) => 0;
    internal static int MDDocumentGetSyncTime(CMDDocument* p, TIMESTAMPstruct* t) => 0;
    internal static sbyte* MDDocumentGetLanguage(CMDDocument* p) => p->Language;
    internal static void MDDocumentSetLanguage(CMDDocument* p, sbyte* v) => MDKeep(ref p->Language, v);
    internal static sbyte* MDDocumentGetStandName(CMDDocument* p) => p->StandName;
    internal static void MDDocumentSetStandName(CMDDocument* p, sbyte* v) => MDKeep(ref p->StandName, v);
    internal static sbyte* MDDocumentGetStandVersion(CMDDocument* p) => p->StandVersion;
    internal static void MDDocumentSetStandVersion(CMDDocument* p, sbyte* v) => MDKeep(ref p->StandVersion, v);
    internal static sbyte* MDDocumentGetUseConstraint(CMDDocument* p) => p->UseConstraint;
    internal static void MDDocumentSetUseConstraint(CMDDocument* p, sbyte* v) => MDKeep(ref p->UseConstraint, v);

    // ---- product ----
    internal static void MDClear(CMDProduct* p)
    {
        MDFree(ref p->Version); MDFree(ref p->ProduceUnit); MDFree(ref p->PublishUnit); MDFree(ref p->OwnerUnit);
    }

    internal static void MDProductCopy2(CMDProduct* d, CMDProduct* s)
    {
        if (d == null || s == null || d == s) return;
        d->ProduceDate = s->ProduceDate; d->ModifyDate = s->ModifyDate; d->PublishDate = s->PublishDate;
        d->HasProduceDate = s->HasProduceDate; d->HasModifyDate = s->HasModifyDate; d->HasPublishDate = s->HasPublishDate;
        MDKeep(ref d->Version, s->Version); MDKeep(ref d->ProduceUnit, s->ProduceUnit);
        MDKeep(ref d->PublishUnit, s->PublishUnit); MDKeep(ref d->OwnerUnit, s->OwnerUnit);
    }

    private static int MDGetDate(byte has, DATE_STRUstruct kept, DATE_STRUstruct* date)
    {
        if (has == 0 || date == null) return 0;
        *date = kept;
        return 1;
    }

    internal static int MDProductGetProduceDate(CMDProduct* p, DATE_STRUstruct* d) => MDGetDate(p->HasProduceDate, p->ProduceDate, d);
    internal static void MDProductSetProduceDate(CMDProduct* p, DATE_STRUstruct* d) { if (d != null) { p->ProduceDate = *d; p->HasProduceDate = 1; } }
    internal static int MDProductGetModifyDate(CMDProduct* p, DATE_STRUstruct* d) => MDGetDate(p->HasModifyDate, p->ModifyDate, d);
    internal static void MDProductSetModifyDate(CMDProduct* p, DATE_STRUstruct* d) { if (d != null) { p->ModifyDate = *d; p->HasModifyDate = 1; } }
    internal static int MDProductGetPublishDate(CMDProduct* p, DATE_STRUstruct* d) => MDGetDate(p->HasPublishDate, p->PublishDate, d);
    internal static void MDProductSetPublishDate(CMDProduct* p, DATE_STRUstruct* d) { if (d != null) { p->PublishDate = *d; p->HasPublishDate = 1; } }
    internal static sbyte* MDProductGetVersion(CMDProduct* p) => p->Version;
    internal static void MDProductSetVersion(CMDProduct* p, sbyte* v) => MDKeep(ref p->Version, v);
    internal static sbyte* MDProductGetProduceUnit(CMDProduct* p) => p->ProduceUnit;
    internal static void MDProductSetProduceUnit(CMDProduct* p, sbyte* v) => MDKeep(ref p->ProduceUnit, v);
    internal static sbyte* MDProductGetPublishUnit(CMDProduct* p) => p->PublishUnit;
    internal static void MDProductSetPublishUnit(CMDProduct* p, sbyte* v) => MDKeep(ref p->PublishUnit, v);
    internal static sbyte* MDProductGetOwnerUnit(CMDProduct* p) => p->OwnerUnit;
    internal static void MDProductSetOwnerUnit(CMDProduct* p, sbyte* v) => MDKeep(ref p->OwnerUnit, v);

    // ---- the metadata document: its sections, and its XML text ----
    internal static void DeleteGeoMetadata(CGeoMetadata* p, uint flags)
    {
        if (p == null) return;
        MDClear(&p->Ident); MDClear(&p->Env); MDClear(&p->Product); MDClear(&p->Distribution); MDClear(&p->Document);
        MDFree(ref p->Xml);
        if ((flags & 1) != 0) @delete(p);
    }

    internal static CMDIdentification* MetadataGetIdentification(CGeoMetadata* p) => &p->Ident;
    internal static CMDNativeEnv* MetadataGetNativeEnv(CGeoMetadata* p) => &p->Env;
    internal static CMDProduct* MetadataGetProduct(CGeoMetadata* p) => &p->Product;
    internal static CMDDistribution* MetadataGetDistribution(CGeoMetadata* p) => &p->Distribution;
    internal static CMDDocument* MetadataGetDocument(CGeoMetadata* p) => &p->Document;
    internal static double* MetadataGetGCSRange(CGeoMetadata* p) => p->GCSRange;
    internal static double* MetadataGetPRGRange(CGeoMetadata* p) => p->PRGRange;

    /// <summary>The entity type is read by the kernel from the stored entity description: neutral here.</summary>
    internal static short GetMetadataEntityType(CGeoMetadata* p) => 0;

    /// <summary>Hands back the XML text last given to MetadataFromXML (formatting the sections is kernel work).</summary>
    internal static sbyte* MetadataToXML(CGeoMetadata* p) => p->Xml;

    /// <summary>Keeps the caller's XML text; parsing it into the sections is kernel work and is not done.</summary>
    internal static int MetadataFromXML(CGeoMetadata* p, sbyte* xml)
    {
        // A null text returns 0 and keeps the earlier text. Otherwise the sections are left as
        // they were, so a later MetadataToXML returns this text even if the sections were changed
        // through their setters in between.
        if (xml == null) return 0;
        MDKeep(ref p->Xml, xml);
        return 1;
    }

    /// <summary>Writing the metadata file is kernel work: neutral.</summary>
    internal static int MetadataSaveAsFile(CGeoMetadata* p, sbyte* path) => 0;
}
