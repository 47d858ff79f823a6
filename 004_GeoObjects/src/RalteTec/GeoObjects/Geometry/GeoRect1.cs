using System;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects.SpatialRef;

namespace RalteTec.GeoObjects.Geometry
{
    public partial class GeoRect1 : IGeoLine, IGeometryExp, IDisposable
    {
        private readonly NativeLineHandle m_native;

        /// <summary>
        /// IGeometry's property.
        /// Return the handle of the native rectangle.
        /// </summary>
        public virtual unsafe IntPtr Handle
        {
            get
            {
                IntPtr num;
                // The address of the native rectangle is exposed without transferring ownership.
                // It is valid only while this object is alive and not yet disposed.
                IntPtr num2 = new IntPtr((void*)(CAnyLine*)m_native);
                num = num2;
                return num;
            }
        }

        /// <summary>
        /// IGeometry's property.
        /// </summary>
        public virtual GeometryType Type
        {
            get
            {
                // This is always Rect1. The same constant is passed to the native transform
                // routines so that they build a result of this type.
                GeometryType num = GeometryType.Rect1;
                return num;
            }
        }

        /// <summary>
        /// IGeometry's method.
        /// Convert the geometry's spatial reference from the Source SpatialReference to the Destination SpatialReference.
        /// The Source Spatial Reference's type must be the same with the Destination Spatial Reference's type(Geodetic or Gauss Kruger).
        /// </summary>
        /// <param name="srsSref">[in]:the Source SpatialReference</param>
        /// <param name="desSref">[in]:the Destination SpatialReference </param>
        /// <param name="param">[in]:If the Source Spatial Reference and the Destination Spatial Reference's elliptic are not same, the datum transform parameters are needed.
        /// You can get this parameter from the Geodetic Transform of SpatialReference Module. </param>
        /// <returns>a Geometry's instance who's type is the source geometry type</returns>
        public virtual unsafe IGeometry TransSRS(SRefData srsSref, SRefData desSref, ElpTransParam param)
        {
            IGeometry result;
            IGeometry outGeom = null;
            // A missing native object or either spatial reference short-circuits to null before
            // reaching native code. A null param is not rejected here and is passed through as
            // given.
            if ((CAnyLine*)m_native == null || srsSref == null || desSref == null)
            {
                result = null;
            }
            else
            {
                // The native routine creates the output geometry and assigns it through the ref
                // parameter. If it produces nothing, outGeom stays null and null is returned.
                Module1.gml_TransSRS((CAnyLine*)m_native, srsSref, desSref, param, GeometryType.Rect1, ref outGeom);
                result = outGeom;
            }
            return result;
        }

        /// <summary>
        /// IGeometry's method.
        /// Convert the Geometry's spatial reference from the Source SpatialReference to the Destination SpatialReference.
        /// The Source Spatial Reference's type must be the same with the Destination Spatial Reference's type(Geodetic or Gauss Kruger).
        /// </summary>
        /// <param name="srsSref">[in]:the Source SpatialReference</param>
        /// <param name="desSref">[in]:the Destination SpatialReference </param>
        /// <returns>a Geometry's instanceti who's type is the source geometry type</returns>
        public virtual unsafe IGeometry TransSRS(SRefData srsSref, SRefData desSref)
        {
            IGeometry result;
            IGeometry outGeom = null;
            // This overload is the same as the one above without datum parameters, so it relies on
            // both references sharing an ellipsoid.
            if ((CAnyLine*)m_native == null || srsSref == null || desSref == null)
            {
                result = null;
            }
            else
            {
                Module1.gml_TransSRS((CAnyLine*)m_native, srsSref, desSref, GeometryType.Rect1, ref outGeom);
                result = outGeom;
            }
            return result;
        }

        /// <summary>
        /// IGeometry's method.
        /// </summary>
        /// <returns>a Geometry's instanceti who's type is Linestring</returns>
        public virtual unsafe IGeometry Boundary()
        {
            IGeometry result;
            IGeometry boundary = null;
            if ((CAnyLine*)m_native == null)
            {
                result = null;
            }
            else
            {
                boundary = null;
                // The rectangle is passed through its common geometry base pointer, and the
                // boundary geometry is allocated on the native side.
                Module1.gm_GetBoundary((CGeomBase*)(CAnyLine*)m_native, ref boundary);
                result = boundary;
            }
            return result;
        }

        /// <summary>
        /// IGeometry's method.
        /// Construct the polygon that all points in the polygon are distance from this geometry within the left distance or the right distance
        /// </summary>
        /// <param name="lDis">[in]:the distance to the left hand size of curve(in ground coordinates).</param>
        /// <param name="rDis">[in]:the distance to the right hand size of curve(in ground coordinates).</param>
        /// <param name="endCapStyle">[in]:1:round，2:flat 3:square</param>
        /// <returns>a Geometry's instanceti who's type is Polygon</returns>
        public virtual unsafe IGeometry Buffer(double lDis, double rDis, int endCapStyle)
        {
            IGeometry result;
            GeoPolygon geoPoly = null;
            IGeometry polygon = null;
            if ((CAnyLine*)m_native == null)
            {
                result = null;
            }
            else
            {
                geoPoly = null;
                // The end cap style is narrowed to short. Values outside the documented 1 to 3 are
                // passed through unchanged.
                Module1.gm_Buffer((CGeomBase*)(CAnyLine*)m_native, lDis, rDis, (short)endCapStyle, ref geoPoly);
                polygon = geoPoly;
                result = polygon;
            }
            return result;
        }

        /// <summary>
        /// IGeometry's method.
        /// Construct the polygon that all points in the polygon are distance from this geometry within the left distance or the right distance
        /// </summary>
        /// <param name="lDis">[in]:the distance to the left hand size of curve(in ground coordinates).</param>
        /// <param name="rDis">[in]:the distance to the right hand size of curve(in ground coordinates).</param>
        /// <returns>a Geometry's instanceti who's type is Polygon</returns>
        public virtual unsafe IGeometry Buffer(double lDis, double rDis)
        {
            IGeometry result;
            GeoPolygon geoPoly = null;
            IGeometry polygon = null;
            if ((CAnyLine*)m_native == null)
            {
                result = null;
            }
            else
            {
                geoPoly = null;
                // Zero is passed as the end cap style when none is given, which differs from every
                // documented value in the overload above.
                Module1.gm_Buffer((CGeomBase*)(CAnyLine*)m_native, lDis, rDis, 0, ref geoPoly);
                polygon = geoPoly;
                result = polygon;
            }
            return result;
        }

        /// <summary>
        /// IGeometry's method.
        /// return true if geom is within this geometry.
        /// </summary>
        /// <param name="geom">[in]:compared geometry</param>
        /// <param name="tolerance">[in]:the distance tolerance between the two polygons boundary</param>
        /// <returns></returns>
        public virtual unsafe bool Contains(IGeometry geom, double tolerance)
        {
            bool result;
            if ((CAnyLine*)m_native != null && geom != null)
            {
                bool bRet;
                int iRet = 0;
                CGeomBase* pComGeom = null;
                iRet = 0;
                // The other geometry's native base pointer is fetched on each call. A geometry
                // without a native object reaches the comparison as whatever gm_GetGeomBase
                // returns.
                pComGeom = Module1.gm_GetGeomBase(geom);
                iRet = Module1._IsContains2((CGeomBase*)(CAnyLine*)m_native, pComGeom, tolerance);
                // Only exactly 1 is true. Any other native result, including error codes, becomes
                // false, so a failure cannot be told apart from "not contained".
                if (iRet == 1)
                {
                    bRet = true;
                }
                else
                {
                    bRet = false;
                }
                result = bRet;
            }
            else
            {
                // A null argument or missing native object gives false rather than an exception.
                // The same rule applies to every predicate in this class.
                result = false;
            }
            return result;
        }

        /// <summary>
        /// IGeometry's method.
        /// return true if geom is within this geometry.
        /// </summary>
        /// <param name="geom">[in]:compared geometry</param>
        /// <returns></returns>
        public virtual unsafe bool Contains(IGeometry geom)
        {
            bool result;
            if ((CAnyLine*)m_native != null && geom != null)
            {
                bool bRet;
                int iRet = 0;
                CGeomBase* pComGeom = null;
                iRet = 0;
                pComGeom = Module1.gm_GetGeomBase(geom);
                iRet = Module1._IsContains((CGeomBase*)(CAnyLine*)m_native, pComGeom);
                if (iRet == 1)
                {
                    bRet = true;
                }
                else
                {
                    bRet = false;
                }
                result = bRet;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// IGeometry's method.
        /// </summary>
        /// <returns>a Geometry's instanceti who's type is Polygon</returns>
        public virtual unsafe IGeometry ConvexHull()
        {
            IGeometry result;
            GeoPolygon geoPoly = null;
            IGeometry polygon = null;
            result = null;
            if ((CAnyLine*)m_native == null)
            {
                polygon = null;
            }
            else
            {
                geoPoly = null;
                result = null;
                // The hull polygon is produced natively. Only polygon is returned, so result's
                // value is irrelevant to the caller.
                Module1.gm_ConvexHull((CGeomBase*)(CAnyLine*)m_native, ref geoPoly);
                result = geoPoly;
                polygon = result;
            }
            return polygon;
        }

        /// <summary>
        /// IGeometry's method.
        /// Return true if the geom crosses the geometry and the tolerance between two geometry boundaries
        /// is within the tolerance.
        /// </summary>
        /// <param name="geom">[in]:compared geometry </param>
        /// <param name="tolerance">[in]:the distance tolerance between the two polygons boundary</param>
        /// <returns></returns>
        public virtual unsafe bool Crosses(IGeometry geom, double tolerance)
        {
            bool result;
            if ((CAnyLine*)m_native != null && geom != null)
            {
                bool bRet;
                int iRet = 0;
                CGeomBase* pComGeom = null;
                iRet = 0;
                pComGeom = Module1.gm_GetGeomBase(geom);
                iRet = Module1._IsCrosses2((CGeomBase*)(CAnyLine*)m_native, pComGeom, tolerance);
                if (iRet == 1)
                {
                    bRet = true;
                }
                else
                {
                    bRet = false;
                }
                result = bRet;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// IGeometry's method.
        /// Return true if the geom crosses the geometry.
        /// </summary>
        /// <param name="geom">[in]:compared geometry </param>
        /// <returns></returns>
        public virtual unsafe bool Crosses(IGeometry geom)
        {
            bool result;
            if ((CAnyLine*)m_native != null && geom != null)
            {
                bool bRet;
                int iRet = 0;
                CGeomBase* pComGeom = null;
                iRet = 0;
                pComGeom = Module1.gm_GetGeomBase(geom);
                iRet = Module1._IsCrosses((CGeomBase*)(CAnyLine*)m_native, pComGeom);
                if (iRet == 1)
                {
                    bRet = true;
                }
                else
                {
                    bRet = false;
                }
                result = bRet;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// IGeometry's method.
        /// Return the Geometry belonged to this Geometry but not belonged to the param geom.
        /// </summary>
        /// <param name="geom">[in]:compared geometry</param>
        /// <returns></returns>
        public virtual unsafe IGeometry Difference(IGeometry geom)
        {
            IGeometry result;
            IGeometry outGeom = null;
            if ((CAnyLine*)m_native == null || geom == null)
            {
                result = null;
            }
            else
            {
                outGeom = null;
                // Operator code 1 selects difference in the shared spatial-operation routine.
                // Intersection uses 2, union uses 3 and symmetric difference uses 4, so the codes
                // must stay in step with that routine.
                Module1.gm_SpaOprator(1, (CGeomBase*)(CAnyLine*)m_native, geom, ref outGeom);
                result = outGeom;
            }
            return result;
        }

        /// <summary>
        /// IGeometry's method.
        /// Return true if this geometry  and geom do not intersect or the distance between them are within the tolerance.
        /// </summary>
        /// <param name="geom">[in]:compared geometry</param>
        /// <param name="tolerance">[in]:the distance tolerance between the two polygons boundary</param>
        /// <returns></returns>
        public virtual unsafe bool Disjoint(IGeometry geom, double tolerance)
        {
            bool result;
            if ((CAnyLine*)m_native != null && geom != null)
            {
                bool bRet;
                int iRet = 0;
                CGeomBase* pComGeom = null;
                iRet = 0;
                pComGeom = Module1.gm_GetGeomBase(geom);
                iRet = Module1._IsDisjoint2((CGeomBase*)(CAnyLine*)m_native, pComGeom, tolerance);
                if (iRet == 1)
                {
                    bRet = true;
                }
                else
                {
                    bRet = false;
                }
                result = bRet;
            }
            else
            {
                // A null argument yields false even for Disjoint, although a null geometry could
                // be seen as disjoint from everything.
                result = false;
            }
            return result;
        }

        /// <summary>
        /// IGeometry's method.
        /// Return true if this geometry  and param geom do not intersect.
        /// </summary>
        /// <param name="geom">[in]:compared geometry</param>
        /// <returns></returns>
        public virtual unsafe bool Disjoint(IGeometry geom)
        {
            bool result;
            if ((CAnyLine*)m_native != null && geom != null)
            {
                bool bRet;
                int iRet = 0;
                CGeomBase* pComGeom = null;
                iRet = 0;
                pComGeom = Module1.gm_GetGeomBase(geom);
                iRet = Module1._IsDisjoint((CGeomBase*)(CAnyLine*)m_native, pComGeom);
                if (iRet == 1)
                {
                    bRet = true;
                }
                else
                {
                    bRet = false;
                }
                result = bRet;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// IGeometry's method.
        /// Return true if the geometry is equal to the parameter geom and if the differences between the boundaries are within the tolerance.
        /// </summary>
        /// <param name="geom">[in]:compared geometry</param>
        /// <param name="tolerance">[in]:the distance tolerance between the two polygons boundary</param>
        /// <returns></returns>
        public virtual unsafe bool Equals(IGeometry geom, double tolerance)
        {
            bool result;
            if ((CAnyLine*)m_native != null && geom != null)
            {
                bool bRet;
                int iRet = 0;
                CGeomBase* pComGeom = null;
                iRet = 0;
                pComGeom = Module1.gm_GetGeomBase(geom);
                // These Equals overloads take an IGeometry, so they overload object.Equals rather
                // than override it. Hash-based collections still use reference equality.
                iRet = Module1._IsEquals2((CGeomBase*)(CAnyLine*)m_native, pComGeom, tolerance);
                if (iRet == 1)
                {
                    bRet = true;
                }
                else
                {
                    bRet = false;
                }
                result = bRet;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// IGeometry's method.
        /// Return true if geometry is equal to the parameter geom .
        /// </summary>
        /// <param name="geom">[in]:compared geometry</param>
        /// <returns></returns>
        public virtual unsafe bool Equals(IGeometry geom)
        {
            bool result;
            if ((CAnyLine*)m_native != null && geom != null)
            {
                bool bRet;
                int iRet = 0;
                CGeomBase* pComGeom = null;
                iRet = 0;
                pComGeom = Module1.gm_GetGeomBase(geom);
                iRet = Module1._IsEquals((CGeomBase*)(CAnyLine*)m_native, pComGeom);
                if (iRet == 1)
                {
                    bRet = true;
                }
                else
                {
                    bRet = false;
                }
                result = bRet;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// IGeometry's method.
        /// Return the Geometry belonged to this Geometry and the parameter geometry
        /// </summary>
        /// <param name="geom">[in]: compared geometry</param>
        /// <returns></returns>
        public virtual unsafe IGeometry Intersection(IGeometry geom)
        {
            IGeometry result;
            IGeometry outGeom = null;
            if ((CAnyLine*)m_native == null || geom == null)
            {
                result = null;
            }
            else
            {
                outGeom = null;
                Module1.gm_SpaOprator(2, (CGeomBase*)(CAnyLine*)m_native, geom, ref outGeom);
                result = outGeom;
            }
            return result;
        }

        /// <summary>
        /// IGeometry's method.
        /// Return true if geometry is Intersected by the parameter geom.
        /// </summary>
        /// <param name="geom">[in]:compared geometry</param>
        /// <param name="tolerance">[in]: the distance tolerance between the two polygons boundary</param>
        /// <returns></returns>
        public virtual unsafe bool Intersects(IGeometry geom, double tolerance)
        {
            bool result;
            if ((CAnyLine*)m_native != null && geom != null)
            {
                bool bRet;
                int iRet = 0;
                CGeomBase* pComGeom = null;
                iRet = 0;
                pComGeom = Module1.gm_GetGeomBase(geom);
                // This is the negation of the native disjoint check with the same tolerance, so
                // a result of 0 (not disjoint) means the two geometries intersect.
                iRet = Module1._IsDisjoint2((CGeomBase*)(CAnyLine*)m_native, pComGeom, tolerance);
                if (iRet == 0)
                {
                    bRet = true;
                }
                else
                {
                    bRet = false;
                }
                result = bRet;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// IGeometry's method.
        /// Return true if geometry is Intersected by the parameter geom.
        /// </summary>
        /// <param name="geom">[in]:compared geometry</param>
        /// <returns></returns>
        public virtual unsafe bool Intersects(IGeometry geom)
        {
            bool result;
            if ((CAnyLine*)m_native != null && geom != null)
            {
                bool bRet;
                int iRet = 0;
                CGeomBase* pComGeom = null;
                iRet = 0;
                pComGeom = Module1.gm_GetGeomBase(geom);
                iRet = Module1._IsDisjoint((CGeomBase*)(CAnyLine*)m_native, pComGeom);
                if (iRet == 0)
                {
                    bRet = true;
                }
                else
                {
                    bRet = false;
                }
                result = bRet;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// IGeometry's method.
        /// Mirror this geometry by the line constructed with the first parameter dot1 and the second parameter dot2.
        /// </summary>
        /// <param name="dot1">[in]:the first dot of the mirroring  line.</param>
        /// <param name="dot2">[in]:the second dot of the mirroring  line.</param>
        /// <returns>a Geometry's instanceti who's type is the source geometry type</returns>
        public virtual unsafe IGeometry Mirror(Dot dot1, Dot dot2)
        {
            IGeometry result;
            Dots dots = null;
            IGeometry geometry = null;
            GeoVarLine varline = null;
            // Both mirror points are required. They are wrapped as a two-dot variable line because
            // the native mirror routine takes the axis as a line geometry.
            if ((CAnyLine*)m_native == null || dot1 == null || dot2 == null)
            {
                result = null;
            }
            else
            {
                geometry = null;
                dots = new Dots();
                dots.Append(dot1);
                dots.Append(dot2);
                // The temporary axis line is not disposed here, so its native memory is released
                // only when it is collected or disposed elsewhere.
                varline = new GeoVarLine(dots);
                Module1.gml_Mirror(varline, (CAnyLine*)m_native, GeometryType.Rect1, ref geometry);
                result = geometry;
            }
            return result;
        }

        /// <summary>
        /// IGeometry's method.
        /// Shift this geometry by the given parameters.
        /// </summary>
        /// <param name="offsetx">[in]:the shift distance along the x axes.</param>
        /// <param name="offsety">[in]:the shift distance along the y axes.</param>
        /// <returns>a Geometry's instanceti who's type is the source geometry type</returns>
        public virtual unsafe IGeometry Offset(double offsetx, double offsety)
        {
            IGeometry result;
            IGeometry outGeom = null;
            if ((CAnyLine*)m_native == null)
            {
                result = null;
            }
            else
            {
                // The shift is applied to a new geometry built natively, and this rectangle is
                // left unchanged.
                Module1.gml_Offset(offsetx, offsety, (CAnyLine*)m_native, GeometryType.Rect1, ref outGeom);
                result = outGeom;
            }
            return result;
        }

        /// <summary>
        /// IGeometry's method.
        /// Return true if geometry is overlapped by geom param and the distance between the two are within the tolerance.
        /// </summary>
        /// <param name="geom">[in]:compared geometry</param>
        /// <param name="tolerance">[in]: the distance tolerance between the two geometry boundaries</param>
        /// <returns></returns>
        public virtual unsafe bool Overlaps(IGeometry geom, double tolerance)
        {
            bool result;
            if ((CAnyLine*)m_native != null && geom != null)
            {
                bool bRet;
                int iRet = 0;
                CGeomBase* pComGeom = null;
                iRet = 0;
                pComGeom = Module1.gm_GetGeomBase(geom);
                iRet = Module1._IsOverlaps2((CGeomBase*)(CAnyLine*)m_native, pComGeom, tolerance);
                if (iRet == 1)
                {
                    bRet = true;
                }
                else
                {
                    bRet = false;
                }
                result = bRet;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// IGeometry's method.
        /// Return true if geometry is overlapped by geom param.
        /// </summary>
        /// <param name="geom">[in]:compared geometry</param>
        /// <returns></returns>
        public virtual unsafe bool Overlaps(IGeometry geom)
        {
            bool result;
            if ((CAnyLine*)m_native != null && geom != null)
            {
                bool bRet;
                int iRet = 0;
                CGeomBase* pComGeom = null;
                iRet = 0;
                pComGeom = Module1.gm_GetGeomBase(geom);
                iRet = Module1._IsOverlaps((CGeomBase*)(CAnyLine*)m_native, pComGeom);
                if (iRet == 1)
                {
                    bRet = true;
                }
                else
                {
                    bRet = false;
                }
                result = bRet;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// IGeometry's method.
        /// Return true if this geometry meet the desc
        /// </summary>
        /// <param name="desc">[in]:
        ///   (c++: const sbyte*)
        ///   [in]:the Geometry Relationship Pattern Expression, base of the Dimensionally Extended Nine_Intersection Model.
        /// </param>
        /// <param name="geom">[in]:compared geometry</param>
        /// <param name="tolerance">[in]:the distance tolerance between the two geometry boundaries </param>
        /// <returns></returns>
        public virtual unsafe bool Relation(string desc, IGeometry geom, double tolerance)
        {
            sbyte* pDesc;
            bool result;
            if ((CAnyLine*)m_native != null && geom != null)
            {
                bool bRet;
                int iRet = 0;
                CGeomBase* pComGeom = null;
                iRet = 0;
                // The pattern string is marshalled to a native ANSI buffer, which is freed right
                // after the comparison and before the result is interpreted. The buffer must not
                // outlive the call.
                pDesc = Module1.ManagedString2UnmanagedStringA(desc);
                pComGeom = Module1.gm_GetGeomBase(geom);
                iRet = Module1._IsRelation2((CGeomBase*)(CAnyLine*)m_native, pComGeom, pDesc, tolerance);
                // The free is guarded because marshalling may return null, for example for a null
                // desc. The native comparison still receives that null pattern.
                if (pDesc != null)
                {
                    Module1.FreeUnmanagedBuffer((void*)pDesc);
                }
                if (iRet == 1)
                {
                    bRet = true;
                }
                else
                {
                    bRet = false;
                }
                result = bRet;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// IGeometry's method.
        /// Return true if this geometry meet the desc.
        /// </summary>
        /// <param name="desc">[in]:
        /// (c++: const sbyte*)
        /// [in]:the Geometry Relationship Pattern Expression, base of the Dimensionally Extended Nine_Intersection Model.
        /// </param>
        /// <param name="geom">[in]:compared geometry</param>
        /// <returns></returns>
        public virtual unsafe bool Relation(string desc, IGeometry geom)
        {
            sbyte* pDesc;
            bool result;
            if ((CAnyLine*)m_native != null && geom != null)
            {
                bool bRet;
                int iRet = 0;
                CGeomBase* pComGeom = null;
                iRet = 0;
                // The same allocate, compare, free order is used without a tolerance, so the
                // pattern buffer lives only for the duration of the native call.
                pDesc = Module1.ManagedString2UnmanagedStringA(desc);
                pComGeom = Module1.gm_GetGeomBase(geom);
                iRet = Module1._IsRelation((CGeomBase*)(CAnyLine*)m_native, pComGeom, pDesc);
                if (pDesc != null)
                {
                    Module1.FreeUnmanagedBuffer((void*)pDesc);
                }
                if (iRet == 1)
                {
                    bRet = true;
                }
                else
                {
                    bRet = false;
                }
                result = bRet;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// IGeometry's method.
        /// Scaling the geomerty.
        /// </summary>
        /// <param name="rc">[in]:the aimed rectangle</param>
        /// <returns>a Geometry's instanceti who's type is the source geometry type</returns>
        public virtual unsafe IGeometry Resize(Rect rc)
        {
            IGeometry result;
            IGeometry outGeom = null;
            if ((CAnyLine*)m_native == null || rc == null)
            {
                result = null;
            }
            else
            {
                outGeom = null;
                // The target rectangle defines the new extent. The result is a new Rect1 and this
                // one is not modified.
                Module1.gml_Resize(rc, (CAnyLine*)m_native, GeometryType.Rect1, ref outGeom);
                result = outGeom;
            }
            return result;
        }

        /// <summary>
        /// IGeometry's method.
        /// Rotating the geomerty around the dot(param 1) with the angle(param 2).
        /// </summary>
        /// <param name="dot">[in]:the center of rotating</param>
        /// <param name="angle">[in]:the rotating angle</param>
        /// <returns>a Geometry's instanceti who's type is the source geometry type</returns>
        public virtual unsafe IGeometry Rotate(Dot dot, double angle)
        {
            IGeometry result;
            IGeometry outGeom = null;
            if ((CAnyLine*)m_native == null || dot == null)
            {
                result = null;
            }
            else
            {
                outGeom = null;
                // The angle is passed through unchanged, in whatever unit the native rotate
                // routine expects, and the centre must be non-null.
                Module1.gml_Rotate(dot, angle, (CAnyLine*)m_native, GeometryType.Rect1, ref outGeom);
                result = outGeom;
            }
            return result;
        }

        /// <summary>
        /// IGeometry's method.
        ///  Compress the Geometry.
        ///  The compress threshold is tolerance.
        /// </summary>
        /// <param name="tolerance">[in]:the distance tolerance for  eliminating the redundant dots </param>
        /// <returns>a Geometry's instance who's type is the source geometry type</returns>
        public virtual unsafe IGeometry Simplify(double tolerance)
        {
            IGeometry result;
            IGeometry outGeom = null;
            if ((CAnyLine*)m_native == null)
            {
                result = null;
            }
            else
            {
                outGeom = null;
                // The tolerance is forwarded unchecked, so a zero or negative value reaches the
                // native simplifier as given.
                Module1.gm_Simplify((CGeomBase*)(CAnyLine*)m_native, tolerance, ref outGeom);
                result = outGeom;
            }
            return result;
        }

        /// <summary>
        /// IGeometry's method.
        /// Return two sub-geometries who are splitted from this geometry by the parameter geom.
        /// </summary>
        /// <param name="line">[in]:splitter</param>
        /// <returns>two Geometry who are splitted from this</returns>
        public virtual unsafe IGeometry[] Split(IGeoLine line)
        {
            IGeometry[] result;
            IGeometry firstPart = null;
            IGeometry secondPart = null;
            // A missing splitter or native object returns null, not an empty or two-null array, so
            // callers must check for null before indexing.
            if ((CAnyLine*)m_native == null || line == null)
            {
                result = null;
            }
            else
            {
                // Both parts come back from native code through ref parameters. The array always
                // has two slots, and either slot may be null when the splitter leaves only one
                // piece or no pieces.
                Module1.gm_Split((CGeomBase*)(CAnyLine*)m_native, line, ref firstPart, ref secondPart);
                IGeometry[] parts = new IGeometry[2];
                parts[0] = firstPart;
                parts[1] = secondPart;
                result = parts;
            }
            return result;
        }

        /// <summary>
        /// IGeometry's method.
        /// Return the geometry belonged to this Geometry but not belonged to the param geom and the geom but not belonged to this Geometry .
        /// </summary>
        /// <param name="geom">[in]:compared geometry </param>
        /// <returns></returns>
        public virtual unsafe IGeometry SymmetricDifference(IGeometry geom)
        {
            IGeometry result;
            IGeometry outGeom = null;
            if ((CAnyLine*)m_native == null || geom == null)
            {
                result = null;
            }
            else
            {
                outGeom = null;
                // Code 4 selects symmetric difference, that is, the parts that belong to exactly
                // one of the two geometries.
                Module1.gm_SpaOprator(4, (CGeomBase*)(CAnyLine*)m_native, geom, ref outGeom);
                result = outGeom;
            }
            return result;
        }

        /// <summary>
        /// IGeometry's method.
        /// Return true if the geometry is toched one geometry(geom) in the two geometry byundaries distance is in the tolerance.
        /// </summary>
        /// <param name="geom">[in]:compared geometry</param>
        /// <param name="tolerance">[in]: the distance tolerance between the two polygons boundary</param>
        /// <returns></returns>
        public virtual unsafe bool Touches(IGeometry geom, double tolerance)
        {
            bool result;
            if ((CAnyLine*)m_native != null && geom != null)
            {
                bool bRet;
                int iRet = 0;
                CGeomBase* pComGeom = null;
                iRet = 0;
                pComGeom = Module1.gm_GetGeomBase(geom);
                iRet = Module1._IsTouches2((CGeomBase*)(CAnyLine*)m_native, pComGeom, tolerance);
                if (iRet == 1)
                {
                    bRet = true;
                }
                else
                {
                    bRet = false;
                }
                result = bRet;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// IGeometry's method.
        /// Return true if the geometry is toched one geometry(geom).
        /// </summary>
        /// <param name="geom">[in]:compared geometry</param>
        /// <returns></returns>
        public virtual unsafe bool Touches(IGeometry geom)
        {
            bool result;
            if ((CAnyLine*)m_native != null && geom != null)
            {
                bool bRet;
                int iRet = 0;
                CGeomBase* pComGeom = null;
                iRet = 0;
                pComGeom = Module1.gm_GetGeomBase(geom);
                iRet = Module1._IsTouches((CGeomBase*)(CAnyLine*)m_native, pComGeom);
                if (iRet == 1)
                {
                    bRet = true;
                }
                else
                {
                    bRet = false;
                }
                result = bRet;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// IGeometry's method.
        /// </summary>
        /// <param name="geom">[in]:compared geometry</param>
        /// <returns></returns>
        public virtual unsafe IGeometry Union(IGeometry geom)
        {
            IGeometry result;
            IGeometry outGeom = null;
            if ((CAnyLine*)m_native == null || geom == null)
            {
                result = null;
            }
            else
            {
                outGeom = null;
                // Code 3 selects union. Like the other set operations, it returns null without
                // calling native code when either side is missing.
                Module1.gm_SpaOprator(3, (CGeomBase*)(CAnyLine*)m_native, geom, ref outGeom);
                result = outGeom;
            }
            return result;
        }

        /// <summary>
        /// IGeometry's method.
        /// Return true if geometry is within the compared geometry, with the given boundary tolerance.
        /// </summary>
        /// <param name="geom">[in]: compared geometry</param>
        /// <param name="tolerance">[in]: the distance tolerance between the two polygons boundary</param>
        /// <returns></returns>
        public virtual unsafe bool Within(IGeometry geom, double tolerance)
        {
            bool result;
            if ((CAnyLine*)m_native != null && geom != null)
            {
                bool bRet;
                int iRet = 0;
                CGeomBase* pComGeom = null;
                iRet = 0;
                pComGeom = Module1.gm_GetGeomBase(geom);
                // The tolerance overload forwards its distance to the native comparison. Only a
                // result of exactly 1 is true.
                iRet = Module1._IsWithin2((CGeomBase*)(CAnyLine*)m_native, pComGeom, tolerance);
                if (iRet == 1)
                {
                    bRet = true;
                }
                else
                {
                    bRet = false;
                }
                result = bRet;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// IGeometry's method.
        /// Return true if geometry is within the compared geometry.
        /// </summary>
        /// <param name="geom">[in]: compared geometry</param>
        /// <returns></returns>
        public virtual unsafe bool Within(IGeometry geom)
        {
            bool result;
            if ((CAnyLine*)m_native != null && geom != null)
            {
                bool bRet;
                int iRet = 0;
                CGeomBase* pComGeom = null;
                iRet = 0;
                pComGeom = Module1.gm_GetGeomBase(geom);
                iRet = Module1._IsWithin((CGeomBase*)(CAnyLine*)m_native, pComGeom);
                if (iRet == 1)
                {
                    bRet = true;
                }
                else
                {
                    bRet = false;
                }
                result = bRet;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// IGeometry's method.
        /// Get the two control points for the recatangle who's demenson is D2 .
        /// </summary>
        /// <returns>Dots</returns>
        public virtual unsafe Dots Get2Dots()
        {
            Dots result;
            Dots dots = null;
            if ((CAnyLine*)m_native == null)
            {
                result = null;
            }
            else if (Module1.ReadDimension((CVarLine*)((nint)(CAnyLine*)m_native + 8)) != 2)
            {
                result = null;
            }
            else
            {
                dots = new Dots();
                IntPtr intPtr = dots.Handle;
                // The control points live in a variable-length dot list embedded 8 bytes into the
                // native rectangle, and they are copied into the native list owned by the new
                // Dots. The caller then holds its own copy, so editing the returned Dots leaves
                // this rectangle unchanged.
                Module1.CopyVarLine((CVarLine*)intPtr.ToPointer(), (CVarLine*)((nint)(CAnyLine*)m_native + 8));
                result = dots;
            }
            return result;
        }

        /// <summary>
        /// IGeometry's method.
        /// Get the control points for the recatangle who's demenson is D3 .
        /// </summary>
        /// <returns>Dots</returns>
        public virtual unsafe Dots3D Get3Dots()
        {
            Dots3D dots = null;
            Dots3D result;
            if ((CAnyLine*)m_native == null)
            {
                result = null;
            }
            else
            {
                dots = new Dots3D();
                IntPtr intPtr = dots.Handle;
                // This uses the same embedded dot list at offset 8 as Get2Dots, but the dimension
                // is not checked first, so the copy is made whatever the rectangle's dimension is.
                Module1.CopyVarLine((CVarLine*)intPtr.ToPointer(), (CVarLine*)((nint)(CAnyLine*)m_native + 8));
                result = dots;
            }
            return result;
        }

        /// <summary>
        /// IGeometry's method.
        /// Create a new Geometry is equal to this.
        /// </summary>
        /// <returns>a Geometry's instanceti who's type is the source geometry type</returns>
        public virtual unsafe IGeometry Clone()
        {
            GeoRect1 geo = null;
            IGeometry geometry = null;
            geo = null;
            IGeometry result;
            if ((CAnyLine*)m_native == null)
            {
                result = null;
            }
            else
            {
                geometry = null;
                geo = new GeoRect1();
                // A fresh rectangle is created and the native contents are deep-copied into it, so
                // the clone and this object own separate native memory and can be disposed
                // independently.
                Module1.CopyAnyLine((CAnyLine*)geo.m_native, (CAnyLine*)m_native);
                geometry = geo;
                result = geometry;
            }
            return result;
        }

        /// <summary>
        /// IGeometry's property.
        /// </summary>
        public virtual unsafe GeometryDimension Dimension
        {
            get
            {
                GeometryDimension result;
                if ((CAnyLine*)m_native != null)
                {
                    int num;
                    int num2 = 0;
                    // The dimension is read from the embedded dot list rather than from the
                    // rectangle. Only 2 and 3 map to a real dimension; any other count, including
                    // 0, is reported as NoDim.
                    num2 = Module1.ReadDimension((CVarLine*)((nint)(CAnyLine*)m_native + 8));
                    num = num2;
                    switch (num)
                    {
                        case 2:
                            result = GeometryDimension.Dim2;
                            break;
                        case 3:
                            result = GeometryDimension.Dim3;
                            break;
                        default:
                            result = GeometryDimension.NoDim;
                            break;
                    }
                }
                else
                {
                    result = GeometryDimension.NoDim;
                }
                return result;
            }
        }

        /// <summary>
        /// IGeometry's property.
        /// </summary>
        public virtual unsafe bool IsEmpty
        {
            get
            {
                bool result;
                if ((CAnyLine*)m_native != null)
                {
                    bool bRet;
                    int iRet = -2;
                    iRet = Module1.gm_IsEmpty((CGeomBase*)(CAnyLine*)m_native);
                    // A positive native result means empty. Zero and negative results both count
                    // as not empty, including the -2 initial value if the call overwrites it with
                    // nothing greater.
                    if (iRet > 0)
                    {
                        bRet = true;
                    }
                    else
                    {
                        bRet = false;
                    }
                    result = bRet;
                }
                else
                {
                    // A missing native object counts as empty, which keeps the property consistent
                    // with the other members that treat a null handle as "no geometry".
                    result = true;
                }
                return result;
            }
        }

        /// <summary>
        /// the angle the rectangle rotate ,contains with horizontal axis positive direction.
        /// </summary>
        public virtual unsafe double Angle
        {
            get
            {
                double result;
                if ((CAnyLine*)m_native != null)
                {
                    // Offset 80 holds the rotation angle as a double, and the setter writes the
                    // same slot. Moving it would desynchronise the two accessors and every native
                    // routine that reads it.
                    result = *(double*)((nint)(CAnyLine*)m_native + 80);
                }
                else
                {
                    result = 0.0;
                }
                return result;
            }
            set
            {
                // When there is no native object, the write is silently skipped and the getter
                // keeps reporting 0.0.
                if ((CAnyLine*)m_native != null)
                {
                    *(double*)((nint)(CAnyLine*)m_native + 80) = value;
                }
            }
        }

        /// <summary>
        /// Get the left down dot.
        /// </summary>
        /// <returns></returns>
        public virtual unsafe Dot GetLBDot()
        {
            Dot dot;
            if ((CAnyLine*)m_native == null)
            {
                dot = null;
            }
            else
            {
                // Offsets 48 and 56 hold the left-bottom corner's x and y as consecutive doubles.
                // The Dot is built from a copy of both values, so it does not track later changes
                // to the rectangle.
                dot = new Dot(*(double*)((nint)(CAnyLine*)m_native + 48), *(double*)((nint)(CAnyLine*)m_native + 56));
            }
            return dot;
        }

        /// <summary>
        /// the width of the rectangle.
        /// </summary>
        public virtual unsafe double Width
        {
            get
            {
                double result;
                if ((CAnyLine*)m_native != null)
                {
                    // Offset 64 holds the width and offset 72 holds the height, 8 bytes apart. The
                    // setters write these slots directly with no validation, so a zero or negative
                    // value is stored as given.
                    result = *(double*)((nint)(CAnyLine*)m_native + 64);
                }
                else
                {
                    result = 0.0;
                }
                return result;
            }
            set
            {
                if ((CAnyLine*)m_native != null)
                {
                    *(double*)((nint)(CAnyLine*)m_native + 64) = value;
                }
            }
        }

        /// <summary>
        /// the height of the rectangle.
        /// </summary>
        public virtual unsafe double Height
        {
            get
            {
                double result;
                if ((CAnyLine*)m_native != null)
                {
                    result = *(double*)((nint)(CAnyLine*)m_native + 72);
                }
                else
                {
                    result = 0.0;
                }
                return result;
            }
            set
            {
                if ((CAnyLine*)m_native != null)
                {
                    *(double*)((nint)(CAnyLine*)m_native + 72) = value;
                }
            }
        }

        /// <summary>
        /// IGeometry's method.
        /// Load the Geometry from WKB Buffer.
        /// </summary>
        /// <param name="b">[in]:a geomertry constructed by some WKB types.</param>
        /// <returns></returns>
        public virtual unsafe bool LoadWKB(byte[] b)
        {
            sbyte* pBTmp;
            int iSize;
            bool result;
            if ((CAnyLine*)m_native == null || b == null)
            {
                result = false;
            }
            else
            {
                iSize = b.Length;
                // The size is cast to uint for the allocator. A null return from the allocator is
                // treated as a load failure, not as an exception.
                pBTmp = (sbyte*)Module1.AllocUnmanagedBuffer((uint)iSize);
                if (pBTmp == null)
                {
                    result = false;
                }
                else
                {
                    bool bRet;
                    nint num = new IntPtr((void*)pBTmp);
                    Marshal.Copy(b, 0, (IntPtr)num, iSize);
                    // The managed bytes are staged in a native buffer of exactly b.Length bytes
                    // because the loader takes a raw pointer and size. An empty array still
                    // reaches the native call with a size of 0.
                    int num2 = Module1.Load_WKB((CGeomBase*)(CAnyLine*)m_native, pBTmp, iSize);
                    // The staging buffer is freed right after the load whatever the outcome, so
                    // the native side must not keep the pointer. Only a positive return counts as
                    // success.
                    Module1.FreeUnmanagedBuffer((void*)pBTmp);
                    pBTmp = null;
                    if (num2 > 0)
                    {
                        bRet = true;
                    }
                    else
                    {
                        bRet = false;
                    }
                    result = bRet;
                }
            }
            return result;
        }

        /// <summary>
        /// IGeometry's method.
        /// Save the Geometry to WKB Buffer.
        /// </summary>
        /// <returns>byte array</returns>
        public virtual unsafe byte[] SaveWKB()
        {
            sbyte* pBTmp;
            int iSize;
            byte[] bytes = null;
            byte[] result;
            if ((CAnyLine*)m_native == null)
            {
                result = null;
            }
            else
            {
                // The native side reports the exact encoded size first. A size below 1 means there
                // is nothing to write, so no buffer is allocated and null is returned.
                iSize = Module1.GetWKBLength((CGeomBase*)(CAnyLine*)m_native);
                if (iSize < 1)
                {
                    result = null;
                }
                else
                {
                    pBTmp = (sbyte*)Module1.AllocUnmanagedBuffer((uint)iSize);
                    if (pBTmp == null)
                    {
                        result = null;
                    }
                    else
                    {
                        int num = Module1.Save_WKB((CGeomBase*)(CAnyLine*)m_native, pBTmp, iSize);
                        bytes = null;
                        // A non-positive save result leaves bytes null, so callers receive null
                        // rather than a partly filled array. In both cases the native buffer is
                        // freed afterwards.
                        if (num > 0)
                        {
                            // The copy takes the whole preallocated size, not the save call's
                            // return value. For example, if the length is 21, all 21 bytes are
                            // copied even when Save_WKB reports a smaller positive count.
                            bytes = new byte[(nint)iSize];
                            nint num2 = new IntPtr((void*)pBTmp);
                            Marshal.Copy((IntPtr)num2, bytes, 0, iSize);
                        }
                        Module1.FreeUnmanagedBuffer((void*)pBTmp);
                        pBTmp = null;
                        result = bytes;
                    }
                }
            }
            return result;
        }

        public void ReleaseResources()
        {
        }

        protected virtual void Dispose(bool disposing)
        {
            // Native memory is released only on an explicit Dispose. The finalizer path, where
            // disposing is false, touches nothing, and there is no finalizer shown here.
            if (disposing)
            {
                try
                {
                    // The finally block disposes the native handle even if ReleaseResources
                    // throws, so the native rectangle cannot leak through that exception.
                    ReleaseResources();
                }
                finally
                {
                    ((IDisposable)m_native).Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Dispose has already released the native handle, so finalization is suppressed to
            // avoid repeating the work.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 构造函数：创建一个空的线，本地对象由当前实例拥有并在Dispose时释放。
        /// </summary>
        public unsafe GeoRect1()
        {
            m_native = new NativeLineHandle();
            m_native.op_Assign((CAnyLine*)Module1.@new((uint)sizeof(CAnyLine)));
        }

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
    }
}
