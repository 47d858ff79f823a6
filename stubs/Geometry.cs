// Stand-in for the native GIS kernel: the 2D geometry natives (dot lists, line, point, polygon and object-id sets) and geometry algorithms.
using System;
using System.Runtime.InteropServices;

/// <summary>A coordinate pair inside a native line record.</summary>
internal struct CLineDot
{
    public double X;
    public double Y;
}

/// <summary>The line base of a native line record: its dot list.</summary>
[StructLayout(LayoutKind.Sequential, Size = 40)]
internal struct CLineBase
{
    public CVarLine VarLine;
}

/// <summary>The geometry part of a native line record.</summary>
[StructLayout(LayoutKind.Sequential, Size = 40)]
internal struct CLineGeometry
{
    public CLineBase Base;
}

/// <summary>A native dot array: x and y coordinate arrays.</summary>
internal unsafe struct _DOTS
{
    public double* xis;
    public double* yis;
}

internal unsafe partial class Module1
{
    #region dot list (CVarLine): keeps the dots it is given

    /// <summary>Bytes of one dot: two or three doubles.</summary>
    internal static int VarLineDotSize(int dim) => dim == 3 ? 24 : 16;

    internal static void InitVarLine(CVarLine* line, int dim)
    {
        if (line != null && line->nCount == 0)
            line->nDim = dim;
    }

    /// <summary>Frees the dots of a list and leaves it empty; the list itself stays.</summary>
    internal static void ClearVarLine(CVarLine* line)
    {
        if (line == null)
            return;
        if (line->pData != null)
            free(line->pData);
        line->pData = null;
        line->nCount = 0;
        line->nCapacity = 0;
    }

    internal static void DeleteVarLine(CVarLine* line)
    {
        if (line == null)
            return;
        ClearVarLine(line);
        @delete(line);
    }

    private static void ReserveVarLine(CVarLine* line, int count)
    {
        if (count <= line->nCapacity)
            return;
        int capacity = Math.Max(count, Math.Max(8, line->nCapacity * 2));
        int size = VarLineDotSize(line->nDim);
        byte* data = (byte*)@new((uint)(capacity * size));
        if (line->pData != null)
        {
            memcpy(data, line->pData, (uint)(line->nCount * size));
            free(line->pData);
        }
        line->pData = data;
        line->nCapacity = capacity;
    }

    /// <summary>Copies one dot between lists of two or three coordinates; a missing z is 0.</summary>
    private static void CopyDotCoords(byte* dst, int dstDim, byte* src, int srcDim)
    {
        double* d = (double*)dst;
        double* s = (double*)src;
        d[0] = s[0];
        d[1] = s[1];
        if (dstDim == 3)
            d[2] = srcDim == 3 ? s[2] : 0.0;
    }

    /// <summary>Appends count dots of dim coordinates; an empty list takes that dimension.</summary>
    internal static int AppendVarDataLine(CVarLine* line, void* dots, int count, int dim, int flag)
    {
        if (line == null || dots == null || count <= 0)
            return 0;
        if (line->nDim != 2 && line->nDim != 3)
            line->nDim = dim;
        ReserveVarLine(line, line->nCount + count);
        int size = VarLineDotSize(line->nDim);
        int srcSize = VarLineDotSize(dim);
        for (int i = 0; i < count; i++)
            CopyDotCoords(line->pData + (line->nCount + i) * size, line->nDim, (byte*)dots + i * srcSize, dim);
        line->nCount += count;
        return count;
    }

    internal static int AppendDots(CVarLine* line, void* dots, int count, int dim, int flag) => AppendVarDataLine(line, dots, count, dim, flag);

    /// <summary>Inserts count dots of dim coordinates before index; returns the number inserted.</summary>
    internal static int InsertVarDataLine(CVarLine* line, int index, void* dots, int count, int dim)
    {
        if (line == null || dots == null || count <= 0 || index < 0 || index > line->nCount)
            return 0;
        int tail = line->nCount - index;
        if (AppendVarDataLine(line, dots, count, dim, 0) != count)
            return 0;
        // The new dots went to the end; they are rotated into place before the old tail.
        int size = VarLineDotSize(line->nDim);
        uint tailBytes = (uint)(tail * size);
        uint newBytes = (uint)(count * size);
        if (tail > 0)
        {
            byte* temp = (byte*)@new(newBytes);
            byte* at = line->pData + index * size;
            memcpy(temp, at + tailBytes, newBytes);
            Buffer.MemoryCopy(at, at + newBytes, tailBytes, tailBytes);
            memcpy(at, temp, newBytes);
            free(temp);
        }
        return count;
    }

    /// <summary>Appends a dot list to another; the target keeps its dimension.</summary>
    internal static int AppendVarLine(CVarLine* dst, CVarLine* src)
    {
        if (dst == null || src == null || src->nCount == 0)
            return 0;
        return AppendVarDataLine(dst, src->pData, src->nCount, src->nDim, 0);
    }

    internal static int GetVarLineCount(CVarLine* line) => line == null ? 0 : line->nCount;

    internal static int GetDotCount(CVarLine* line) => GetVarLineCount(line);

    internal static void* GetVarLineData(CVarLine* line) => line == null ? null : line->pData;

    internal static D_DOT* GetDotBuffer(CVarLine* line) => (D_DOT*)GetVarLineData(line);

    internal static D_3DOT* axw(CVarLine* line) => (D_3DOT*)GetVarLineData(line);

    internal static int axx(CVarLine* line) => GetVarLineCount(line);

    private static double GetDotCoord(CVarLine* line, int index, int coord)
    {
        if (line == null || index < 0 || index >= line->nCount || coord >= Math.Max(line->nDim, 2))
            return 0.0;
        return ((double*)(line->pData + index * VarLineDotSize(line->nDim)))[coord];
    }

    internal static double GetDotX(CVarLine* line, int index) => GetDotCoord(line, index, 0);

    internal static double GetDotY(CVarLine* line, int index) => GetDotCoord(line, index, 1);

    internal static double GetDotZ(CVarLine* line, int index) => GetDotCoord(line, index, 2);

    /// <summary>Replaces the dot at index with a dot of dim coordinates.</summary>
    internal static void SetVarDataLineXY(CVarLine* line, int index, void* dot, int dim)
    {
        UpdateDot(line, index, dot, dim);
    }

    internal static int UpdateDot(CVarLine* line, int index, void* dot, int dim)
    {
        if (line == null || dot == null || index < 0 || index >= line->nCount)
            return 0;
        CopyDotCoords(line->pData + index * VarLineDotSize(line->nDim), line->nDim, (byte*)dot, dim);
        return 1;
    }

    internal static int DeleteVarDataLine(CVarLine* line, int index)
    {
        if (line == null || index < 0 || index >= line->nCount)
            return 0;
        int size = VarLineDotSize(line->nDim);
        byte* at = line->pData + index * size;
        uint rest = (uint)((line->nCount - index - 1) * size);
        if (rest > 0)
            Buffer.MemoryCopy(at + size, at, rest, rest);
        line->nCount--;
        return 1;
    }

    internal static void DeleteDot(CVarLine* line, int index)
    {
        DeleteVarDataLine(line, index);
    }

    /// <summary>
    /// Copies the dots of src into dst. A list that already has a dimension keeps it, and the
    /// dots are converted; an empty list without one takes the dimension of src.
    /// </summary>
    internal static void AssignVarLine(CVarLine* dst, CVarLine* src)
    {
        if (dst == null || src == null || dst == src)
            return;
        int dim = dst->nDim;
        ClearVarLine(dst);
        dst->nDim = (dim == 2 || dim == 3) ? dim : src->nDim;
        if (src->nCount > 0)
            AppendVarDataLine(dst, src->pData, src->nCount, src->nDim, 0);
    }

    /// <summary>An x/y dot array of n dots.</summary>
    internal static void AllocDots(_DOTS* dots, int n, uint type)
    {
        if (dots == null || n <= 0)
            return;
        dots->xis = (double*)@new((uint)(n * 8));
        dots->yis = (double*)@new((uint)(n * 8));
    }

    #endregion

    #region line record (CAnyLine)

    /// <summary>Frees a native line record and its dot list.</summary>
    internal static void DeleteAnyLine(CAnyLine* line)
    {
        if (line == null)
            return;
        ClearVarLine(&line->radata);
        @delete(line);
    }

    /// <summary>Copies a line record whole into another, the dot list included.</summary>
    internal static void AssignAnyLine(CAnyLine* dst, CAnyLine* src)
    {
        if (dst == null || src == null || dst == src)
            return;
        ClearVarLine(&dst->radata);
        memcpy(dst, src, (uint)sizeof(CAnyLine));
        dst->radata.pData = null;
        dst->radata.nCount = 0;
        dst->radata.nCapacity = 0;
        AssignVarLine(&dst->radata, &src->radata);
    }

    #endregion

    #region point set (CPoints)

    internal static void DeletePoints(CPoints* points)
    {
        if (points == null)
            return;
        ClearVarLine(&points->dots);
        @delete(points);
    }

    internal static int axo(CPoints* points) => points == null ? 0 : points->dots.nCount;

    /// <summary>Deletes the point at index.</summary>
    internal static int bbq(CPoints* points, int index) => points == null ? 0 : DeleteVarDataLine(&points->dots, index);

    /// <summary>Replaces the points with count 3D dots.</summary>
    internal static void azi(CPoints* points, D_3DOT* dots, int count)
    {
        if (points == null)
            return;
        ClearVarLine(&points->dots);
        points->dots.nDim = 3;
        if (dots != null && count > 0)
            AppendVarDataLine(&points->dots, dots, count, 3, 0);
    }

    #endregion

    #region polygon (CAnyPolygon): a list of rings

    private static CAnyLine** GrowLines(CAnyLine** lines, int count, ref int capacity)
    {
        if (count < capacity)
            return lines;
        int newCapacity = Math.Max(8, capacity * 2);
        CAnyLine** grown = (CAnyLine**)@new((uint)(newCapacity * sizeof(CAnyLine*)));
        if (lines != null)
        {
            memcpy(grown, lines, (uint)(count * sizeof(CAnyLine*)));
            free(lines);
        }
        capacity = newCapacity;
        return grown;
    }

    private static CAnyLine* CopyOfAnyLine(CAnyLine* src)
    {
        CAnyLine* line = (CAnyLine*)@new((uint)sizeof(CAnyLine));
        AssignAnyLine(line, src);
        return line;
    }

    internal static void ClearAnyPolygon(CAnyPolygon* polygon)
    {
        if (polygon == null)
            return;
        for (int i = 0; i < polygon->nLines; i++)
            DeleteAnyLine(polygon->lines[i]);
        if (polygon->lines != null)
            free(polygon->lines);
        polygon->lines = null;
        polygon->nLines = 0;
        polygon->nCapacity = 0;
    }

    internal static void DeleteAnyPolygon(CAnyPolygon* polygon)
    {
        if (polygon == null)
            return;
        ClearAnyPolygon(polygon);
        @delete(polygon);
    }

    internal static void AssignAnyPolygon(CAnyPolygon* dst, CAnyPolygon* src)
    {
        if (dst == null || src == null || dst == src)
            return;
        ClearAnyPolygon(dst);
        for (int i = 0; i < src->nLines; i++)
        {
            int capacity = dst->nCapacity;
            dst->lines = GrowLines(dst->lines, dst->nLines, ref capacity);
            dst->nCapacity = capacity;
            dst->lines[dst->nLines++] = CopyOfAnyLine(src->lines[i]);
        }
    }

    internal static int GetCircleCount(CAnyPolygon* polygon) => polygon == null ? 0 : polygon->nLines;

    internal static CAnyLine** GetGeometryLine(CAnyPolygon* polygon) => polygon == null ? null : polygon->lines;

    /// <summary>Appends a ring made from a copy of the dots; returns the new ring count.</summary>
    internal static int AppendPolygonRing(CAnyPolygon* polygon, CVarLine* dots)
    {
        if (polygon == null || dots == null)
            return 0;
        int capacity = polygon->nCapacity;
        polygon->lines = GrowLines(polygon->lines, polygon->nLines, ref capacity);
        polygon->nCapacity = capacity;
        CAnyLine* ring = (CAnyLine*)@new((uint)sizeof(CAnyLine));
        AssignVarLine(&ring->radata, dots);
        polygon->lines[polygon->nLines++] = ring;
        return polygon->nLines;
    }

    /// <summary>Appends a copy of every line of a line set as a ring; returns the new ring count.</summary>
    internal static int AppendPolygonLines(CAnyPolygon* polygon, CMultiLine* lines)
    {
        if (polygon == null || lines == null)
            return 0;
        for (int i = 0; i < lines->nLines; i++)
        {
            int capacity = polygon->nCapacity;
            polygon->lines = GrowLines(polygon->lines, polygon->nLines, ref capacity);
            polygon->nCapacity = capacity;
            polygon->lines[polygon->nLines++] = CopyOfAnyLine(lines->lines[i]);
        }
        return polygon->nLines;
    }

    #endregion

    #region line set (CMultiLine)

    internal static void ClearMultiLine(CMultiLine* lines)
    {
        if (lines == null)
            return;
        for (int i = 0; i < lines->nLines; i++)
            DeleteAnyLine(lines->lines[i]);
        if (lines->lines != null)
            free(lines->lines);
        lines->lines = null;
        lines->nLines = 0;
        lines->nCapacity = 0;
    }

    internal static void DeleteMultiLine(CMultiLine* lines)
    {
        if (lines == null)
            return;
        ClearMultiLine(lines);
        @delete(lines);
    }

    internal static int GetLineCount(CMultiLine* lines) => lines == null ? 0 : lines->nLines;

    internal static CAnyLine* GetLine(CMultiLine* lines, int index)
    {
        if (lines == null || index < 0 || index >= lines->nLines)
            return null;
        return lines->lines[index];
    }

    /// <summary>Appends a copy of a line record; returns the new count.</summary>
    internal static int AppendLine(CMultiLine* lines, CGeomBase* line)
    {
        if (lines == null || line == null)
            return 0;
        int capacity = lines->nCapacity;
        lines->lines = GrowLines(lines->lines, lines->nLines, ref capacity);
        lines->nCapacity = capacity;
        lines->lines[lines->nLines++] = CopyOfAnyLine((CAnyLine*)line);
        return lines->nLines;
    }

    internal static int UpdateLine(CMultiLine* lines, int index, CGeomBase* line)
    {
        if (lines == null || line == null || index < 0 || index >= lines->nLines)
            return 0;
        AssignAnyLine(lines->lines[index], (CAnyLine*)line);
        return 1;
    }

    internal static int DeleteLine(CMultiLine* lines, int index)
    {
        if (lines == null || index < 0 || index >= lines->nLines)
            return 0;
        DeleteAnyLine(lines->lines[index]);
        for (int i = index; i < lines->nLines - 1; i++)
            lines->lines[i] = lines->lines[i + 1];
        lines->nLines--;
        return 1;
    }

    internal static void AssignMultiLine(CMultiLine* dst, CMultiLine* src)
    {
        if (dst == null || src == null || dst == src)
            return;
        ClearMultiLine(dst);
        for (int i = 0; i < src->nLines; i++)
            AppendLine(dst, (CGeomBase*)src->lines[i]);
    }

    #endregion

    #region polygon set (CMultiPolygon)

    internal static void ClearMultiPolygon(CMultiPolygon* polygons)
    {
        if (polygons == null)
            return;
        for (int i = 0; i < polygons->nPolygons; i++)
            DeleteAnyPolygon(polygons->polygons[i]);
        if (polygons->polygons != null)
            free(polygons->polygons);
        polygons->polygons = null;
        polygons->nPolygons = 0;
        polygons->nCapacity = 0;
    }

    internal static void DeleteMultiPolygon(CMultiPolygon* polygons)
    {
        if (polygons == null)
            return;
        ClearMultiPolygon(polygons);
        @delete(polygons);
    }

    internal static int awz(CMultiPolygon* polygons) => polygons == null ? 0 : polygons->nPolygons;

    internal static CAnyPolygon* GetPolygon(CMultiPolygon* polygons, int index)
    {
        if (polygons == null || index < 0 || index >= polygons->nPolygons)
            return null;
        return polygons->polygons[index];
    }

    /// <summary>Appends a copy of a polygon; returns the new count.</summary>
    internal static int bbt(CMultiPolygon* polygons, CGeomBase* polygon)
    {
        if (polygons == null || polygon == null)
            return 0;
        if (polygons->nPolygons >= polygons->nCapacity)
        {
            int capacity = Math.Max(8, polygons->nCapacity * 2);
            CAnyPolygon** grown = (CAnyPolygon**)@new((uint)(capacity * sizeof(CAnyPolygon*)));
            if (polygons->polygons != null)
            {
                memcpy(grown, polygons->polygons, (uint)(polygons->nPolygons * sizeof(CAnyPolygon*)));
                free(polygons->polygons);
            }
            polygons->polygons = grown;
            polygons->nCapacity = capacity;
        }
        CAnyPolygon* copy = (CAnyPolygon*)@new((uint)sizeof(CAnyPolygon));
        AssignAnyPolygon(copy, (CAnyPolygon*)polygon);
        polygons->polygons[polygons->nPolygons++] = copy;
        return polygons->nPolygons;
    }

    /// <summary>Deletes the polygon at index.</summary>
    internal static int bbs(CMultiPolygon* polygons, int index)
    {
        if (polygons == null || index < 0 || index >= polygons->nPolygons)
            return 0;
        DeleteAnyPolygon(polygons->polygons[index]);
        for (int i = index; i < polygons->nPolygons - 1; i++)
            polygons->polygons[i] = polygons->polygons[i + 1];
        polygons->nPolygons--;
        return 1;
    }

    internal static void AssignMultiPolygon(CMultiPolygon* dst, CMultiPolygon* src)
    {
        if (dst == null || src == null || dst == src)
            return;
        ClearMultiPolygon(dst);
        for (int i = 0; i < src->nPolygons; i++)
            bbt(dst, (CGeomBase*)src->polygons[i]);
    }

    #endregion

    #region object-id list (NativeObjectIdStruct)

    internal static void DeleteObjectIdStruct(NativeObjectIdStruct* ids, uint flag)
    {
        if (ids == null)
            return;
        if (ids->pData != null)
            free(ids->pData);
        @delete(ids);
    }

    internal static int GetVectorLongSize(NativeObjectIdStruct* ids) => ids == null ? 0 : ids->nCount;

    internal static long GetVectorLongValue(NativeObjectIdStruct* ids, int index)
    {
        if (ids == null || index < 0 || index >= ids->nCount)
            return 0;
        return ids->pData[index];
    }

    internal static void SetVectorLongValue(NativeObjectIdStruct* ids, int index, long* value)
    {
        if (ids == null || value == null || index < 0 || index >= ids->nCount)
            return;
        ids->pData[index] = *value;
    }

    /// <summary>Inserts count copies of value at index; returns the new size, or -1.</summary>
    internal static int InsertVectorLong(NativeObjectIdStruct* ids, int index, long* value, int count)
    {
        if (ids == null || value == null || index < 0 || index > ids->nCount || count < 0)
            return -1;
        if (ids->nCount + count > ids->nCapacity)
        {
            int capacity = Math.Max(ids->nCount + count, Math.Max(8, ids->nCapacity * 2));
            long* grown = (long*)@new((uint)(capacity * 8));
            if (ids->pData != null)
            {
                memcpy(grown, ids->pData, (uint)(ids->nCount * 8));
                free(ids->pData);
            }
            ids->pData = grown;
            ids->nCapacity = capacity;
        }
        for (int i = ids->nCount - 1; i >= index; i--)
            ids->pData[i + count] = ids->pData[i];
        for (int i = 0; i < count; i++)
            ids->pData[index + i] = *value;
        ids->nCount += count;
        return ids->nCount;
    }

    internal static int PushBackVectorLong(NativeObjectIdStruct* ids, long* value) => ids == null ? -1 : InsertVectorLong(ids, ids->nCount, value, 1);

    /// <summary>Erases count values from index; returns the new size, or -1.</summary>
    internal static int EraseVectorLong(NativeObjectIdStruct* ids, int index, int count)
    {
        if (ids == null || index < 0 || count < 0 || index + count > ids->nCount)
            return -1;
        for (int i = index; i + count < ids->nCount; i++)
            ids->pData[i] = ids->pData[i + count];
        ids->nCount -= count;
        return ids->nCount;
    }

    internal static void ClearVectorLong(NativeObjectIdStruct* ids)
    {
        if (ids != null)
            ids->nCount = 0;
    }

    internal static void CopyVectorLong(NativeObjectIdStruct* dst, NativeObjectIdStruct* src)
    {
        if (dst == null || src == null || dst == src)
            return;
        dst->nCount = 0;
        for (int i = 0; i < src->nCount; i++)
            PushBackVectorLong(dst, &src->pData[i]);
    }

    #endregion

    #region geometry algorithms: neutral results

    internal static void gm_SpaOprator(RalteTec.GeoObjects.Geometry.EBaseSOpration op, CGeomBase* native, RalteTec.GeoObjects.Geometry.IGeometry geom, ref RalteTec.GeoObjects.Geometry.IGeometry outGeom) { }

    internal static int gm_GetLength(CGeomBase* geom) => 0;

    internal static int gm_Save(CGeomBase* geom, sbyte* buf, int len) => 0;

    internal static int gm_Load(CGeomBase* geom, sbyte* buf, int len) => 0;

    internal static int gm_Empty(CGeomBase* geom) => 0;

    internal static double gm_CalArea(CGeomBase* geom) => 0.0;

    internal static int gm_CalRect(CGeomBase* geom, D_RECT* rc) => 0;

    internal static int gm_IsInRect(CGeomBase* geom, D_RECT* rc) => 0;

    internal static int gm_IsInterRect(CGeomBase* geom, D_RECT* rc) => 0;

    internal static double gm_CalLength(CGeomBase* geom) => 0.0;

    internal static double gm_CalLength(CGeomBase* geom, RalteTec.GeoObjects.SpatialRef.SRefData srs) => 0.0;

    internal static double gm_Distance(CGeomBase* geom, CGeomBase* other, int type) => 0.0;

    internal static int gml_DisperseToDots(CAnyLine* line, double step) => 0;

    internal static CGeomBase* gm_TransSRSGeom(CGeomBase* geom, RalteTec.GeoObjects.SpatialRef.SRefData srsSref, RalteTec.GeoObjects.SpatialRef.SRefData desSref, RalteTec.GeoObjects.SpatialRef.ElpTransParam param) => null;

    internal static CGeomBase* gm_MirrorGeom(CGeomBase* geom, CGeomBase* axis) => null;

    internal static CGeomBase* gm_OffsetGeom(CGeomBase* geom, double offsetx, double offsety) => null;

    internal static CGeomBase* gm_ResizeGeom(CGeomBase* geom, D_RECT* rc) => null;

    internal static CGeomBase* gm_RotateGeom(CGeomBase* geom, D_DOT* dot, double angle) => null;

    #endregion
}

namespace RalteTec.GeoObjects.Geometry
{
    /// <summary>The kernel's overlay operation codes, as the geometry classes name them.</summary>
    internal enum EBaseSOpration
    {
        sbsoDifference = 1,
        sbsoIntersection = 2,
        sbsoOR = 3,
        sbsoXor = 4
    }

    internal enum SpaOperatorCode
    {
        Difference = 1,
        Intersection = 2,
        Union = 3,
        SymmetrDiff = 4
    }

    internal enum SpatialType
    {
        SpaDif = 1,
        SpaIntersection = 2,
        SpaUnion = 3,
        SpaSymDif = 4
    }
}
