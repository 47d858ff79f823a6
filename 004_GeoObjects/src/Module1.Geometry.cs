using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoObjects.SpatialRef;

// The 2D geometry glue: a managed geometry to its native record and back, and the copies of
// native dot lists, lines, points and polygons that the geometry classes make.
internal unsafe partial class Module1
{
    #region managed geometry and native record

    /// <summary>
    /// The native record of a managed geometry, seen as the common geometry base; null for a
    /// null geometry.
    /// </summary>
    internal static CGeomBase* gm_GetGeomBase(IGeometry geom)
    {
        if (geom == null)
            return null;
        return (CGeomBase*)geom.Handle.ToPointer();
    }

    /// <summary>
    /// Wraps a native record that the kernel made in a new managed geometry of the given type.
    /// The new geometry receives a copy, and the kernel's record is freed. Null gives null.
    /// </summary>
    internal static IGeometry gm_WrapGeometry(CGeomBase* native, GeometryType type)
    {
        if (native == null)
            return null;
        IGeometry geom = null;
        switch (type)
        {
            case GeometryType.Point:
            case GeometryType.Points:
                geom = type == GeometryType.Point ? (IGeometry)new GeoPoint() : new GeoPoints();
                CopyPoints((CPoints*)geom.Handle.ToPointer(), (CPoints*)native);
                DeletePoints((CPoints*)native);
                return geom;
            case GeometryType.Polygon:
                geom = new GeoPolygon();
                CopyGeometry((CAnyPolygon*)geom.Handle.ToPointer(), (CAnyPolygon*)native);
                DeleteAnyPolygon((CAnyPolygon*)native);
                return geom;
            case GeometryType.Polygons:
                geom = new GeoPolygons();
                awm((CMultiPolygon*)geom.Handle.ToPointer(), (CMultiPolygon*)native);
                DeleteMultiPolygon((CMultiPolygon*)native);
                return geom;
            case GeometryType.Lines:
                geom = new GeoLines();
                CloneCMultiLine((CMultiLine*)geom.Handle.ToPointer(), (CMultiLine*)native);
                DeleteMultiLine((CMultiLine*)native);
                return geom;
            case GeometryType.Cir:
                geom = new GeoCir();
                break;
            case GeometryType.Cir3:
                geom = new GeoCir3();
                break;
            case GeometryType.Ellipse:
                geom = new GeoEllipse();
                break;
            case GeometryType.Arc:
                geom = new GeoArc();
                break;
            case GeometryType.Arc3:
                geom = new GeoArc3();
                break;
            case GeometryType.Rect:
                geom = new GeoRect();
                break;
            case GeometryType.Rect1:
                geom = new GeoRect1();
                break;
            case GeometryType.Spline:
                geom = new GeoSpline();
                break;
            case GeometryType.Bezier:
                geom = new GeoBezier();
                break;
            default:
                geom = new GeoVarLine();
                break;
        }
        CopyLine((CAnyLine*)geom.Handle.ToPointer(), (CAnyLine*)native);
        DeleteAnyLine((CAnyLine*)native);
        return geom;
    }

    #endregion

    #region dot lists

    /// <summary>The number of coordinates of a dot list: 2 or 3, 0 while it has none, -1 for null.</summary>
    internal static int ReadDimension(CVarLine* line)
    {
        if (line == null)
            return -1;
        return line->nDim;
    }

    /// <summary>Copies the dots of a line into a dot list, in the list's own dimension.</summary>
    internal static void CopyDots(CVarLine* dst, CVarLine* src)
    {
        AssignVarLine(dst, src);
    }

    internal static void CopyVarLine(CVarLine* dst, CVarLine* src) => CopyDots(dst, src);

    internal static void CloneVarDataLine(CVarLine* dst, CVarLine* src) => CopyDots(dst, src);

    internal static void gml_CopyVarLine(CVarLine* dst, CVarLine* src) => CopyDots(dst, src);

    internal static void gml_CopyTo(CVarLine* dst, CVarLine* src) => CopyDots(dst, src);

    internal static void gml_CopyGeom2(CVarLine* dst, CVarLine* src) => CopyDots(dst, src);

    internal static void copyLT2D(CVarLine* dst, CVarLine* src) => CopyDots(dst, src);

    #endregion

    #region lines, points, polygons

    /// <summary>Copies a native line record whole, its dots included, into another.</summary>
    internal static void CopyLine(CAnyLine* dst, CAnyLine* src)
    {
        AssignAnyLine(dst, src);
    }

    internal static void CopyAnyLine(CAnyLine* dst, CAnyLine* src) => CopyLine(dst, src);

    internal static void copy_anyline(CAnyLine* dst, CAnyLine* src) => CopyLine(dst, src);

    internal static void gml_Copy(CAnyLine* dst, CAnyLine* src) => CopyLine(dst, src);

    internal static void gm_CopyGeom2(CAnyLine* dst, CAnyLine* src) => CopyLine(dst, src);

    internal static void gml_CopyArc(CAnyLine* dst, NativeLineHandle src) => CopyLine(dst, (CAnyLine*)src);

    internal static void CopyPoints(CPoints* dst, CPoints* src)
    {
        if (dst == null || src == null || dst == src)
            return;
        ClearVarLine(&dst->dots);
        dst->dots.nDim = 0;
        AssignVarLine(&dst->dots, &src->dots);
    }

    internal static void awp(CPoints* dst, CPoints* src) => CopyPoints(dst, src);

    internal static void CopyGeometry(CAnyPolygon* dst, CAnyPolygon* src)
    {
        AssignAnyPolygon(dst, src);
    }

    internal static void awm(CMultiPolygon* dst, CMultiPolygon* src)
    {
        AssignMultiPolygon(dst, src);
    }

    internal static void CloneCMultiLine(CMultiLine* dst, CMultiLine* src)
    {
        AssignMultiLine(dst, src);
    }

    #endregion

    #region kernel operations whose result becomes a managed geometry

    internal static void gm_TransSRS(CGeomBase* native, SRefData srsSref, SRefData desSref, ElpTransParam param, GeometryType type, ref IGeometry outGeom)
    {
        outGeom = null;
        if (native == null || srsSref == null || desSref == null)
            return;
        outGeom = gm_WrapGeometry(gm_TransSRSGeom(native, srsSref, desSref, param), type);
    }

    internal static void gm_Mirror(GeoVarLine axis, CGeomBase* native, GeometryType type, ref IGeometry outGeom)
    {
        outGeom = null;
        if (native == null || axis == null)
            return;
        outGeom = gm_WrapGeometry(gm_MirrorGeom(native, gm_GetGeomBase(axis)), type);
    }

    internal static void gm_Offset(double offsetx, double offsety, CGeomBase* native, GeometryType type, ref IGeometry outGeom)
    {
        outGeom = null;
        if (native == null)
            return;
        outGeom = gm_WrapGeometry(gm_OffsetGeom(native, offsetx, offsety), type);
    }

    internal static void gm_Resize(Rect rc, CGeomBase* native, GeometryType type, ref IGeometry outGeom)
    {
        outGeom = null;
        if (native == null || rc == null)
            return;
        outGeom = gm_WrapGeometry(gm_ResizeGeom(native, (D_RECT*)rc.Handle.ToPointer()), type);
    }

    internal static void gm_Rotate(Dot dot, double angle, CGeomBase* native, GeometryType type, ref IGeometry outGeom)
    {
        outGeom = null;
        if (native == null || dot == null)
            return;
        outGeom = gm_WrapGeometry(gm_RotateGeom(native, (D_DOT*)dot.Handle.ToPointer(), angle), type);
    }

    internal static void gml_TransSRS(CAnyLine* native, SRefData srsSref, SRefData desSref, ElpTransParam param, GeometryType type, ref IGeometry outGeom)
    {
        gm_TransSRS((CGeomBase*)native, srsSref, desSref, param, type, ref outGeom);
    }

    internal static void gml_TransSRS(CAnyLine* native, SRefData srsSref, SRefData desSref, GeometryType type, ref IGeometry outGeom)
    {
        gm_TransSRS((CGeomBase*)native, srsSref, desSref, null, type, ref outGeom);
    }

    internal static void gml_Mirror(GeoVarLine axis, CAnyLine* native, GeometryType type, ref IGeometry outGeom)
    {
        gm_Mirror(axis, (CGeomBase*)native, type, ref outGeom);
    }

    internal static void gml_Offset(double offsetx, double offsety, CAnyLine* native, GeometryType type, ref IGeometry outGeom)
    {
        gm_Offset(offsetx, offsety, (CGeomBase*)native, type, ref outGeom);
    }

    internal static void gml_Resize(Rect rc, CAnyLine* native, GeometryType type, ref IGeometry outGeom)
    {
        gm_Resize(rc, (CGeomBase*)native, type, ref outGeom);
    }

    internal static void gml_Rotate(Dot dot, double angle, CAnyLine* native, GeometryType type, ref IGeometry outGeom)
    {
        gm_Rotate(dot, angle, (CGeomBase*)native, type, ref outGeom);
    }

    #endregion

    #region the members every geometry class shares

    /// <summary>The byte length of the saved geometry; 0 for a null record.</summary>
    internal static int gm_ByteLength(CGeomBase* geom)
    {
        if (geom == null)
            return 0;
        return gm_GetLength(geom);
    }

    /// <summary>Loads the record from bytes staged in unmanaged memory; false for a null record or bytes.</summary>
    internal static bool gm_LoadBytes(CGeomBase* geom, byte[] b)
    {
        if (geom == null || b == null)
            return false;
        int len = b.Length;
        sbyte* pData = AllocUnmanagedBuffer((uint)len);
        if (pData == null)
            return false;
        System.Runtime.InteropServices.Marshal.Copy(b, 0, (System.IntPtr)pData, len);
        int ret = gm_Load(geom, pData, len);
        FreeUnmanagedBuffer(pData);
        return ret > 0;
    }

    /// <summary>Saves the record to bytes sized from its native length; null for a null record or when nothing was saved.</summary>
    internal static byte[] gm_SaveBytes(CGeomBase* geom)
    {
        if (geom == null)
            return null;
        int len = gm_GetLength(geom);
        if (len < 1)
            return null;
        sbyte* pData = AllocUnmanagedBuffer((uint)len);
        if (pData == null)
            return null;
        byte[] b = null;
        if (gm_Save(geom, pData, len) > 0)
        {
            b = new byte[len];
            System.Runtime.InteropServices.Marshal.Copy((System.IntPtr)pData, b, 0, len);
        }
        FreeUnmanagedBuffer(pData);
        return b;
    }

    /// <summary>Empties the record; false for a null record.</summary>
    internal static bool gm_SetEmpty(CGeomBase* geom)
    {
        if (geom == null)
            return false;
        return gm_Empty(geom) > 0;
    }

    /// <summary>The bounding rectangle; null for a null record, and with nullOnFail also when the kernel gives none.</summary>
    internal static Rect gm_CalRect(CGeomBase* geom, bool nullOnFail)
    {
        if (geom == null)
            return null;
        Rect rc = new Rect();
        if (gm_CalRect(geom, (D_RECT*)rc.Handle.ToPointer()) > 0 || !nullOnFail)
            return rc;
        return null;
    }

    /// <summary>With rc1 (the geometry's own rectangle) only the two rectangles are compared, edges counting as inside; else the kernel decides.</summary>
    internal static bool gm_IsInRect(CGeomBase* geom, Rect rc, Rect rc1)
    {
        if (geom == null || rc == null)
            return false;
        if (rc1 != null)
            return rc1.XMin >= rc.XMin && rc1.YMin >= rc.YMin && rc1.XMax <= rc.XMax && rc1.YMax <= rc.YMax;
        return gm_IsInRect(geom, (D_RECT*)rc.Handle.ToPointer()) > 0;
    }

    /// <summary>With rc1 (the geometry's own rectangle) only the two rectangles are compared, touching ones intersecting; else the kernel decides.</summary>
    internal static bool gm_IsInterRect(CGeomBase* geom, Rect rc, Rect rc1)
    {
        if (geom == null || rc == null)
            return false;
        if (rc1 != null)
            return !(rc1.XMax < rc.XMin || rc1.YMax < rc.YMin || rc1.XMin > rc.XMax || rc1.YMin > rc.YMax);
        return gm_IsInterRect(geom, (D_RECT*)rc.Handle.ToPointer()) > 0;
    }

    /// <summary>The distance of the given kind to another geometry; 0 when either is null.</summary>
    internal static double gm_DistanceTo(CGeomBase* geom, DistanceType type, IGeometry other)
    {
        if (geom == null || other == null)
            return 0;
        return gm_Distance(geom, gm_GetGeomBase(other), (int)type);
    }

    /// <summary>The length, plane when srs is null; 0 for a null record.</summary>
    internal static double gm_CalLengthOf(CGeomBase* geom, SRefData srs)
    {
        if (geom == null)
            return 0;
        if (srs == null)
            return gm_CalLength(geom);
        return gm_CalLength(geom, srs);
    }

    /// <summary>A copy in desSref (param may be null); null for a null record or reference.</summary>
    internal static IGeometry gm_TransSRSTo(CGeomBase* geom, SRefData srsSref, SRefData desSref, ElpTransParam param, GeometryType type)
    {
        if (geom == null || srsSref == null || desSref == null)
            return null;
        IGeometry result = null;
        gm_TransSRS(geom, srsSref, desSref, param, type, ref result);
        return result;
    }

    /// <summary>A copy mirrored about the line from dot1 to dot2; null for a null record or dot.</summary>
    internal static IGeometry gm_MirrorBy(CGeomBase* geom, Dot dot1, Dot dot2, GeometryType type)
    {
        if (geom == null || dot1 == null || dot2 == null)
            return null;
        IGeometry result = null;
        Dots dots = new Dots();
        dots.Append(dot1);
        dots.Append(dot2);
        gm_Mirror(new GeoVarLine(dots), geom, type, ref result);
        return result;
    }

    /// <summary>A shifted copy; null for a null record.</summary>
    internal static IGeometry gm_OffsetBy(CGeomBase* geom, double offsetx, double offsety, GeometryType type)
    {
        if (geom == null)
            return null;
        IGeometry result = null;
        gm_Offset(offsetx, offsety, geom, type, ref result);
        return result;
    }

    /// <summary>A copy fitted to rc; null for a null record or rectangle.</summary>
    internal static IGeometry gm_ResizeTo(CGeomBase* geom, Rect rc, GeometryType type)
    {
        if (geom == null || rc == null)
            return null;
        IGeometry result = null;
        gm_Resize(rc, geom, type, ref result);
        return result;
    }

    /// <summary>A copy rotated by angle about dot; null for a null record or dot.</summary>
    internal static IGeometry gm_RotateBy(CGeomBase* geom, Dot dot, double angle, GeometryType type)
    {
        if (geom == null || dot == null)
            return null;
        IGeometry result = null;
        gm_Rotate(dot, angle, geom, type, ref result);
        return result;
    }

    /// <summary>Disperses the line to dots in place; false for a null line.</summary>
    internal static bool gml_DisperseDots(CAnyLine* line, double step)
    {
        if (line == null)
            return false;
        return gml_DisperseToDots(line, step) > 0;
    }

    #endregion
}
