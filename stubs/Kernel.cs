// Stand-in for the native GIS kernel: native structs and functions that the code calls and no file defines,
// declared from their call sites. A kernel function gives the neutral result and changes nothing.
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Size = 112)]
internal struct CAnyLine
{
    [System.Runtime.InteropServices.FieldOffset(8)] public CVarLine radata;
    [System.Runtime.InteropServices.FieldOffset(8)] public CVarLine ptArray;
    [System.Runtime.InteropServices.FieldOffset(8)] public CLineGeometry Gerotri;
    [System.Runtime.InteropServices.FieldOffset(48)] public double x;
    [System.Runtime.InteropServices.FieldOffset(56)] public double y;
    [System.Runtime.InteropServices.FieldOffset(64)] public double x1;
    [System.Runtime.InteropServices.FieldOffset(72)] public double y1;
    [System.Runtime.InteropServices.FieldOffset(80)] public double x2;
    [System.Runtime.InteropServices.FieldOffset(88)] public double y2;
    [System.Runtime.InteropServices.FieldOffset(48)] public CLineDot m_Begin;
    [System.Runtime.InteropServices.FieldOffset(64)] public CLineDot m_Mid;
    [System.Runtime.InteropServices.FieldOffset(80)] public CLineDot m_End;
}
internal unsafe struct CAnyPolygon
{
    public int nLines;
    public int nCapacity;
    public CAnyLine** lines;
}
internal struct CGeomBase { }
internal unsafe struct CMultiLine
{
    public int nLines;
    public int nCapacity;
    public CAnyLine** lines;
}
internal unsafe struct CMultiPolygon
{
    public int nPolygons;
    public int nCapacity;
    public CAnyPolygon** polygons;
}
internal struct CPoints
{
    public CVarLine dots;
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 40)]
internal unsafe struct CVarLine
{
    public int nDim;
    public int nCount;
    public int nCapacity;
    public byte* pData;
}
internal struct D_3DOT
{
    public double x;
    public double y;
    public double z;
}
internal struct D_DOT
{
    public double x;
    public double y;

    public void SetDot(double x, double y)
    {
        this.x = x;
        this.y = y;
    }
}
internal struct D_RECT
{
    public double xmin;
    public double ymin;
    public double xmax;
    public double ymax;
}
internal unsafe struct NativeObjectIdStruct
{
    public int nCount;
    public int nCapacity;
    public long* pData;
}
internal unsafe partial class Module1
{
    internal static int _IsContains(CGeomBase* native, CGeomBase* pComGeom) => default;
    internal static int _IsContains2(CGeomBase* native, CGeomBase* pComGeom, double tolerance) => default;
    internal static int _IsCrosses(CGeomBase* native, CGeomBase* pComGeom) => default;
    internal static int _IsCrosses2(CGeomBase* native, CGeomBase* pComGeom, double tolerance) => default;
    internal static int _IsDisjoint(CGeomBase* native, CGeomBase* pComGeom) => default;
    internal static int _IsDisjoint2(CGeomBase* native, CGeomBase* pComGeom, double tolerance) => default;
    internal static int _IsEquals(CGeomBase* native, CGeomBase* pComGeom) => default;
    internal static int _IsEquals2(CGeomBase* native, CGeomBase* pComGeom, double tolerance) => default;
    internal static int _IsOverlaps(CGeomBase* native, CGeomBase* pComGeom) => default;
    internal static int _IsOverlaps2(CGeomBase* native, CGeomBase* pComGeom, double tolerance) => default;
    internal static int _IsRelation(CGeomBase* native, CGeomBase* pComGeom, sbyte* pDesc) => default;
    internal static int _IsRelation2(CGeomBase* native, CGeomBase* pComGeom, sbyte* pDesc, double tolerance) => default;
    internal static int _IsTouches(CGeomBase* native, CGeomBase* pComGeom) => default;
    internal static int _IsTouches2(CGeomBase* native, CGeomBase* pComGeom, double tolerance) => default;
    internal static int _IsWithin(CGeomBase* native, CGeomBase* pComGeom) => default;
    internal static int _IsWithin2(CGeomBase* native, CGeomBase* pComGeom, double tolerance) => default;
    internal static ANN_HTML_INFO* avu(CAnnDat* arg0) => default;
    internal static void avv(CAnnDat* arg0, sbyte* html) { }
    internal static void avw(CAnnDat* native, CAnnDat* native2) { }
    internal static void avx(CAnnDat* arg0, sbyte* buff) { }
    internal static sbyte* avy(CAnnDat* arg0) => default;
    internal static int avz(CAnnDat* arg0) => default;
    internal static int GetWKBLength(CGeomBase* native) => default;
    internal static int gis_CalcTextureCoor(D_DOT* arg0, int arg1, int sx, int sy, int ix, int iy) => default;
    internal static void gm_Buffer(CGeomBase* native, double lDis, double rDis, int endCapStyle, ref RalteTec.GeoObjects.Geometry.GeoPolygon geoPoly) { }
    internal static void gm_ConvexHull(CGeomBase* native, ref RalteTec.GeoObjects.Geometry.GeoPolygon geoPoly) { }
    internal static void gm_GetBoundary(CGeomBase* native, ref RalteTec.GeoObjects.Geometry.IGeometry boundary) { }
    internal static int gm_IsEmpty(CGeomBase* native) => default;
    /// <summary>
    /// gm_Reduce and gm_Smooth return null here for any input, where the kernel hands back a new
    /// geometry, so a caller that uses their result gets null.
    /// </summary>
    internal static RalteTec.GeoObjects.Geometry.IGeometry gm_Reduce(CGeomBase* native, double step) => default;
    internal static void gm_Simplify(CGeomBase* native, double tolerance, ref RalteTec.GeoObjects.Geometry.IGeometry outGeom) { }
    internal static RalteTec.GeoObjects.Geometry.IGeometry gm_Smooth(CGeomBase* native, int type, double step) => default;
    internal static void gm_SpaOprator(int arg0, CGeomBase* native, RalteTec.GeoObjects.Geometry.IGeometry geom, ref RalteTec.GeoObjects.Geometry.IGeometry outGeom) { }
    internal static void gm_Split(CGeomBase* native, RalteTec.GeoObjects.Geometry.IGeoLine line, ref RalteTec.GeoObjects.Geometry.IGeometry firstPart, ref RalteTec.GeoObjects.Geometry.IGeometry secondPart) { }
    internal static void gma_TransSRS(RalteTec.GeoObjects.Geometry.Dot pdFrom, CAnnDat* native, RalteTec.GeoObjects.SpatialRef.SRefData srsSref, RalteTec.GeoObjects.SpatialRef.SRefData desSref, RalteTec.GeoObjects.AnnType hTML, ref RalteTec.GeoObjects.Geometry.IGeometry p) { }
    internal static void gma_TransSRS(RalteTec.GeoObjects.Geometry.Dot pdFrom, CAnnDat* native, RalteTec.GeoObjects.SpatialRef.SRefData srsSref, RalteTec.GeoObjects.SpatialRef.SRefData desSref, RalteTec.GeoObjects.SpatialRef.ElpTransParam param, RalteTec.GeoObjects.AnnType hTML, ref RalteTec.GeoObjects.Geometry.IGeometry p) { }
    internal static void gsv_CopyAnnDat(CAnnDat* native, CAnnDat* native2) { }
    internal static ANN_CIRCLE_INFO* gsv_GetANNINF(CAnnDat* arg0) => default;
    internal static void gsv_SetANNINF(CAnnDat* arg0, sbyte* pInfo) { }
    internal static void InitAnyLine(CAnyLine* nativeLine, double* arg1, double* arg2, double* arg3, double* arg4, double* arg5, double* arg6, double* arg7, double* arg8, double* arg9, double* arg10, uint* arg11, _DOTS* arg12, int arg13, uint* arg14, uint* arg15, uint* arg16, uint* arg17, uint* arg18, uint* arg19, uint* arg20) { }
    internal static int Load_WKB(CGeomBase* native, sbyte* ptr, int num) => default;
    internal static int Save_WKB(CGeomBase* native, sbyte* ptr, int wKBLength) => default;
}
