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
}
