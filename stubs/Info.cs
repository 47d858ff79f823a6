// Stand-in for the native GIS kernel: the display-info records, the annotation data record and the 3D
// surface and entity containers. What only keeps the caller's data (records, counts, points, text, copies)
// keeps it in native memory; what the kernel would compute gives the neutral result and changes nothing.
using System.Runtime.InteropServices;

#region display-info records (sizes as the info classes copy them; fields the code reads by name)

[StructLayout(LayoutKind.Explicit, Size = 32)]
internal struct ANN_ARC_INFO
{
    [FieldOffset(0)] public int Color;
    [FieldOffset(8)] public double Radiu;
    [FieldOffset(16)] public float BeginAngle;
    [FieldOffset(20)] public float EndAngle;
    [FieldOffset(24)] public float PenW;
}

[StructLayout(LayoutKind.Explicit, Size = 32)]
internal struct ANN_CIRCLE_INFO
{
    [FieldOffset(0)] public int FillColor;
    [FieldOffset(8)] public double Radiu;
    [FieldOffset(16)] public int Color;
    [FieldOffset(20)] public float PenW;
    [FieldOffset(24)] public sbyte IsFilled;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ANN_HTML_INFO { }

[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct ANN_IMAGE_INFO { }

[StructLayout(LayoutKind.Sequential, Size = 48)]
internal struct ANN_STR_INFO
{
    public float height;
    public float width;
}

[StructLayout(LayoutKind.Sequential, Pack = 1, Size = 41)]
internal struct LIN_INFO_3D
{
    public short id;
    public int symid;
    public int fill;
    public byte Trsfillclr;
    public float Rint;
    public float rx;
    public float angle1;
}

[StructLayout(LayoutKind.Sequential, Pack = 1, Size = 59)]
internal struct MAT_INFOstruct
{
    public short id;
    public int PatID;
    public int fill;
    public byte Bndry_Trsfillclr;
    public float scale;
}

[StructLayout(LayoutKind.Sequential, Size = 43)]
internal struct LINSTYLE_INFOstruct { }

[StructLayout(LayoutKind.Sequential, Size = 38)]
internal struct PATTERN_INFOstruct { }

[StructLayout(LayoutKind.Sequential, Size = 52)]
internal struct PNTSYMBOL_INFOstruct { }

[StructLayout(LayoutKind.Sequential, Size = 52)]
internal struct PNT_INFO_3D { }

/// <summary>A 3D box: XMin, YMin, ZMin, XMax, YMax, ZMax.</summary>
[StructLayout(LayoutKind.Sequential, Size = 48)]
internal struct D_3RECT { }

#endregion

#region annotation data

/// <summary>
/// The annotation record: its kind at byte 12 (0 text, 1 rich text, 4 arc, 5 circle, 6 image), the
/// info record of that kind, and its text.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 72)]
internal unsafe struct CAnnDat
{
    [FieldOffset(12)] public sbyte type;
    [FieldOffset(16)] public fixed byte info[48];
    [FieldOffset(64)] public sbyte* text;
}

#endregion

#region 3D surfaces and entities

/// <summary>
/// A triangulated surface: its points (24 bytes each), per-point colours and normals, texture
/// coordinates per layer (16 bytes per point), triangles and triangle topology (three values each).
/// </summary>
internal unsafe struct CAnySurface
{
    public int nPoints;
    public int nTriangles;
    public int nTextureLayers;
    public D_3DOT* points;
    public uint* colors;
    public D_3DOT* normals;
    public D_DOT** textureCoors;
    public uint* triangles;
    public uint* topo;
}

internal unsafe struct CAnyEntity
{
    public int nSurfaces;
    public int nCapacity;
    public CAnySurface** surfaces;
}

internal unsafe struct CMultiSurface
{
    public int nSurfaces;
    public int nCapacity;
    public CAnySurface** surfaces;
}

internal unsafe struct CMultiEntity
{
    public int nEntities;
    public int nCapacity;
    public CAnyEntity** entities;
}

#endregion

internal unsafe partial class Module1
{
    #region annotation data

    /// <summary>The size of the info record of an annotation kind; 0 for kinds with none.</summary>
    private static uint AnnInfoSize(sbyte type)
    {
        switch (type)
        {
            case 0: return (uint)sizeof(ANN_STR_INFO);
            case 1: return (uint)sizeof(ANN_HTML_INFO);
            case 4: return (uint)sizeof(ANN_ARC_INFO);
            case 5: return (uint)sizeof(ANN_CIRCLE_INFO);
            case 6: return (uint)sizeof(ANN_IMAGE_INFO);
            default: return 0;
        }
    }

    internal static void DeleteAnnData(CAnnDat* dat)
    {
        if (dat == null)
            return;
        if (dat->text != null)
            free(dat->text);
        @delete(dat);
    }

    /// <summary>Copies the whole record, the text included, into dst.</summary>
    internal static void CopyAnnData(CAnnDat* dst, CAnnDat* src)
    {
        if (dst == null || src == null || dst == src)
            return;
        if (dst->text != null)
            free(dst->text);
        memcpy(dst, src, (uint)sizeof(CAnnDat));
        dst->text = null;
        if (src->text != null)
        {
            dst->text = (sbyte*)malloc(strlen(src->text) + 1);
            strcpy(dst->text, src->text);
        }
    }

    /// <summary>Copies the info record of the annotation's kind into info.</summary>
    internal static void GetAnnInfo(CAnnDat* dat, sbyte* info)
    {
        if (dat == null || info == null)
            return;
        memcpy(info, dat->info, AnnInfoSize(dat->type));
    }

    /// <summary>Replaces the info record of the annotation's kind with the one given.</summary>
    internal static void SetAnnInfo(CAnnDat* dat, sbyte* info)
    {
        if (dat == null || info == null)
            return;
        memcpy(dat->info, info, AnnInfoSize(dat->type));
    }

    /// <summary>The buffer size the text needs, its terminating zero included.</summary>
    internal static int GetAnnTextLength(CAnnDat* dat)
    {
        if (dat == null || dat->text == null)
            return 1;
        return (int)strlen(dat->text) + 1;
    }

    /// <summary>Copies at most count - 1 characters of the text into buf and ends it with a zero.</summary>
    internal static void GetAnnText(CAnnDat* dat, sbyte* buf, int count)
    {
        if (dat == null || buf == null || count < 1)
            return;
        int n = 0;
        if (dat->text != null)
        {
            for (; n < count - 1 && dat->text[n] != 0; n++)
                buf[n] = dat->text[n];
        }
        buf[n] = 0;
    }

    internal static void SetAnnText(CAnnDat* dat, sbyte* text)
    {
        if (dat == null)
            return;
        if (dat->text != null)
            free(dat->text);
        dat->text = null;
        if (text != null)
        {
            dat->text = (sbyte*)malloc(strlen(text) + 1);
            strcpy(dat->text, text);
        }
    }

    internal static short anno_IsInRect(D_DOT* pos, CAnnDat* dat, RalteTec.GeoObjects.Geometry.Rect rc) => 0;

    internal static int anno_IsInterRect(D_DOT* pos, CAnnDat* dat, RalteTec.GeoObjects.Geometry.Rect rc) => 0;

    internal static int anno_CalRect(D_DOT* pos, CAnnDat* dat, D_RECT* rc) => 0;

    internal static void gma_Mirror(RalteTec.GeoObjects.Geometry.Dot pos, CAnnDat* dat, RalteTec.GeoObjects.Geometry.Dot dot1, RalteTec.GeoObjects.Geometry.Dot dot2, RalteTec.GeoObjects.AnnType type, ref RalteTec.GeoObjects.Geometry.IGeometry outGeom) { }

    internal static void gma_Offset(RalteTec.GeoObjects.Geometry.Dot pos, CAnnDat* dat, double offsetx, double offsety, RalteTec.GeoObjects.AnnType type, ref RalteTec.GeoObjects.Geometry.IGeometry outGeom) { }

    internal static void gma_Resize(RalteTec.GeoObjects.Geometry.Dot pos, CAnnDat* dat, RalteTec.GeoObjects.Geometry.Rect rc, RalteTec.GeoObjects.AnnType type, ref RalteTec.GeoObjects.Geometry.IGeometry outGeom) { }

    internal static void gma_Rotate(RalteTec.GeoObjects.Geometry.Dot pos, CAnnDat* dat, RalteTec.GeoObjects.Geometry.Dot dot, double angle, RalteTec.GeoObjects.AnnType type, ref RalteTec.GeoObjects.Geometry.IGeometry outGeom) { }

    #endregion

    #region 3D surface

    /// <summary>Zeroed memory of count items of the given size; null for none.</summary>
    private static void* NewArray(int count, int size)
    {
        if (count <= 0)
            return null;
        return @new((uint)(count * size));
    }

    private static void* CopyArray(void* src, int count, int size)
    {
        if (src == null || count <= 0)
            return null;
        void* dst = @new((uint)(count * size));
        memcpy(dst, src, (uint)(count * size));
        return dst;
    }

    private static void FreeTextureCoors(CAnySurface* s)
    {
        if (s->textureCoors != null)
        {
            for (int i = 0; i < s->nTextureLayers; i++)
                free(s->textureCoors[i]);
            free(s->textureCoors);
        }
        s->textureCoors = null;
    }

    /// <summary>Frees everything the surface holds and leaves it empty.</summary>
    private static void ClearAnySurface(CAnySurface* s)
    {
        free(s->points);
        free(s->colors);
        free(s->normals);
        FreeTextureCoors(s);
        free(s->triangles);
        free(s->topo);
        memset(s, 0, (uint)sizeof(CAnySurface));
    }

    internal static void AnySurface_Delete(CAnySurface* s)
    {
        if (s == null)
            return;
        ClearAnySurface(s);
        @delete(s);
    }

    /// <summary>
    /// Replaces the surface's contents with zeroed points, triangles and texture layers of the given
    /// counts; colours, normals and topology start absent. 1 on success, 0 for negative counts.
    /// </summary>
    internal static int AnySurface_New(CAnySurface* s, int pntNum, int triangleNum, int texturelayerNum)
    {
        if (s == null || pntNum < 0 || triangleNum < 0 || texturelayerNum < 0)
            return 0;
        ClearAnySurface(s);
        s->nPoints = pntNum;
        s->nTriangles = triangleNum;
        s->nTextureLayers = texturelayerNum;
        s->points = (D_3DOT*)NewArray(pntNum, sizeof(D_3DOT));
        s->triangles = (uint*)NewArray(triangleNum * 3, sizeof(uint));
        if (texturelayerNum > 0)
        {
            s->textureCoors = (D_DOT**)NewArray(texturelayerNum, sizeof(D_DOT*));
            for (int i = 0; i < texturelayerNum; i++)
                s->textureCoors[i] = (D_DOT*)NewArray(pntNum, sizeof(D_DOT));
        }
        return 1;
    }

    /// <summary>Makes dst a deep copy of src.</summary>
    internal static void AnySurface_Assign(CAnySurface* dst, CAnySurface* src)
    {
        if (dst == null || src == null || dst == src)
            return;
        ClearAnySurface(dst);
        int n = src->nPoints;
        dst->nPoints = n;
        dst->nTriangles = src->nTriangles;
        dst->nTextureLayers = src->nTextureLayers;
        dst->points = (D_3DOT*)CopyArray(src->points, n, sizeof(D_3DOT));
        dst->colors = (uint*)CopyArray(src->colors, n, sizeof(uint));
        dst->normals = (D_3DOT*)CopyArray(src->normals, n, sizeof(D_3DOT));
        dst->triangles = (uint*)CopyArray(src->triangles, src->nTriangles * 3, sizeof(uint));
        dst->topo = (uint*)CopyArray(src->topo, src->nTriangles * 3, sizeof(uint));
        if (src->textureCoors != null)
        {
            dst->textureCoors = (D_DOT**)NewArray(src->nTextureLayers, sizeof(D_DOT*));
            for (int i = 0; i < src->nTextureLayers; i++)
                dst->textureCoors[i] = (D_DOT*)CopyArray(src->textureCoors[i], n, sizeof(D_DOT));
        }
    }

    internal static int AnySurface_GetPointNum(CAnySurface* s) => s == null ? 0 : s->nPoints;

    internal static D_3DOT* AnySurface_GetPoints(CAnySurface* s) => s == null ? null : s->points;

    internal static uint* AnySurface_GetColors(CAnySurface* s) => s == null ? null : s->colors;

    internal static D_3DOT* AnySurface_GetNormalVectors(CAnySurface* s) => s == null ? null : s->normals;

    internal static int AnySurface_GetTextureLayerNum(CAnySurface* s) => s == null ? 0 : s->nTextureLayers;

    /// <summary>The texture coordinates of one layer; null for a layer the surface does not have.</summary>
    internal static D_DOT* AnySurface_GetTextureCoors(CAnySurface* s, int layer)
    {
        if (s == null || s->textureCoors == null || layer < 0 || layer >= s->nTextureLayers)
            return null;
        return s->textureCoors[layer];
    }

    internal static int AnySurface_GetTriangleNum(CAnySurface* s) => s == null ? 0 : s->nTriangles;

    internal static uint* AnySurface_GetTriangles(CAnySurface* s) => s == null ? null : s->triangles;

    internal static uint* AnySurface_GetTopo(CAnySurface* s) => s == null ? null : s->topo;

    internal static int AnySurface_HasColor(CAnySurface* s) => s != null && s->colors != null ? 1 : 0;

    internal static int AnySurface_HasNormalVector(CAnySurface* s) => s != null && s->normals != null ? 1 : 0;

    internal static int AnySurface_HasTextureCoors(CAnySurface* s) => s != null && s->textureCoors != null ? 1 : 0;

    internal static int AnySurface_HasTriangleTopo(CAnySurface* s) => s != null && s->topo != null ? 1 : 0;

    internal static int AnySurface_CleanColor(CAnySurface* s)
    {
        if (s == null)
            return 0;
        free(s->colors);
        s->colors = null;
        return 1;
    }

    internal static int AnySurface_CleanNormalVector(CAnySurface* s)
    {
        if (s == null)
            return 0;
        free(s->normals);
        s->normals = null;
        return 1;
    }

    internal static int AnySurface_CleanTextureCoors(CAnySurface* s)
    {
        if (s == null)
            return 0;
        FreeTextureCoors(s);
        s->nTextureLayers = 0;
        return 1;
    }

    internal static int AnySurface_CleanTriangleTopo(CAnySurface* s)
    {
        if (s == null)
            return 0;
        free(s->topo);
        s->topo = null;
        return 1;
    }

    /// <summary>Moves a copy of src into dst: kernel geometry, no result here.</summary>
    internal static int AnySurface_Move(CAnySurface* dst, CAnySurface* src, double dx, double dy, double dz) => 0;

    /// <summary>Rotates a copy of src into dst: kernel geometry, no result here.</summary>
    internal static int AnySurface_Rotate(CAnySurface* dst, CAnySurface* src, D_3DOT* center, double angx, double angy, double angz) => 0;

    internal static int gm_CalRect3D(CGeomBase* geom, D_3RECT* rc) => 0;

    #endregion

    #region surface lists: an entity's surfaces and a multi-surface

    /// <summary>Appends a new empty surface to a pointer list and returns it.</summary>
    private static CAnySurface* AppendNewSurface(ref int count, ref int capacity, ref CAnySurface** items)
    {
        if (count == capacity)
        {
            int newCapacity = capacity < 4 ? 4 : capacity * 2;
            CAnySurface** grown = (CAnySurface**)@new((uint)(newCapacity * sizeof(CAnySurface*)));
            if (items != null)
            {
                memcpy(grown, items, (uint)(count * sizeof(CAnySurface*)));
                free(items);
            }
            items = grown;
            capacity = newCapacity;
        }
        CAnySurface* s = (CAnySurface*)@new((uint)sizeof(CAnySurface));
        items[count++] = s;
        return s;
    }

    private static int DeleteSurfaceAt(ref int count, CAnySurface** items, int idx)
    {
        if (idx < 0 || idx >= count)
            return 0;
        AnySurface_Delete(items[idx]);
        for (int i = idx; i < count - 1; i++)
            items[i] = items[i + 1];
        count--;
        items[count] = null;
        return 1;
    }

    private static void ClearSurfaces(ref int count, ref int capacity, ref CAnySurface** items)
    {
        for (int i = 0; i < count; i++)
            AnySurface_Delete(items[i]);
        free(items);
        items = null;
        count = 0;
        capacity = 0;
    }

    internal static void AnyEntity_Delete(CAnyEntity* e)
    {
        if (e == null)
            return;
        ClearSurfaces(ref e->nSurfaces, ref e->nCapacity, ref e->surfaces);
        @delete(e);
    }

    /// <summary>Replaces the entity's surfaces with surfaceNum empty ones. 1 on success.</summary>
    internal static int AnyEntity_New(CAnyEntity* e, int surfaceNum)
    {
        if (e == null || surfaceNum < 0)
            return 0;
        ClearSurfaces(ref e->nSurfaces, ref e->nCapacity, ref e->surfaces);
        for (int i = 0; i < surfaceNum; i++)
            AppendNewSurface(ref e->nSurfaces, ref e->nCapacity, ref e->surfaces);
        return 1;
    }

    internal static int AnyEntity_GetSurfaceNum(CAnyEntity* e) => e == null ? 0 : e->nSurfaces;

    internal static CAnySurface* AnyEntity_GetSurface(CAnyEntity* e, int idx)
    {
        if (e == null || idx < 0 || idx >= e->nSurfaces)
            return null;
        return e->surfaces[idx];
    }

    internal static CAnySurface* AnyEntity_AppendSurface(CAnyEntity* e)
    {
        if (e == null)
            return null;
        return AppendNewSurface(ref e->nSurfaces, ref e->nCapacity, ref e->surfaces);
    }

    internal static int AnyEntity_DelSurface(CAnyEntity* e, int idx) => e == null ? 0 : DeleteSurfaceAt(ref e->nSurfaces, e->surfaces, idx);

    /// <summary>Makes dst a deep copy of src.</summary>
    internal static void AnyEntity_Assign(CAnyEntity* dst, CAnyEntity* src)
    {
        if (dst == null || src == null || dst == src)
            return;
        ClearSurfaces(ref dst->nSurfaces, ref dst->nCapacity, ref dst->surfaces);
        for (int i = 0; i < src->nSurfaces; i++)
            AnySurface_Assign(AppendNewSurface(ref dst->nSurfaces, ref dst->nCapacity, ref dst->surfaces), src->surfaces[i]);
    }

    internal static void MultiSurface_Delete(CMultiSurface* m)
    {
        if (m == null)
            return;
        ClearSurfaces(ref m->nSurfaces, ref m->nCapacity, ref m->surfaces);
        @delete(m);
    }

    /// <summary>Deletes the surface at idx. 1 on success, 0 for an index out of range.</summary>
    internal static int bbi(CMultiSurface* m, int idx) => m == null ? 0 : DeleteSurfaceAt(ref m->nSurfaces, m->surfaces, idx);

    /// <summary>Appends a new empty surface and returns it.</summary>
    internal static CAnySurface* bbj(CMultiSurface* m) => m == null ? null : AppendNewSurface(ref m->nSurfaces, ref m->nCapacity, ref m->surfaces);

    /// <summary>The surface at idx; null for an index out of range.</summary>
    internal static CAnySurface* bbk(CMultiSurface* m, int idx)
    {
        if (m == null || idx < 0 || idx >= m->nSurfaces)
            return null;
        return m->surfaces[idx];
    }

    /// <summary>The number of surfaces.</summary>
    internal static int bbl(CMultiSurface* m) => m == null ? 0 : m->nSurfaces;

    /// <summary>Replaces the surfaces with num empty ones. 1 on success.</summary>
    internal static int bbm(CMultiSurface* m, int num)
    {
        if (m == null || num < 0)
            return 0;
        ClearSurfaces(ref m->nSurfaces, ref m->nCapacity, ref m->surfaces);
        for (int i = 0; i < num; i++)
            AppendNewSurface(ref m->nSurfaces, ref m->nCapacity, ref m->surfaces);
        return 1;
    }

    /// <summary>Makes dst a deep copy of src.</summary>
    internal static void bbo(CMultiSurface* dst, CMultiSurface* src)
    {
        if (dst == null || src == null || dst == src)
            return;
        ClearSurfaces(ref dst->nSurfaces, ref dst->nCapacity, ref dst->surfaces);
        for (int i = 0; i < src->nSurfaces; i++)
            AnySurface_Assign(AppendNewSurface(ref dst->nSurfaces, ref dst->nCapacity, ref dst->surfaces), src->surfaces[i]);
    }

    #endregion

    #region multi-entity

    private static void ClearEntities(CMultiEntity* m)
    {
        for (int i = 0; i < m->nEntities; i++)
            AnyEntity_Delete(m->entities[i]);
        free(m->entities);
        m->entities = null;
        m->nEntities = 0;
        m->nCapacity = 0;
    }

    private static CAnyEntity* AppendNewEntity(CMultiEntity* m)
    {
        if (m->nEntities == m->nCapacity)
        {
            int newCapacity = m->nCapacity < 4 ? 4 : m->nCapacity * 2;
            CAnyEntity** grown = (CAnyEntity**)@new((uint)(newCapacity * sizeof(CAnyEntity*)));
            if (m->entities != null)
            {
                memcpy(grown, m->entities, (uint)(m->nEntities * sizeof(CAnyEntity*)));
                free(m->entities);
            }
            m->entities = grown;
            m->nCapacity = newCapacity;
        }
        CAnyEntity* e = (CAnyEntity*)@new((uint)sizeof(CAnyEntity));
        m->entities[m->nEntities++] = e;
        return e;
    }

    internal static void MultiEntity_Delete(CMultiEntity* m)
    {
        if (m == null)
            return;
        ClearEntities(m);
        @delete(m);
    }

    /// <summary>Deletes the entity at idx. 1 on success, 0 for an index out of range.</summary>
    internal static int bbb(CMultiEntity* m, int idx)
    {
        if (m == null || idx < 0 || idx >= m->nEntities)
            return 0;
        AnyEntity_Delete(m->entities[idx]);
        for (int i = idx; i < m->nEntities - 1; i++)
            m->entities[i] = m->entities[i + 1];
        m->nEntities--;
        m->entities[m->nEntities] = null;
        return 1;
    }

    /// <summary>Appends a new empty entity and returns it.</summary>
    internal static CAnyEntity* bbc(CMultiEntity* m) => m == null ? null : AppendNewEntity(m);

    /// <summary>The entity at idx; null for an index out of range.</summary>
    internal static CAnyEntity* bbd(CMultiEntity* m, int idx)
    {
        if (m == null || idx < 0 || idx >= m->nEntities)
            return null;
        return m->entities[idx];
    }

    /// <summary>The number of entities.</summary>
    internal static int bbe(CMultiEntity* m) => m == null ? 0 : m->nEntities;

    /// <summary>Replaces the entities with num empty ones. 1 on success.</summary>
    internal static int bbf(CMultiEntity* m, int num)
    {
        if (m == null || num < 0)
            return 0;
        ClearEntities(m);
        for (int i = 0; i < num; i++)
            AppendNewEntity(m);
        return 1;
    }

    /// <summary>Makes dst a deep copy of src.</summary>
    internal static void bbh(CMultiEntity* dst, CMultiEntity* src)
    {
        if (dst == null || src == null || dst == src)
            return;
        ClearEntities(dst);
        for (int i = 0; i < src->nEntities; i++)
            AnyEntity_Assign(AppendNewEntity(dst), src->entities[i]);
    }

    #endregion
}
