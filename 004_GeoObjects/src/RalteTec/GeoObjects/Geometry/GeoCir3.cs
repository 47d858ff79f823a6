/*
 * Wraps a natively allocated line record for a circle given by three points, and hands its
 * geometry queries, transforms and serialization to the native routines in Module1. The
 * method-bodied members cast the pointer held by m_native to CAnyLine* (or to CGeomBase* for the
 * generic routines) and check it and their reference arguments for null. They then turn native
 * status codes into managed results: predicates treat only 1 as true, and operations return the
 * geometry the native call writes back through a ref parameter. The expression-bodied members near
 * the end pass the pointer to Module1 without a null check. The constructor allocates the native
 * record, Set and the SetDot methods write its three points directly, Clone copies the record into
 * a new instance, and Dispose releases the handle.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects.SpatialRef;

namespace RalteTec.GeoObjects.Geometry
{
    /// <summary>
    /// 圆
    /// </summary>
    public class GeoCir3 : IGeoLine, IGeometryExp, IDisposable
    {
        /// <summary>
        /// Owns the native CAnyLine record for the life of this object. It is assigned once in the
        /// constructor, read through pointer casts by the geometry members, and disposed in
        /// Dispose(bool).
        /// </summary>
        private readonly NativeLineHandle m_native;

        public virtual unsafe IntPtr Handle
        {
            get
            {
                // Casting the handle to CAnyLine* and then to nint gives callers the raw unmanaged
                // address of the record, not a copy of its contents.
                return (nint)(CAnyLine*)m_native;
            }
        }

        public virtual GeometryType Type
        {
            get
            {
                // The same GeometryType.Cir3 value is passed explicitly to the gml_ routines in
                // TransSRS, Mirror, Offset, Resize and Rotate.
                return GeometryType.Cir3;
            }
        }

        #region IGeometryExp 成员
        public unsafe virtual IGeometry TransSRS(SRefData srsSref, SRefData desSref, ElpTransParam param)
        {
            // Asks gml_TransSRS to convert the circle from srsSref to desSref using param, and
            // returns the geometry it writes into res. param itself is forwarded without a null
            // check.
            CAnyLine* native = (CAnyLine*)m_native;
            {
                IGeometry res = null;
                // A null native record or a null source or target reference returns null before
                // any native call is made.
                if (native == null || srsSref == null || desSref == null)
                {
                    return null;
                }
                else
                {
                    Module1.gml_TransSRS((CAnyLine*)native, srsSref, desSref, param, GeometryType.Cir3, ref res);
                    return res;
                }
            }
        }

        public unsafe virtual IGeometry TransSRS(SRefData srsSref, SRefData desSref)
        {
            // Same conversion without transform parameters; it selects the gml_TransSRS overload
            // that takes none and returns whatever that call writes into res.
            CAnyLine* native = (CAnyLine*)m_native;
            {
                IGeometry res = null;
                if (native == null || srsSref == null || desSref == null)
                {
                    return null;
                }
                else
                {
                    Module1.gml_TransSRS((CAnyLine*)native, srsSref, desSref, GeometryType.Cir3, ref res);
                    return res;
                }
            }
        }

        #endregion

        #region IGeometry 成员

        public unsafe virtual IGeometry Boundary()
        {
            // Returns the boundary produced by gm_GetBoundary. Casting CAnyLine* to CGeomBase*
            // reuses the same address, so the generic gm_ routines work on this very record.
            CAnyLine* native = (CAnyLine*)m_native;
            {
                IGeometry geom = null;

                if (native == null)
                {
                    return null;
                }
                else
                {
                    geom = null;
                    Module1.gm_GetBoundary((CGeomBase*)native, ref geom);

                    return geom;
                }
            }
        }

        public unsafe virtual IGeometry Buffer(double lDis, double rDis, int endCapStyle)
        {
            // The int cap style is narrowed to short for gm_Buffer, so values outside the short
            // range wrap: 65536 becomes 0 and 32768 becomes -32768. The native routine fills a
            // GeoPolygon, which is returned typed as IGeometry.
            CAnyLine* native = (CAnyLine*)m_native;
            {
                IGeometry geom = null;

                if (native == null)
                {
                    return null;
                }
                else
                {
                    GeoPolygon outRegion = null;
                    geom = null;
                    Module1.gm_Buffer((CGeomBase*)native, lDis, rDis, (short)endCapStyle, ref outRegion);
                    geom = outRegion;

                    return geom;
                }
            }
        }

        public unsafe virtual IGeometry Buffer(double lDis, double rDis)
        {
            // Two-distance overload that passes 0 as the end-cap style, the same as calling the
            // three-argument overload with endCapStyle 0.
            CAnyLine* native = (CAnyLine*)m_native;
            {
                IGeometry geom = null;

                if (native == null)
                {
                    return null;
                }
                else
                {
                    GeoPolygon outRegion = null;
                    geom = null;
                    Module1.gm_Buffer((CGeomBase*)native, lDis, rDis, 0, ref outRegion);
                    geom = outRegion;

                    return geom;
                }
            }
        }

        public unsafe virtual bool Contains(IGeometry geom, double tolerance)
        {

            // Tolerance-aware containment test through _IsContains2. It returns false without any
            // native call when this record or geom is null.
            CAnyLine* native = (CAnyLine*)m_native;
            {
                if (native != null && geom != null)
                {
                    int isIt = 0;
                    CGeomBase* geomBase = null;

                    isIt = 0;
                    // gm_GetGeomBase resolves the other geometry's native base; that pointer goes
                    // to the native test unchecked.
                    geomBase = Module1.gm_GetGeomBase(geom);

                    isIt = Module1._IsContains2((CGeomBase*)native, geomBase, tolerance);

                    // Only a native result of exactly 1 maps to true, so 0 and any other code,
                    // such as a negative status, read as false.
                    if (isIt == 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        public unsafe virtual bool Contains(IGeometry geom)
        {

            // Exact containment test through _IsContains, with the same null and 1-means-true
            // rules as the tolerance overload.
            CAnyLine* native = (CAnyLine*)m_native;
            {
                if (native != null && geom != null)
                {
                    int isIt = 0;
                    CGeomBase* geomBase = null;

                    isIt = 0;
                    geomBase = Module1.gm_GetGeomBase(geom);

                    isIt = Module1._IsContains((CGeomBase*)native, geomBase);

                    if (isIt == 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        public unsafe virtual IGeometry ConvexHull()
        {
            // Builds the convex hull through gm_ConvexHull, which fills a GeoPolygon; that polygon
            // is upcast to IGeometry for the caller.
            CAnyLine* native = (CAnyLine*)m_native;
            {
                IGeometry geom = null;
                GeoPolygon outRegion = null;

                geom = null;
                if (native == null)
                {
                    return null;
                }
                else
                {

                    outRegion = null;
                    geom = null;
                    Module1.gm_ConvexHull((CGeomBase*)native, ref outRegion);
                    geom = (IGeometry)outRegion;

                    return geom;
                }
            }
        }

        public unsafe virtual bool Crosses(IGeometry geom, double tolerance)
        {

            // Crossing test with tolerance through _IsCrosses2, following the same null and
            // 1-means-true rules as Contains.
            CAnyLine* native = (CAnyLine*)m_native;
            {
                if (native != null && geom != null)
                {
                    int isIt = 0;
                    CGeomBase* geomBase = null;

                    isIt = 0;
                    geomBase = Module1.gm_GetGeomBase(geom);

                    isIt = Module1._IsCrosses2((CGeomBase*)native, geomBase, tolerance);

                    if (isIt == 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        public unsafe virtual bool Crosses(IGeometry geom)
        {

            // Crossing test without tolerance through _IsCrosses.
            CAnyLine* native = (CAnyLine*)m_native;
            {
                if (native != null && geom != null)
                {
                    int isIt = 0;
                    CGeomBase* geomBase = null;

                    isIt = 0;
                    geomBase = Module1.gm_GetGeomBase(geom);

                    isIt = Module1._IsCrosses((CGeomBase*)native, geomBase);

                    if (isIt == 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        public unsafe virtual IGeometry Difference(IGeometry geom)
        {
            // Difference, Intersection, Union and SymmetricDifference share gm_SpaOprator and
            // differ only in the first argument. It is 1 here, 2 for Intersection, 3 for Union and
            // 4 for SymmetricDifference.
            CAnyLine* native = (CAnyLine*)m_native;
            {
                IGeometry res = null;

                if (native == null || geom == null)
                {
                    return null;
                }
                else
                {
                    res = null;
                    Module1.gm_SpaOprator(1, (CGeomBase*)native, geom, ref res);
                    return res;
                }
            }
        }

        public unsafe virtual bool Disjoint(IGeometry geom, double tolerance)
        {

            // Disjointness with tolerance through _IsDisjoint2. The tolerance overload of
            // Intersects reuses this same native call and inverts its answer.
            CAnyLine* native = (CAnyLine*)m_native;
            {
                if (native != null && geom != null)
                {
                    int isIt = 0;
                    CGeomBase* geomBase = null;

                    isIt = 0;
                    geomBase = Module1.gm_GetGeomBase(geom);

                    isIt = Module1._IsDisjoint2((CGeomBase*)native, geomBase, tolerance);

                    if (isIt == 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        public unsafe virtual bool Disjoint(IGeometry geom)
        {

            // Disjointness without tolerance through _IsDisjoint. A null geom yields false here
            // and also false from Intersects, so null counts as neither disjoint nor intersecting.
            CAnyLine* native = (CAnyLine*)m_native;
            {
                if (native != null && geom != null)
                {
                    int isIt = 0;
                    CGeomBase* geomBase = null;

                    isIt = 0;
                    geomBase = Module1.gm_GetGeomBase(geom);

                    isIt = Module1._IsDisjoint((CGeomBase*)native, geomBase);

                    if (isIt == 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        public unsafe virtual bool Equals(IGeometry geom, double tolerance)
        {

            // Spatial equality within tolerance through _IsEquals2. This overload does not
            // override object.Equals(object), so a call through an object-typed reference bypasses
            // it.
            CAnyLine* native = (CAnyLine*)m_native;
            {
                if (native != null && geom != null)
                {
                    int isIt = 0;
                    CGeomBase* geomBase = null;

                    isIt = 0;
                    geomBase = Module1.gm_GetGeomBase(geom);

                    isIt = Module1._IsEquals2((CGeomBase*)native, geomBase, tolerance);

                    if (isIt == 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        public unsafe virtual bool Equals(IGeometry geom)
        {

            // Exact spatial equality through _IsEquals.
            CAnyLine* native = (CAnyLine*)m_native;
            {
                if (native != null && geom != null)
                {
                    int isIt = 0;
                    CGeomBase* geomBase = null;

                    isIt = 0;
                    geomBase = Module1.gm_GetGeomBase(geom);

                    isIt = Module1._IsEquals((CGeomBase*)native, geomBase);

                    if (isIt == 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        public unsafe virtual IGeometry Intersection(IGeometry geom)
        {
            // Intersection result through gm_SpaOprator with code 2. geom is passed as the managed
            // object, unlike the predicates, which first resolve its native base.
            CAnyLine* native = (CAnyLine*)m_native;
            {
                IGeometry res = null;

                if (native == null || geom == null)
                {
                    return null;
                }
                else
                {
                    res = null;
                    Module1.gm_SpaOprator(2, (CGeomBase*)native, geom, ref res);
                    return res;
                }
            }
        }

        public unsafe virtual bool Intersects(IGeometry geom, double tolerance)
        {

            // Intersects is derived from the disjoint test rather than from a dedicated native
            // intersect routine.
            CAnyLine* native = (CAnyLine*)m_native;
            {
                if (native != null && geom != null)
                {
                    int isIt = 0;
                    CGeomBase* geomBase = null;

                    isIt = 0;
                    geomBase = Module1.gm_GetGeomBase(geom);

                    // Inverts _IsDisjoint2: a native 0 becomes 1 (true) and any other value
                    // becomes 0. For example, a result of 1 gives false, and a value such as -1
                    // also gives false, not true.
                    isIt = Module1._IsDisjoint2((CGeomBase*)native, geomBase, tolerance) == 0 ? 1 : 0;

                    if (isIt == 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        public unsafe virtual bool Intersects(IGeometry geom)
        {

            // Exact counterpart that inverts _IsDisjoint in the same way.
            CAnyLine* native = (CAnyLine*)m_native;
            {
                if (native != null && geom != null)
                {
                    int isIt = 0;
                    CGeomBase* geomBase = null;

                    isIt = 0;
                    geomBase = Module1.gm_GetGeomBase(geom);

                    // Same mapping as the tolerance overload: only a disjoint result of 0 produces
                    // true.
                    isIt = Module1._IsDisjoint((CGeomBase*)native, geomBase) == 0 ? 1 : 0;

                    if (isIt == 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        public unsafe virtual IGeometry Mirror(Dot dot1, Dot dot2)
        {
            // Builds the mirror axis from dot1 and dot2. They are appended in that order to a new
            // Dots, wrapped in a GeoVarLine, and handed to gml_Mirror with the Cir3 type.
            CAnyLine* native = (CAnyLine*)m_native;
            {
                IGeometry geom = null;
                Dots line = null;
                GeoVarLine varLine = null;

                line = null;
                varLine = null;

                if (native == null || dot1 == null || dot2 == null)
                {
                    return null;
                }
                else
                {
                    geom = null;
                    line = new Dots();
                    line.Append(dot1);
                    line.Append(dot2);

                    varLine = new GeoVarLine(line);
                    Module1.gml_Mirror(varLine, (CAnyLine*)native, GeometryType.Cir3, ref geom);

                    return geom;
                }
            }
        }

        public unsafe virtual IGeometry Offset(double offsetx, double offsety)
        {
            // Passes the x and y displacement to gml_Offset and returns the geometry it produces.
            // The offsets are not validated, so zero offsets are forwarded too.
            CAnyLine* native = (CAnyLine*)m_native;
            {
                IGeometry res = null;

                if (native == null)
                {
                    return null;
                }
                else
                {
                    Module1.gml_Offset(offsetx, offsety, (CAnyLine*)native, GeometryType.Cir3, ref res);
                    return res;
                }
            }
        }

        public unsafe virtual bool Overlaps(IGeometry geom, double tolerance)
        {

            // Overlap test with tolerance through _IsOverlaps2.
            CAnyLine* native = (CAnyLine*)m_native;
            {
                if (native != null && geom != null)
                {
                    int isIt = 0;
                    CGeomBase* geomBase = null;

                    isIt = 0;
                    geomBase = Module1.gm_GetGeomBase(geom);

                    isIt = Module1._IsOverlaps2((CGeomBase*)native, geomBase, tolerance);

                    if (isIt == 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        public unsafe virtual bool Overlaps(IGeometry geom)
        {

            // Exact overlap test through _IsOverlaps.
            CAnyLine* native = (CAnyLine*)m_native;
            {
                if (native != null && geom != null)
                {
                    int isIt = 0;
                    CGeomBase* geomBase = null;

                    isIt = 0;
                    geomBase = Module1.gm_GetGeomBase(geom);

                    isIt = Module1._IsOverlaps((CGeomBase*)native, geomBase);

                    if (isIt == 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        public unsafe virtual bool Relation(string desc, IGeometry geom, double tolerance)
        {

            // Evaluates the relation pattern desc within tolerance. desc is converted to an
            // unmanaged sbyte string and passed with both native bases to _IsRelation2; the buffer
            // is freed before the result is mapped, with 1 meaning true.
            CAnyLine* native = (CAnyLine*)m_native;
            {
                if (native != null && geom != null)
                {
                    int isIt = 0;
                    CGeomBase* geomBase = null;
                    sbyte* desc2 = null;

                    isIt = 0;
                    desc2 = Module1.ManagedString2UnmanagedStringA(desc);
                    geomBase = Module1.gm_GetGeomBase(geom);

                    isIt = Module1._IsRelation2((CGeomBase*)native, geomBase, desc2, tolerance);

                    // The converted string is owned here and released with FreeUnmanagedBuffer;
                    // the null check skips the release when the conversion produced no buffer.
                    if (desc2 != null)
                    {
                        Module1.FreeUnmanagedBuffer((void*)desc2);
                    }

                    if (isIt == 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        public unsafe virtual bool Relation(string desc, IGeometry geom)
        {

            // Same relation test without tolerance through _IsRelation, with the same string
            // conversion and release.
            CAnyLine* native = (CAnyLine*)m_native;
            {
                if (native != null && geom != null)
                {
                    int isIt = 0;
                    CGeomBase* geomBase = null;
                    sbyte* desc2 = null;

                    isIt = 0;
                    desc2 = Module1.ManagedString2UnmanagedStringA(desc);
                    geomBase = Module1.gm_GetGeomBase(geom);

                    isIt = Module1._IsRelation((CGeomBase*)native, geomBase, desc2);

                    if (desc2 != null)
                    {
                        Module1.FreeUnmanagedBuffer((void*)desc2);
                    }

                    if (isIt == 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        public unsafe virtual IGeometry Resize(Rect rc)
        {
            // Passes rc and the Cir3 type to gml_Resize and returns the geometry it writes. A null
            // rc returns null before any native call.
            CAnyLine* native = (CAnyLine*)m_native;
            {
                IGeometry res = null;

                if (native == null || rc == null)
                {
                    return null;
                }
                else
                {
                    res = null;
                    Module1.gml_Resize(rc, (CAnyLine*)native, GeometryType.Cir3, ref res);
                    return res;
                }
            }
        }

        public unsafe virtual IGeometry Rotate(Dot dot, double angle)
        {
            // Hands the pivot dot and angle to gml_Rotate; the angle is forwarded unchanged, with
            // no unit conversion here.
            CAnyLine* native = (CAnyLine*)m_native;
            {
                IGeometry res = null;

                if (native == null || dot == null)
                {
                    return null;
                }
                else
                {
                    res = null;
                    Module1.gml_Rotate(dot, angle, (CAnyLine*)native, GeometryType.Cir3, ref res);
                    return res;
                }
            }
        }

        public unsafe virtual IGeometry Simplify(double tolerance)
        {
            // Simplification through gm_Simplify; the tolerance is forwarded without any range
            // check.
            CAnyLine* native = (CAnyLine*)m_native;
            {
                IGeometry geom = null;

                if (native == null)
                {
                    return null;
                }
                else
                {
                    geom = null;
                    Module1.gm_Simplify((CGeomBase*)native, tolerance, ref geom);

                    return geom;
                }
            }
        }

        public unsafe virtual IGeometry[] Split(IGeoLine line)
        {

            // Splits by line through gm_Split, which writes two parts through ref parameters.
            CAnyLine* native = (CAnyLine*)m_native;
            {
                IGeometry[] res = null;
                IGeometry geom1 = null;
                IGeometry geom2 = null;

                geom1 = null;
                geom2 = null;
                res = null;

                if (native == null || line == null)
                {
                    return null;
                }
                else
                {
                    geom1 = null;
                    geom2 = null;
                    Module1.gm_Split((CGeomBase*)native, line, ref geom1, ref geom2);
                    // Once the null checks pass, the result is always a two-element array in the
                    // order gm_Split wrote the parts. An element stays null if the native call
                    // leaves it unset.
                    res = new IGeometry[2];
                    res[0] = geom1;
                    res[1] = geom2;

                    return res;
                }
            }
        }

        public unsafe virtual IGeometry SymmetricDifference(IGeometry geom)
        {

            // Symmetric difference through gm_SpaOprator code 4.
            CAnyLine* native = (CAnyLine*)m_native;
            {
                IGeometry res = null;

                if (native == null || geom == null)
                {
                    return null;
                }
                else
                {
                    res = null;
                    Module1.gm_SpaOprator(4, (CGeomBase*)native, geom, ref res);
                    return res;
                }
            }
        }

        public unsafe virtual bool Touches(IGeometry geom, double tolerance)
        {

            // Touch test with tolerance through _IsTouches2.
            CAnyLine* native = (CAnyLine*)m_native;
            {
                if (native != null && geom != null)
                {
                    int isIt = 0;
                    CGeomBase* geomBase = null;

                    isIt = 0;
                    geomBase = Module1.gm_GetGeomBase(geom);

                    isIt = Module1._IsTouches2((CGeomBase*)native, geomBase, tolerance);

                    if (isIt == 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        public unsafe virtual bool Touches(IGeometry geom)
        {

            // Exact touch test through _IsTouches.
            CAnyLine* native = (CAnyLine*)m_native;
            {
                if (native != null && geom != null)
                {
                    int isIt = 0;
                    CGeomBase* geomBase = null;

                    isIt = 0;
                    geomBase = Module1.gm_GetGeomBase(geom);

                    isIt = Module1._IsTouches((CGeomBase*)native, geomBase);

                    if (isIt == 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        public unsafe virtual IGeometry Union(IGeometry geom)
        {
            // Union through gm_SpaOprator code 3.
            CAnyLine* native = (CAnyLine*)m_native;
            {
                IGeometry res = null;

                if (native == null || geom == null)
                {
                    return null;
                }
                else
                {
                    res = null;
                    Module1.gm_SpaOprator(3, (CGeomBase*)native, geom, ref res);
                    return res;
                }
            }
        }

        public unsafe virtual bool Within(IGeometry geom, double tolerance)
        {

            // Within test with tolerance through _IsWithin2.
            CAnyLine* native = (CAnyLine*)m_native;
            {
                if (native != null && geom != null)
                {
                    int isIt = 0;
                    CGeomBase* geomBase = null;

                    isIt = 0;
                    geomBase = Module1.gm_GetGeomBase(geom);

                    isIt = Module1._IsWithin2((CGeomBase*)native, geomBase, tolerance);

                    if (isIt == 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        public unsafe virtual bool Within(IGeometry geom)
        {

            // Exact within test through _IsWithin.
            CAnyLine* native = (CAnyLine*)m_native;
            {
                if (native != null && geom != null)
                {
                    int isIt = 0;
                    CGeomBase* geomBase = null;

                    isIt = 0;
                    geomBase = Module1.gm_GetGeomBase(geom);

                    isIt = Module1._IsWithin((CGeomBase*)native, geomBase);

                    if (isIt == 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        public unsafe virtual IGeometry Clone()
        {
            // Creates a new GeoCir3, whose constructor allocates its own native record, then
            // copies this record into it with gml_Copy, destination first. The clone therefore
            // holds separate native memory and needs its own Dispose.
            CAnyLine* native = (CAnyLine*)m_native;
            {
                GeoCir3 varLine = null;
                IGeometry geom = null;

                varLine = null;
                if (native == null)
                {
                    return null;
                }
                else
                {
                    geom = null;
                    varLine = new GeoCir3();
                    Module1.gml_Copy((CAnyLine*)varLine.m_native, (CAnyLine*)native);
                    geom = varLine;
                    return geom;
                }
            }
        }

        #endregion

        #region ILine 成员

        /// <summary>
        /// 几何对象的维数
        /// </summary>
        public unsafe virtual GeometryDimension Dimension
        {
            get
            {
                // Reads the dimension stored in the ptArray member, addressed in place. 2 maps to
                // Dim2 and 3 maps to Dim3; any other value, or a null native record, gives NoDim.
                if ((CAnyLine*)m_native != null)
                {
                    Int32 i;
                    i = Module1.ReadDimension((CVarLine*)(&((CAnyLine*)m_native)->ptArray));
                    switch (i)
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
        /// 判断是否为空对象
        /// </summary>
        public unsafe virtual bool IsEmpty
        {
            get
            {
                if ((CAnyLine*)m_native != null)
                {
                    // The -2 start value is always overwritten by gm_IsEmpty. Only a positive
                    // result counts as empty, so 0 and negative codes report non-empty, while a
                    // null record reports empty.
                    int flag = -2;

                    flag = Module1.gm_IsEmpty((CGeomBase*)(CAnyLine*)m_native);
                    if (flag > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// 二维平面的点
        /// </summary>
        /// <returns>返回点。若为空，则返回null</returns>
        public unsafe virtual Dots Get2Dots()
        {

            // Checking Dimension also covers a null native record, since Dimension returns NoDim
            // then. A 3D record therefore yields null here and has to be read with Get3Dots.
            if (Dimension != GeometryDimension.Dim2)
            {
                return null;
            }

            // The new Dots supplies its own native array through Handle, and gml_CopyTo fills it
            // from this record's ptArray, destination first.
            Dots point = new Dots();
            IntPtr ptr = point.Handle;
            Module1.gml_CopyTo((CVarLine*)ptr.ToPointer(), (CVarLine*)(&((CAnyLine*)m_native)->ptArray));

            return point;
        }

        /// <summary>
        /// 三维空间的点
        /// </summary>
        /// <returns>返回点。若为空，则返回null</returns>
        public unsafe virtual Dots3D Get3Dots()
        {
            Dots3D point = null;

            // Unlike Get2Dots, only a null record is checked here; the point array is copied
            // whatever dimension it reports.
            if ((CAnyLine*)m_native == null)
            {
                return null;
            }

            point = new Dots3D();
            IntPtr ptr = point.Handle;
            Module1.gml_CopyTo((CVarLine*)ptr.ToPointer(), (CVarLine*)(&((CAnyLine*)m_native)->ptArray));

            return point;
        }

        /// <summary>
        /// 起始点
        /// </summary>
        /// <returns>返回点。若为空，则返回null</returns>
        public unsafe virtual Dot GetDot0()
        {
            Dot cir = null;

            if ((CAnyLine*)m_native != null)
            {
                // Builds a managed Dot from the record's x and y fields. The doubles are passed by
                // value, so the returned Dot does not follow later edits to the record.
                cir = new Dot(((CAnyLine*)m_native)->x, ((CAnyLine*)m_native)->y);

                return cir;
            }

            return null;
        }

        /// <summary>
        /// 直径第二点
        /// </summary>
        /// <returns>返回点。若为空，则返回null</returns>
        public unsafe virtual Dot GetDot1()
        {
            Dot cir = null;

            if ((CAnyLine*)m_native != null)
            {
                // Same as GetDot0 but reads the x1 and y1 fields.
                cir = new Dot(((CAnyLine*)m_native)->x1, ((CAnyLine*)m_native)->y1);

                return cir;
            }

            return null;
        }

        /// <summary>
        /// 第三点
        /// </summary>
        /// <returns>返回点。若为空，则返回null</returns>
        public unsafe virtual Dot GetDot2()
        {
            Dot cir = null;

            if ((CAnyLine*)m_native != null)
            {
                // Same as GetDot0 but reads the x2 and y2 fields.
                cir = new Dot(((CAnyLine*)m_native)->x2, ((CAnyLine*)m_native)->y2);

                return cir;
            }

            return null;
        }

        #endregion

        #region IGeoStream 成员

        /// <summary>
        /// 装载WKB数据
        /// </summary>
        /// <param name="b">WKB数据</param>
        /// <returns>成功则返回成功标识</returns>
        public unsafe virtual bool LoadWKB(byte[] b)
        {
            if ((CAnyLine*)m_native == null || b == null)
            {
                return false;
            }
            else
            {
                sbyte* p;
                int n;

                // The WKB bytes are staged in an unmanaged buffer of exactly b.Length bytes
                // because Load_WKB reads from native memory. A failed allocation returns false
                // before any copy.
                n = b.Length;
                p = (sbyte*)Module1.AllocUnmanagedBuffer((uint)n);
                if (p == null)
                {
                    return false;
                }

                IntPtr ptr;

                ptr = (IntPtr)p;
                Marshal.Copy(b, 0, ptr, n);

                int flag;

                // The buffer is freed right after Load_WKB whatever it returns, and only a
                // positive flag means the load succeeded.
                flag = Module1.Load_WKB((CGeomBase*)(CAnyLine*)m_native, p, n);
                Module1.FreeUnmanagedBuffer((void*)p);
                p = null;
                if (flag > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 存储到WKB数据
        /// </summary>
        /// <returns>返回对应数据</returns>
        public unsafe virtual byte[] SaveWKB()
        {
            if ((CAnyLine*)m_native == null)
            {
                return null;
            }

            int n;

            // The required size is queried first so the buffer matches what Save_WKB writes. A
            // size below 1 returns null without allocating.
            n = Module1.GetWKBLength((CGeomBase*)(CAnyLine*)m_native);

            if (n < 1)
            {
                return null;
            }

            sbyte* p;

            p = (sbyte*)Module1.AllocUnmanagedBuffer((uint)n);
            if (p == null)
            {
                return null;
            }

            int flag;
            byte[] res;

            // Only on a positive flag are the n bytes copied into a new managed array; otherwise
            // res stays null. The native buffer is freed in both cases.
            flag = Module1.Save_WKB((CGeomBase*)(CAnyLine*)m_native, p, n);
            res = null;
            if (flag > 0)
            {
                res = new byte[n];
                Marshal.Copy((IntPtr)p, res, 0, n);
            }

            Module1.FreeUnmanagedBuffer((void*)p);
            p = null;

            return res;
        }

        #endregion

        #region IDispose 成员

        /// <summary>
        /// Empty hook that Dispose(bool) calls before releasing the handle. It is public, so
        /// calling it directly has no effect.
        /// </summary>
        public void ReleaseResources()
        {
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The finally block releases the native handle even if ReleaseResources throws.
                // When disposing is false, nothing is released at all.
                try
                {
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
            // Runs the disposing path, then tells the runtime not to finalize this instance.
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        #endregion

        /// <summary>
        /// 构造函数：创建一个空的线，本地对象由当前实例拥有并在Dispose时释放。
        /// </summary>
        public unsafe GeoCir3()
        {
            // The handle is created first and then given the native address, which it owns from
            // that point until Dispose.
            m_native = new NativeLineHandle();
            // Allocates sizeof(CAnyLine) bytes through Module1.@new, so the record size follows
            // the struct definition.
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

        /// <summary>
        /// 设置确定圆的三个点，可由GetDot0、GetDot1和GetDot2读回
        /// </summary>
        public virtual unsafe void Set(Dot dot0, Dot dot1, Dot dot2)
        {
            // A null record or any null point returns before writing, so a partial update cannot
            // happen. Otherwise each coordinate is written as a raw double at a fixed byte offset
            // into the record, from 48 to 88 in steps of 8, in the order dot0.X, dot0.Y, dot1.X,
            // dot1.Y, dot2.X, dot2.Y. These offsets must match the CAnyLine layout.
            if ((CAnyLine*)m_native == null || dot0 == null || dot1 == null || dot2 == null)
                return;
            *(double*)((byte*)(CAnyLine*)m_native + 48) = dot0.X;
            *(double*)((byte*)(CAnyLine*)m_native + 56) = dot0.Y;
            *(double*)((byte*)(CAnyLine*)m_native + 64) = dot1.X;
            *(double*)((byte*)(CAnyLine*)m_native + 72) = dot1.Y;
            *(double*)((byte*)(CAnyLine*)m_native + 80) = dot2.X;
            *(double*)((byte*)(CAnyLine*)m_native + 88) = dot2.Y;
        }

        /// <summary>
        /// 设置确定圆的第0个点，可由GetDot0读回
        /// </summary>
        public virtual unsafe void SetDot0(Dot dot)
        {
            // Writes dot at offsets 48 and 56, the same slots Set uses for dot0; a null record or
            // point leaves the record unchanged.
            if ((CAnyLine*)m_native == null || dot == null)
                return;
            *(double*)((byte*)(CAnyLine*)m_native + 48) = dot.X;
            *(double*)((byte*)(CAnyLine*)m_native + 56) = dot.Y;
        }

        /// <summary>
        /// 设置确定圆的第1个点，可由GetDot1读回
        /// </summary>
        public virtual unsafe void SetDot1(Dot dot)
        {
            // Writes dot at offsets 64 and 72, the same slots Set uses for dot1; a null record or
            // point leaves the record unchanged.
            if ((CAnyLine*)m_native == null || dot == null)
                return;
            *(double*)((byte*)(CAnyLine*)m_native + 64) = dot.X;
            *(double*)((byte*)(CAnyLine*)m_native + 72) = dot.Y;
        }

        /// <summary>
        /// 设置确定圆的第2个点，可由GetDot2读回
        /// </summary>
        public virtual unsafe void SetDot2(Dot dot)
        {
            // Writes dot at offsets 80 and 88, the same slots Set uses for dot2; a null record or
            // point leaves the record unchanged.
            if ((CAnyLine*)m_native == null || dot == null)
                return;
            *(double*)((byte*)(CAnyLine*)m_native + 80) = dot.X;
            *(double*)((byte*)(CAnyLine*)m_native + 88) = dot.Y;
        }
    }
}
