/*
 * Presents a native CAnyLine block as a cubic Bezier curve with a start point, an end point and
 * two control points, and hands geometry, spatial-relation, transform and serialization work to
 * native routines on Module1. Both constructors allocate the native block and initialise it
 * through InitAnyLine with a four-point placeholder point string; the four-point constructor then
 * writes the real curve coordinates. The eight curve doubles sit at byte offset 48 in the order
 * begin, end, ctrl0, ctrl1, and NativeCoords, the Get accessors and Set share that layout. The
 * point string at byte offset 8 feeds Dimension, Get2Dots and Get3Dots. Most predicates turn a
 * native int into bool by comparing it with TrueCode, while constructive calls return whatever
 * IGeometry the native routine writes through its ref argument, or null if it writes none.
 */
using System;

using System.Runtime.InteropServices;

using System.Xml.Serialization;

using RalteTec.GeoObjects.SpatialRef;

namespace RalteTec.GeoObjects.Geometry
{
    /// <summary>
    /// Owns one native CAnyLine through m_native for its whole life, and Dispose releases it; every
    /// member reads that block through the pointer properties below.
    /// </summary>
    unsafe public class GeoBezier : IGeoLine, IGeometryExp, IDisposable
    {
        #region 初始化引擎
        //实现IGeoLine接口

        /// <summary>
        ///  构造函数
        /// </summary>
        public GeoBezier()
        {
            // Creates the handle and gives it a freshly allocated CAnyLine-sized block, which
            // Dispose later releases through the handle; this must happen before NativeLine is
            // read.
            m_native = new NativeLineHandle();
            m_native.op_Assign((CAnyLine*)Module1.@new((uint)sizeof(CAnyLine)));

            double x, y, z;
            _DOTS pnts=new _DOTS();
            uint type;
            uint maxex;
            uint maxey;
            uint minex;
            uint miney;
            uint maxez;
            uint minez;
            uint niso;

            x = 0.0;
            y = 0.0;
            z = 0.0;
            // Reserves a four-point string and fills it with the placeholder points (0,0), (1,1),
            // (2,2), (3,3); the maxex/maxey/minex/miney values set below (3, 3, 0, 0) match the
            // range of these points.
            Module1.AllocDots(&pnts, 4,(uint) GeometryType.Points);
            pnts.xis[0] = 0;
            pnts.yis[0] = 0;
            pnts.xis[1] = 1;
            pnts.yis[1] = 1;
            pnts.xis[2] = 2;
            pnts.yis[2] = 2;
            pnts.xis[3] = 3;
            pnts.yis[3] = 3;
            type = 0xfffffff1;//XY
            maxex = 3;
            maxey = 3;
            minex = 0;
            miney = 0;
            maxez = 0;
            minez = 0;
            niso = 0 ;

            // The same three zeroed locals are handed by address for every coordinate argument,
            // and NativeLine already points at the new block because m_native was assigned above.
            Module1.InitAnyLine(NativeLine, &x, &y, &z, &x, &y, &z, &x, &y, &x, &y, &type, &pnts, 0, &maxex, &maxey, &minex, &miney, &maxez, &minez, &niso);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="begin">贝塞尔曲线的起点坐标</param>
        /// <param name="ctrlpt0">贝塞尔曲线的第一个控制点</param>
        /// <param name="ctrlpt1">贝塞尔曲线的第二个控制点</param>
        /// <param name="end">贝塞尔曲线的终点坐标</param>
        public GeoBezier(RalteTec.GeoObjects.Geometry.Dot begin,RalteTec.GeoObjects.Geometry.Dot ctrlpt0,RalteTec.GeoObjects.Geometry.Dot ctrlpt1,RalteTec.GeoObjects.Geometry.Dot end)
        {
            // Allocation and initialisation repeat the parameterless constructor step for step, so
            // the curve starts from the same placeholder state before its coordinates are set.
            m_native = new NativeLineHandle();
            m_native.op_Assign((CAnyLine*)Module1.@new((uint)sizeof(CAnyLine)));

            double x, y, z;
            _DOTS pnts = new _DOTS();
            uint type;
            uint maxex;
            uint maxey;
            uint minex;
            uint miney;
            uint maxez;
            uint minez;
            uint niso;

            x = 0.0;
            y = 0.0;
            z = 0.0;
            Module1.AllocDots(&pnts, 4, (uint)GeometryType.Points);
            pnts.xis[0] = 0;
            pnts.yis[0] = 0;
            pnts.xis[1] = 1;
            pnts.yis[1] = 1;
            pnts.xis[2] = 2;
            pnts.yis[2] = 2;
            pnts.xis[3] = 3;
            pnts.yis[3] = 3;
            type = 0xfffffff1;//XY
            maxex = 3;
            maxey = 3;
            minex = 0;
            miney = 0;
            maxez = 0;
            minez = 0;
            niso = 0;

            Module1.InitAnyLine(NativeLine, &x, &y, &z, &x, &y, &z, &x, &y, &x, &y, &type, &pnts, 0, &maxex, &maxey, &minex, &miney, &maxez, &minez, &niso);

            // The parameters arrive in the order begin, ctrlpt0, ctrlpt1, end, but the block
            // stores begin, end, ctrlpt0, ctrlpt1; for example begin (0,0), ctrlpt0 (1,2), ctrlpt1
            // (3,2) and end (4,0) fill slots 0..7 with 0,0,4,0,1,2,3,2. Unlike Set, this
            // constructor does not check for null points, so a null argument throws when its X is
            // read.
            NativeCoords[0] = begin.X;
            NativeCoords[1] = begin.Y;
            NativeCoords[2] = end.X;
            NativeCoords[3] = end.Y;
            NativeCoords[4] = ctrlpt0.X;
            NativeCoords[5] = ctrlpt0.Y;
            NativeCoords[6] = ctrlpt1.X;
            NativeCoords[7] = ctrlpt1.Y;
        }

        /// <summary>
        /// The only link to the native object; the properties below reinterpret it as CAnyLine,
        /// CGeomBase or CVarLine pointers.
        /// </summary>
        private readonly NativeLineHandle m_native;//组件的本机对象

        /// <summary>
        /// Native predicate result meaning true; any other return value, including a negative one,
        /// becomes false.
        /// </summary>
        private const int TrueCode = 1;
        /// <summary>
        /// Byte offset of the embedded point string (CVarLine) inside the CAnyLine block.
        /// </summary>
        private const int VarLineOffset = 8;
        /// <summary>
        /// Byte offset of the first of the eight curve doubles. Set writes to the fixed offsets 48
        /// through 104 (48 + 7 * 8), so changing this value also means changing Set.
        /// </summary>
        private const int CoordsOffset = 48;

        private CAnyLine* NativeLine
        {
            // Converts the handle to the raw native pointer; the null checks across the class test
            // this value.
            get { return (CAnyLine*)m_native; }
        }

        private CGeomBase* NativeGeom
        {
            // The same address viewed as the base geometry type that the gm_ and _Is routines
            // take.
            get { return (CGeomBase*)NativeLine; }
        }

        private CVarLine* NativeVarLine
        {
            // The arithmetic is done on a byte pointer, so the offset counts bytes and not
            // CAnyLine units.
            get { return (CVarLine*)((byte*)NativeLine + VarLineOffset); }
        }

        //起点、终点、两个控制点的坐标依次存放
        private double* NativeCoords
        {
            // Indexes 0..7 map to byte offsets 48..104; for example, slot 5 (ctrl0 Y) is at 48 + 5
            // * 8 = 88.
            get { return (double*)((byte*)NativeLine + CoordsOffset); }
        }
        #endregion

        #region override

        public virtual IntPtr Handle
        {
	        get 
	        { 
                // Exposes the raw address of the native block; Clone relies on this to copy into
                // another instance's block.
                IntPtr p = new IntPtr(NativeLine);
                return p;
            }
        }
        
        public virtual GeometryType Type
        {
	        get 
	        { 
                // Always reports Bezier, whatever the block holds, including after DisperseToDots.
                GeometryType type = GeometryType.Bezier;
                return type;
            }
        }

        #endregion

        #region IGeoLine 成员

        public virtual IGeometry TransSRS(RalteTec.GeoObjects.SpatialRef.SRefData srsSref, RalteTec.GeoObjects.SpatialRef.SRefData desSref, RalteTec.GeoObjects.SpatialRef.ElpTransParam param)
        {
             // Returns null without calling native code when the block or either spatial reference
             // is missing; param is passed on unchecked.
             if (NativeLine == null || srsSref == null || desSref == null)
            {
                 return null;
            }

            IGeometry outputGeo = null;

             // The result comes only through the ref argument, so outputGeo stays null if the
             // native routine produces nothing.
             Module1.gml_TransSRS(NativeLine, srsSref, desSref, param, GeometryType.Bezier,ref outputGeo);

            return outputGeo;
        }

        /// <summary>
        /// Same as the overload above but without ellipsoid transform parameters.
        /// </summary>
        public virtual IGeometry TransSRS(RalteTec.GeoObjects.SpatialRef.SRefData srsSref, RalteTec.GeoObjects.SpatialRef.SRefData desSref)
        {
             if (NativeLine == null || srsSref == null || desSref == null)
            {
                 return null;
            }

             IGeometry outputGeo = null;

             Module1.gml_TransSRS(NativeLine, srsSref, desSref, GeometryType.Bezier, ref outputGeo);

             return outputGeo;
        }

        #endregion

        #region ILine 成员

        #region 几何分析

        /// <summary>
        /// 获得线的外包矩形
        /// </summary>
        /// <returns>几何类对象:外包矩形</returns>
        public virtual IGeometry Boundary()
        {
            if (NativeLine == null)
            {
                return null;
            }

            IGeometry geoLine = null;

            // The bounding result is written through the ref argument and passed back as is.
            Module1.gm_GetBoundary(NativeGeom, ref geoLine);

            return geoLine;
        }
        /// <summary>
        /// endCapStyle is narrowed to short without a check, so an out-of-range value wraps (65536
        /// becomes 0) before it reaches the native buffer routine.
        /// </summary>
        public virtual IGeometry Buffer(double lDis, double rDis,int endCapStyle)
        {
            if (NativeLine == null)
            {
                return null;
            }
            IGeometry geoRegion;
            GeoPolygon region = null;
            geoRegion = null;

            // The native routine fills a GeoPolygon, which is then returned upcast to IGeometry.
            Module1.gm_Buffer(NativeGeom,lDis,rDis,(short)endCapStyle, ref region);

            geoRegion = region;

            return geoRegion;
        }
        /// <summary>
        /// Same as Buffer(lDis, rDis, 0): a cap style of 0 is passed.
        /// </summary>
        public virtual IGeometry Buffer(double lDis, double rDis)
        {
            if (NativeLine == null)
            {
                return null;
            }
            IGeometry geoRegion;
            GeoPolygon region = null;
            geoRegion = null;

            Module1.gm_Buffer(NativeGeom, lDis, rDis, 0, ref region);

            geoRegion = region;

            return geoRegion;
        }
        /// <summary>
        /// A null native block or null argument gives false. Otherwise the other geometry's native
        /// base is fetched and the tolerance variant is tested.
        /// </summary>
        public virtual bool Contains(IGeometry geom, double tolerance)
        {
            if (NativeLine == null || geom == null)
            {
                return false;
            }

            int iRet = 0;
            CGeomBase* geomb = null;

            iRet = 0;
            // gm_GetGeomBase supplies the argument's native base pointer, which is passed on
            // without a null check.
            geomb = Module1.gm_GetGeomBase(geom);
            iRet = Module1._IsContains2(NativeGeom, geomb, tolerance);
            if (iRet == TrueCode)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public virtual bool Contains(IGeometry geom)
        {
            if (NativeLine == null || geom == null)
            {
                return false;
            }

            int iRet = 0;
            CGeomBase* geomb = null;

            iRet = 0;
            geomb = Module1.gm_GetGeomBase(geom);
            iRet = Module1._IsContains(NativeGeom, geomb);
            if (iRet == TrueCode)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public virtual IGeometry ConvexHull()
        {   
            IGeometry geom;
            GeoPolygon area = null; 
            geom = null;

            // The check comes after the locals are set up, but it still returns before any native
            // call.
            if (NativeLine == null)
            {
                return null;
            }

            area = null;
            geom = null;

            // The hull is written into a GeoPolygon through the ref argument; null stays null.
            Module1.gm_ConvexHull(NativeGeom, ref area);

            geom = area;

            return geom;
        }
        public virtual bool Crosses(IGeometry geom, double tolerance)
        {
            if (NativeLine == null || geom == null)
            {
                return false;
            }

            int iRet = 0;
            CGeomBase* geomb = null;

            iRet = 0;
            geomb = Module1.gm_GetGeomBase(geom);
            iRet = Module1._IsCrosses2(NativeGeom, geomb, tolerance);
            if (iRet == TrueCode)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public virtual bool Crosses(IGeometry geom)
        {
            if (NativeLine == null || geom == null)
            {
                return false;
            }

            int iRet = 0;
            CGeomBase* geomb = null;

            iRet = 0;
            geomb = Module1.gm_GetGeomBase(geom);
            iRet = Module1._IsCrosses(NativeGeom, geomb);
            if (iRet == TrueCode)
            {
                return true;
            }
            else
            {
                return false;
            }
        }    
        public virtual IGeometry Difference(IGeometry geom)
        {
            if (NativeLine == null || geom == null)
            {
                return null;
            }
            IGeometry geoRegion;
            geoRegion = null;

            // The managed geometry itself is passed here, not its native base as in the
            // predicates, together with the operator code narrowed to short.
            Module1.gm_SpaOprator((short)Geometry.SpaOperatorCode.Difference, NativeGeom, geom, ref geoRegion);            

            return geoRegion;
        }
        public virtual bool Disjoint(IGeometry geom, double tolerance)
        {
            if (NativeLine == null || geom == null)
            {
                return false;
            }

            int iRet = 0;
            CGeomBase* geomb = null;

            iRet = 0;
            geomb = Module1.gm_GetGeomBase(geom);
           
            // Uses the tolerance variant; only a result of exactly TrueCode counts as disjoint.
            iRet = Module1._IsDisjoint2(NativeGeom, geomb, tolerance);
            if (iRet == TrueCode)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public virtual bool Disjoint(IGeometry geom)
        {
            if (NativeLine == null || geom == null)
            {
                return false;
            }

            int iRet = 0;
            CGeomBase* geomb = null;

            iRet = 0;
            geomb = Module1.gm_GetGeomBase(geom);

            iRet = Module1._IsDisjoint(NativeGeom, geomb);
            if (iRet == TrueCode)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
       
        /// <summary>
        /// An overload taking IGeometry, not an override of object.Equals; a call is bound to it
        /// only when the argument's static type fits IGeometry.
        /// </summary>
        public virtual bool Equals(IGeometry geom, double tolerance)
        {
            if (NativeLine == null || geom == null)
            {
                return false;
            }

            int iRet = 0;
            CGeomBase* geomb = null;

            iRet = 0;
            geomb = Module1.gm_GetGeomBase(geom);

            iRet = Module1._IsEquals2(NativeGeom, geomb, tolerance);
            if (iRet == TrueCode)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Compares without tolerance through _IsEquals, with the same TrueCode mapping and null
        /// handling.
        /// </summary>
        public virtual bool Equals(IGeometry geom)
        {
            if (NativeLine == null || geom == null)
            {
                return false;
            }

            int iRet = 0;
            CGeomBase* geomb = null;

            iRet = 0;
            geomb = Module1.gm_GetGeomBase(geom);

            iRet = Module1._IsEquals(NativeGeom, geomb);
            if (iRet == TrueCode)
            {
                return true;
            }
            else
            {
                return false;
            }
        }   
        public virtual IGeometry Intersection(IGeometry geom)
        {
            if (NativeLine == null || geom == null)
            {
                return null;
            }
            IGeometry geoRegion;
            geoRegion = null;

            // Uses the shared spatial-operator entry point with the Intersection code; the shape
            // of the result depends on the native routine.
            Module1.gm_SpaOprator((short)Geometry.SpaOperatorCode.Intersection, NativeGeom, geom, ref geoRegion);

            return geoRegion;
        }
        public virtual bool Intersects(IGeometry geom, double tolerance)
        {
            if (NativeLine == null || geom == null)
            {
                return false;
            }

            int iRet = 0;
            CGeomBase* geomb = null;

            iRet = 0;
            geomb = Module1.gm_GetGeomBase(geom);
            // Intersects is derived as the negation of Disjoint: only a result of 0 counts as
            // intersecting. A result of 1 gives false, and so does -1, because any non-zero value
            // maps to 0.
            iRet = Module1._IsDisjoint2(NativeGeom, geomb, tolerance) == 0 ? TrueCode : 0;
            if (iRet == TrueCode)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public virtual bool Intersects(IGeometry geom)
        {
             if (NativeLine == null || geom == null)
            {
                return false;
            }

            int iRet = 0;
            CGeomBase* geomb = null;

            iRet = 0;
            geomb = Module1.gm_GetGeomBase(geom);
            // Same negation without tolerance; no separate native intersects test is called.
            iRet = Module1._IsDisjoint(NativeGeom, geomb) == 0 ? TrueCode : 0;
            if (iRet == TrueCode)
            {
                return true;
            }
            else
            {
                return false;
            }
        }   
        public virtual IGeometry Mirror(Dot dot1,Dot dot2)
        {
            if (NativeLine == null || dot1 == null || dot2 == null)
            {
                return null;
            }
            IGeometry geoRoutSurface;
            geoRoutSurface = null;

            // The mirror axis is built as a two-point GeoVarLine through dot1 and dot2, so the two
            // points must be non-null, as checked above.
            Dots dots = new Dots();
            dots.Append(dot1);
            dots.Append(dot2);
            GeoVarLine varLine = new GeoVarLine(dots);

            Module1.gml_Mirror(varLine, NativeLine, GeometryType.Bezier, ref geoRoutSurface);

            return geoRoutSurface;
        }
        public virtual IGeometry Offset(double offsetx, double offsety)
        {
             if (NativeLine == null)
            {
                return null;
            }
            IGeometry geoRoutSurface;
            geoRoutSurface = null;

            // The shift values go to the native routine unchanged, and the transformed copy comes
            // back through the ref argument.
            Module1.gml_Offset(offsetx, offsety, NativeLine, GeometryType.Bezier, ref geoRoutSurface);

            return geoRoutSurface;
        }
        public virtual bool Overlaps(IGeometry geom, double tolerance)
        {
            if (NativeLine == null || geom == null)
            {
                return false;
            }

            int iRet = 0;
            CGeomBase* geomb = null;

            iRet = 0;
            geomb = Module1.gm_GetGeomBase(geom);
            // Tolerance variant; only TrueCode maps to true.
            iRet = Module1._IsOverlaps2(NativeGeom, geomb, tolerance);
            if (iRet == TrueCode)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public virtual bool Overlaps(IGeometry geom)
        {
               if (NativeLine == null || geom == null)
            {
                return false;
            }

            int iRet = 0;
            CGeomBase* geomb = null;

            iRet = 0;
            geomb = Module1.gm_GetGeomBase(geom);
            iRet = Module1._IsOverlaps(NativeGeom, geomb);
            if (iRet == TrueCode)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// The relation description string goes to native code as an unmanaged narrow string that
        /// is built for this call only.
        /// </summary>
        public virtual bool Relation(string desc, IGeometry geom, double tolerance)
        {
              if (NativeLine == null || geom == null)
            {
                return false;
            }

            sbyte* descStr = null;
            int iRet = 0;
            CGeomBase* geomb = null;

            iRet = 0;
            // The unmanaged copy is freed right after the native test and before the result is
            // read; it is freed only when the conversion returned a non-null pointer.
            descStr = Module1.ManagedString2UnmanagedStringA(desc);
            geomb = Module1.gm_GetGeomBase(geom);
            iRet = Module1._IsRelation2(NativeGeom, geomb, descStr, tolerance);
            if (descStr != null)
            {
                Module1.FreeUnmanagedBuffer(descStr);
            }
            if (iRet == TrueCode)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public virtual bool Relation(string desc, IGeometry geom)
        {
            if (NativeLine == null || geom == null)
            {
                return false;
            }

            sbyte* descStr = null;
            int iRet = 0;
            CGeomBase* geomb = null;

            iRet = 0;
            descStr = Module1.ManagedString2UnmanagedStringA(desc);
            geomb = Module1.gm_GetGeomBase(geom);
            // Same sequence as the tolerance overload: convert, test, free, then map the result
            // against TrueCode.
            iRet = Module1._IsRelation(NativeGeom, geomb, descStr);
            if (descStr != null)
            {
                Module1.FreeUnmanagedBuffer(descStr);
            }
            if (iRet == TrueCode)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public virtual IGeometry Resize(Rect rc)
        {
             if (NativeLine == null || rc == null)
            {
                return null;
            }
            IGeometry geoRoutSurface;
            geoRoutSurface = null;

            // The target rectangle is passed as a managed Rect, and a null rectangle returns null
            // before the native call.
            Module1.gml_Resize(rc, NativeLine, GeometryType.Bezier, ref geoRoutSurface);

            return geoRoutSurface;
        }
        public virtual IGeometry Rotate(Dot dot, double angle)
        {
            if (NativeLine == null || dot == null)
            {
                return null;
            }
            IGeometry geoRoutSurface;
            geoRoutSurface = null;

            // The rotation centre and angle go to the native routine unchanged; the result comes
            // back through the ref argument.
            Module1.gml_Rotate(dot, angle, NativeLine, GeometryType.Bezier, ref geoRoutSurface);

            return geoRoutSurface;
        } 
       
        public virtual IGeometry Simplify(double tolerance)
        {
            if (NativeLine == null)
            {
                return null;
            }
            IGeometry outGeom = null;

            // The tolerance is passed through unchanged; a null result from the native routine is
            // returned as null.
            Module1.gm_Simplify(NativeGeom, tolerance, ref outGeom);

            return outGeom;
        }
        public virtual IGeometry[] Split(IGeoLine line)
        {
            if (NativeLine == null || line== null)
            {
                return null;
            }
            IGeometry[] geom;
            IGeometry geom1, geom2;
            geom1 = null;
            geom2 = null;
            geom = null;

            // When both inputs are non-null the result is always a two-element array, and either
            // element may be null if the native split leaves it unset.
            Module1.gm_Split(NativeGeom, line, ref geom1, ref geom2);
            geom = new IGeometry[2];
            geom[0] = geom1;
            geom[1] = geom2;
            return geom;
        }
        public virtual IGeometry SymmetricDifference(IGeometry geom)
        {
            if (NativeLine == null || geom== null)
            {
                return null;
            }
            IGeometry geoRegion;
            geoRegion = null;

            // The operator code used here is SymmetrDiff.
            Module1.gm_SpaOprator((short)SpaOperatorCode.SymmetrDiff, NativeGeom, geom, ref geoRegion);

            return geoRegion;
        }
        public virtual bool Touches(IGeometry geom, double tolerance)
        {
            if (NativeLine == null || geom == null)
            {
                return false;
            }

            int iRet = 0;
            CGeomBase* geomb = null;

            iRet = 0;
            geomb = Module1.gm_GetGeomBase(geom);
            // Tolerance variant; only TrueCode maps to true.
            iRet = Module1._IsTouches2(NativeGeom, geomb, tolerance);
            if (iRet == TrueCode)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public virtual bool Touches(IGeometry geom)
        {
            if (NativeLine == null || geom == null)
            {
                return false;
            }

            int iRet = 0;
            CGeomBase* geomb = null;

            iRet = 0;
            geomb = Module1.gm_GetGeomBase(geom);
            iRet = Module1._IsTouches(NativeGeom, geomb);
            if (iRet == TrueCode)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public virtual IGeometry Union(IGeometry geom)
        {
            if (NativeLine == null || geom == null)
            {
                return null;
            }
            IGeometry geoRegion;
            geoRegion = null;

            // Same entry point as Difference and Intersection, with the Union code.
            Module1.gm_SpaOprator((short)Geometry.SpaOperatorCode.Union, NativeGeom, geom, ref geoRegion);

            return geoRegion;
        }
        public virtual bool Within(IGeometry geom, double tolerance)
        {
            if (NativeLine == null || geom == null)
            {
                return false;
            }

            int iRet = 0;
            CGeomBase* geomb = null;

            iRet = 0;
            geomb = Module1.gm_GetGeomBase(geom);
            // Tolerance variant; only TrueCode maps to true.
            iRet = Module1._IsWithin2(NativeGeom, geomb, tolerance);
            if (iRet == TrueCode)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public virtual bool Within(IGeometry geom)
        {
            if (NativeLine == null || geom == null)
            {
                return false;
            }

            int iRet = 0;
            CGeomBase* geomb = null;

            iRet = 0;
            geomb = Module1.gm_GetGeomBase(geom);
            iRet = Module1._IsWithin(NativeGeom, geomb);
            if (iRet == TrueCode)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Creates a placeholder curve with its own native block, then copies this block's contents
        /// over it, so the clone and the original hold separate native blocks.
        /// </summary>
        public virtual IGeometry Clone()
        {
            GeoBezier line = null;
            IGeometry geom = null;
            line = null;
            if (NativeLine == null)
            {
                return null;
            }

            geom = null;
            line=new GeoBezier() ;
            IntPtr ip = line.Handle;
            // The destination is the new instance's block, reached through its Handle; the source
            // is this block.
            Module1.CopyAnyLine((CAnyLine*)ip.ToPointer(), NativeLine);

            geom = line;
            return geom;
        }
        public virtual GeometryDimension Dimension
        {
            get
            {
                if (NativeLine != null)
                {
                    int dim;
                    dim = 0;
                    // The dimension is read from the embedded point string, not from the curve
                    // coordinates.
                    dim = Module1.ReadDimension(NativeVarLine);//get dime
                    // Only 2 and 3 are recognised; any other value, or a missing block, gives
                    // NoDim.
                    switch (dim)
                    {
                        case 2:
                            return GeometryDimension.Dim2;
                        case 3:
                            return GeometryDimension.Dim3;
                        default:
                            break;
                    }
                }

                return GeometryDimension.NoDim;
            }
        }
        /// <summary>
        /// A missing native block counts as empty.
        /// </summary>
        public virtual bool IsEmpty
        {
            get
            {
                if (NativeLine != null)
                {
                    bool b;
                    b = false;
                    int pntNumb;
                    pntNumb = -2;
                    // The preset -2 is always overwritten. A positive native result gives true,
                    // and 0 or a negative value gives false.
                    pntNumb = Module1.gm_IsEmpty(NativeGeom);
                    if (pntNumb > 0)
                    {
                        b = true;
                    }
                    else
                    {
                        b = false;
                    }
                    return b;
                }

                return true;
            }
        }

        public virtual Dots Get2Dots()
        {
          if (NativeLine == null)
            {
                return null;
            }

            Geometry.Dots dots=null;
            dots = null;
            // Returns null unless the point string reports dimension 2, so a 3D string never
            // yields a Dots.
            if (Module1.ReadDimension(NativeVarLine) != 2)
            {
                return null;
            }
            dots = new Geometry.Dots();
            IntPtr ip = dots.Handle;
            // The point string is copied into the new Dots' own native block through its Handle,
            // so later edits to the result do not reach this curve.
            Module1.CopyVarLine((CVarLine*)ip.ToPointer(), NativeVarLine);
            return dots;
        }
        public virtual Dots3D Get3Dots()
        {
           if (NativeLine == null)
            {
                return null;
            }

            Geometry.Dots3D dots = null;
            dots = null;
            dots = new Geometry.Dots3D();
            IntPtr ip = dots.Handle;
            // Copies the point string into a new Dots3D without checking its dimension first.
            Module1.CopyVarLine((CVarLine*)ip.ToPointer(), NativeVarLine);
            return dots;
        }

        public virtual Dot GetBegin()
        {
              if (NativeLine != null)
            {
                Dot pnt = null;
                // Reads slots 0 and 1. Each call builds a new Dot from the stored values, so
                // changing the returned Dot does not move the curve.
                pnt = new Dot(NativeCoords[0], NativeCoords[1]);
                return pnt;
            }
              return null;
        }
        public virtual Dot GetCtrl0()
        {
             if (NativeLine != null)
            {
                Dot pnt = null;
                // Control point 0 is stored after the end point, in slots 4 and 5.
                pnt = new Dot(NativeCoords[4], NativeCoords[5]);
                return pnt;
            }

             return null;
       
        }
        public virtual Dot GetCtrl1()
        {
             if (NativeLine != null)
            {
                Dot pnt = null;
                // Control point 1 occupies the last two slots, 6 and 7.
                pnt = new Dot(NativeCoords[6], NativeCoords[7]);
                return pnt;
            }

             return null;

        }
        public virtual Dot GetEnd()
        {
              if (NativeLine != null)
            {
                Dot pnt = null;
                // The end point is stored second, in slots 2 and 3, ahead of both control points.
                pnt = new Dot(NativeCoords[2], NativeCoords[3]);
                return pnt;
            }

              return null;
        }
        public virtual bool LoadWKB(byte[] b)
        {
            if (NativeLine == null)
            {
                return false;
            }

            if (b == null )
            {
                return false;
            }

            sbyte* ptr = null;
            int len=0;
            len=b.Length;
            // Copies the managed bytes into an unmanaged buffer of the same length, because
            // Load_WKB reads from native memory.
            ptr = (sbyte*)Module1.AllocUnmanagedBuffer((uint)len);
            if (ptr == null)
            {
                return false;
            }
            IntPtr intPtr = new IntPtr(ptr);
            Marshal.Copy(b, 0, intPtr, len);

            int iRet = Module1.Load_WKB(NativeGeom, ptr,len);
            // The buffer is freed before the result is checked, so it is released whether loading
            // succeeded or not; only a positive result counts as success.
            Module1.FreeUnmanagedBuffer(ptr);
            ptr = null;
            if (iRet>0)
            {
                return true;
            }
            return false;
        }
        public virtual byte[] SaveWKB()
        {
            if (NativeLine == null)
            {
                return null;
            }

            sbyte* ptr = null;
            // The required size is asked for first. A length below 1 returns null before any
            // buffer is allocated.
            int len = Module1.GetWKBLength(NativeGeom);

            if (len < 1)
            {
                return null;
            }
            ptr = (sbyte*)Module1.AllocUnmanagedBuffer((uint)len);
            if (ptr == null)
            {
                return null;
            }
            // The buffer is exactly the reported length. On a positive result all len bytes are
            // copied out, and len is not replaced by the return value.
            int iRet = Module1.Save_WKB(NativeGeom, ptr,len);
            byte[] b = null;

            if (iRet>0)
            {
                b = new byte[len];
                Marshal.Copy(new IntPtr(ptr), b, 0, len);
            }

            // Freed on both the success path and the failure path; a failed save returns null.
            Module1.FreeUnmanagedBuffer(ptr);
            ptr = null;
            return b;
            
        }

        #endregion


        #region 实现dispose

        #region IDisposable 成员


        /// <summary>
        /// Only native == true does any work. The finally block makes sure the handle is disposed
        /// even if DisposeManagedResources throws, and Dispose(false) releases nothing.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool native)
        {
            if (native)
            {
                try
                {
                    DisposeManagedResources();
                }
                finally
                {
                    ((IDisposable)m_native).Dispose();
                }
            }
        }  
        /// <summary>
        /// This class declares no finalizer, so SuppressFinalize only affects a finalizer that a
        /// derived class might add.
        /// </summary>
        public void Dispose()
        {
            // 释放托管和本机资源
            Dispose(true);

            // 告诉垃圾回收器不需要再
            // 调用终结器
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs before the native handle is released; any managed cleanup added here must not need
        /// the native block afterwards.
        /// </summary>
        public void DisposeManagedResources()
        {

        }

        #endregion
        #endregion

        /// <summary>
        /// 获取实体字节长度，本地对象为空时返回0
        /// </summary>
        public virtual unsafe int Length => Module1.gm_ByteLength((CGeomBase*)(CAnyLine*)m_native);

        /// <summary>
        /// 装载实体
        /// </summary>
        public virtual unsafe bool Load(byte[] b) => Module1.gm_LoadBytes((CGeomBase*)(CAnyLine*)m_native, b);

        /// <summary>
        /// 保存实体
        /// </summary>
        public virtual unsafe byte[] Save() => Module1.gm_SaveBytes((CGeomBase*)(CAnyLine*)m_native);

        /// <summary>
        /// 将实体置为空
        /// </summary>
        public virtual unsafe bool Empty() => Module1.gm_SetEmpty((CGeomBase*)(CAnyLine*)m_native);

        /// <summary>
        /// 获取实体最小外接矩形，本地对象为空时返回null
        /// </summary>
        public virtual unsafe Rect CalRect() => Module1.gm_CalRect((CGeomBase*)(CAnyLine*)m_native, false);

        /// <summary>
        /// 判断实体是否包含于指定矩形
        /// </summary>
        public virtual unsafe bool IsInRect(Rect rc, Rect rc1) => Module1.gm_IsInRect((CGeomBase*)(CAnyLine*)m_native, rc, rc1);

        /// <summary>
        /// 判断实体是否与指定矩形相交
        /// </summary>
        public virtual unsafe bool IsInterRect(Rect rc, Rect rc1) => Module1.gm_IsInterRect((CGeomBase*)(CAnyLine*)m_native, rc, rc1);

        /// <summary>
        /// 按照指定方式求最小或最大距离
        /// </summary>
        public virtual unsafe double Distance(DistanceType type, IGeometry geom) => Module1.gm_DistanceTo((CGeomBase*)(CAnyLine*)m_native, type, geom);

        /// <summary>
        /// 计算长度，本地对象为空时返回0
        /// </summary>
        public virtual unsafe double CalLength() => Module1.gm_CalLengthOf((CGeomBase*)(CAnyLine*)m_native, null);

        /// <summary>
        /// 计算长度
        /// </summary>
        public virtual unsafe double CalLength(RalteTec.GeoObjects.SpatialRef.SRefData srsdate) => Module1.gm_CalLengthOf((CGeomBase*)(CAnyLine*)m_native, srsdate);

        /// <summary>
        /// 打散为点串，结果存入当前对象的点串
        /// </summary>
        public virtual unsafe bool DisperseToDots(double dStep) => Module1.gml_DisperseDots((CAnyLine*)m_native, dStep);

        /// <summary>
        /// 设置贝塞尔曲线的起点、两个控制点和终点，参数顺序与构造函数相同，可由GetBegin、GetCtrl0、GetCtrl1和GetEnd读回
        /// </summary>
        public virtual unsafe void Set(Dot begin, Dot ctrlpt0, Dot ctrlpt1, Dot end)
        {
            // Writes the same slots that NativeCoords indexes, using literal offsets: 48/56 begin
            // (slots 0, 1), 64/72 end (slots 2, 3), 80/88 ctrl0 (slots 4, 5), 96/104 ctrl1 (slots
            // 6, 7). If the block or any point is null, it returns without changing anything.
            if ((CAnyLine*)m_native == null || begin == null || ctrlpt0 == null || ctrlpt1 == null || end == null)
                return;
            *(double*)((byte*)(CAnyLine*)m_native + 48) = begin.X;
            *(double*)((byte*)(CAnyLine*)m_native + 56) = begin.Y;
            *(double*)((byte*)(CAnyLine*)m_native + 64) = end.X;
            *(double*)((byte*)(CAnyLine*)m_native + 72) = end.Y;
            *(double*)((byte*)(CAnyLine*)m_native + 80) = ctrlpt0.X;
            *(double*)((byte*)(CAnyLine*)m_native + 88) = ctrlpt0.Y;
            *(double*)((byte*)(CAnyLine*)m_native + 96) = ctrlpt1.X;
            *(double*)((byte*)(CAnyLine*)m_native + 104) = ctrlpt1.Y;
        }
    }
}
