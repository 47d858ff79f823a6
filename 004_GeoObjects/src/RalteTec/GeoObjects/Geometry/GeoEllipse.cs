/*
 * Wraps a native ellipse record and exposes it as a managed geometry with spatial predicates, set
 * operations, transforms and serialization. The wrapper owns one native record, created in the
 * constructor and released by Dispose, and reaches it through the m_native handle. Each member
 * casts that handle to a native pointer and forwards the call to a Module1 routine. Native integer
 * results become booleans, and objects the native side fills in are returned as IGeometry. The
 * centre, semi-axes and angle sit at fixed byte offsets in the record, and the Set method and the
 * Ra, Rb, Angle and GetCenter accessors read and write them there directly. A zero handle makes
 * most members return null, false or 0 instead of touching native memory.
 */
using RalteTec.GeoObjects.SpatialRef;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects;

namespace RalteTec.GeoObjects.Geometry
{
    public partial class GeoEllipse : IGeoLine, IGeometryExp, IDisposable
    {
        /// <summary>
        /// Owning handle to the native record allocated in the constructor. Members cast it to
        /// CAnyLine*, and often on to CGeomBase*, to reach native routines. Dispose(bool) disposes
        /// it. Being readonly, it refers to the same native object for the wrapper's whole
        /// lifetime.
        /// </summary>
        private readonly NativeLineHandle m_native;

        /// <summary>
        /// Address of the native record as an IntPtr. Most members compare it with IntPtr.Zero
        /// first, so a zero value is treated as "no native object" and short-circuits them.
        /// </summary>
        public virtual unsafe IntPtr Handle
        {
            get
            {
                // Converts the handle to a raw CAnyLine pointer, then through void* into an IntPtr
                // without copying the record.
                IntPtr result = new IntPtr((void*)(CAnyLine*)this.m_native);
                return result;
            }
        }

        /// <summary>
        /// Returns Ellipse whatever the record holds. The gml_ routines below receive the same tag
        /// so that native code builds results of the matching kind.
        /// </summary>
        public virtual GeometryType Type
        {
            get
            {
                GeometryType result = GeometryType.Ellipse;
                return result;
            }
        }


        /// <summary>
        /// Reprojects the ellipse from srsSref to desSref, passing the extra ElpTransParam to the
        /// native routine. It returns null when the handle is zero or either reference is null.
        /// </summary>
        public virtual unsafe IGeometry TransSRS(SRefData srsSref, SRefData desSref, ElpTransParam param)
        {
            IGeometry result;
            IGeometry geometry = null;
            // All three conditions must hold. A null reference short-circuits before any native
            // call, so the native routine never sees a null spatial reference from this method.
            bool flag = !this.Handle.Equals(IntPtr.Zero) && srsSref != null && desSref != null;
            if (flag)
            {
                // The native routine assigns the output through the ref argument. If it leaves the
                // argument untouched, the caller gets null.
                Module1.gml_TransSRS((CAnyLine*)this.m_native, srsSref, desSref, param, GeometryType.Ellipse, ref geometry);
                result = geometry;
            }
            else
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Same as the overload above, but without an ElpTransParam, which leaves the choice of
        /// transformation parameters to the native overload.
        /// </summary>
        public virtual unsafe IGeometry TransSRS(SRefData srsSref, SRefData desSref)
        {
            IGeometry result;
            IGeometry geometry = null;
            bool flag = !this.Handle.Equals(IntPtr.Zero) && srsSref != null && desSref != null;
            if (flag)
            {
                Module1.gml_TransSRS((CAnyLine*)this.m_native, srsSref, desSref, GeometryType.Ellipse, ref geometry);
                result = geometry;
            }
            else
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Asks the native side for the boundary through the CGeomBase view of the record. It
        /// returns null only for a zero handle; otherwise it returns whatever object the native
        /// call assigns, which may also be null.
        /// </summary>
        public virtual unsafe IGeometry Boundary()
        {
            IGeometry result;
            bool flag = this.Handle.Equals(IntPtr.Zero);
            if (flag)
            {
                result = null;
            }
            else
            {
                IGeometry geometry = null;
                // The double cast gives the generic geometry-base pointer that the gm_ family of
                // routines takes, as opposed to the line pointer the gml_ family takes.
                Module1.gm_GetBoundary((CGeomBase*)(CAnyLine*)this.m_native, ref geometry);
                result = geometry;
            }
            return result;
        }

        /// <summary>
        /// Builds a buffer polygon with separate left and right distances and a cap style. The
        /// output slot is typed GeoPolygon for the native call and then widened to IGeometry.
        /// </summary>
        public virtual unsafe IGeometry Buffer(double lDis, double rDis, int endCapStyle)
        {
            IGeometry result;
            bool flag = this.Handle.Equals(IntPtr.Zero);
            if (flag)
            {
                result = null;
            }
            else
            {
                IGeometry geometry = null;
                GeoPolygon geoPolygon = null;
                // The (short) cast keeps only the low 16 bits in the default unchecked context, so
                // for example 65536 becomes 0 and 32768 becomes -32768 before reaching native
                // code.
                Module1.gm_Buffer((CGeomBase*)(CAnyLine*)this.m_native, lDis, rDis, (short)endCapStyle, ref geoPolygon);
                geometry = geoPolygon;
                result = geometry;
            }
            return result;
        }

        /// <summary>
        /// Convenience overload that passes 0 as the cap style. It is otherwise identical to the
        /// three-argument Buffer.
        /// </summary>
        public virtual unsafe IGeometry Buffer(double lDis, double rDis)
        {
            IGeometry result;
            bool flag = this.Handle.Equals(IntPtr.Zero);
            if (flag)
            {
                result = null;
            }
            else
            {
                IGeometry geometry = null;
                GeoPolygon geoPolygon = null;
                Module1.gm_Buffer((CGeomBase*)(CAnyLine*)this.m_native, lDis, rDis, 0, ref geoPolygon);
                geometry = geoPolygon;
                result = geometry;
            }
            return result;
        }

        /// <summary>
        /// Tolerance-aware containment test. The other geometry is turned into a native base
        /// pointer, and only a native return of exactly 1 yields true. Any other value, including
        /// negative codes, yields false, as does a zero handle or a null geom.
        /// </summary>
        public virtual unsafe bool Contains(IGeometry geom, double tolerance)
        {
            bool result;
            bool flag = !this.Handle.Equals(IntPtr.Zero) && geom != null;
            if (flag)
            {
                bool flag2 = false;
                int num = 0;
                CGeomBase* geomBase = null;
                num = 0;
                // Obtains the native view of the argument, whatever concrete type implements
                // IGeometry. The same lookup is used by every predicate in this class.
                geomBase = Module1.gm_GetGeomBase(geom);
                num = Module1._IsContains2((CGeomBase*)(CAnyLine*)this.m_native, geomBase, tolerance);
                bool flag3 = num == 1;
                if (flag3)
                {
                    flag2 = true;
                }
                else
                {
                    flag2 = false;
                }
                result = flag2;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Containment test without a tolerance. It follows the same 1-means-true mapping, so a
        /// return of 2 or -1 both read as false.
        /// </summary>
        public virtual unsafe bool Contains(IGeometry geom)
        {
            bool result;
            bool flag = !this.Handle.Equals(IntPtr.Zero) && geom != null;
            if (flag)
            {
                bool flag2 = false;
                int num = 0;
                CGeomBase* geomBase = null;
                num = 0;
                geomBase = Module1.gm_GetGeomBase(geom);
                num = Module1._IsContains((CGeomBase*)(CAnyLine*)this.m_native, geomBase);
                bool flag3 = num == 1;
                if (flag3)
                {
                    flag2 = true;
                }
                else
                {
                    flag2 = false;
                }
                result = flag2;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Computes the convex hull into a GeoPolygon slot. It returns null only for a zero handle;
        /// otherwise it returns the native output as is.
        /// </summary>
        public virtual unsafe IGeometry ConvexHull()
        {
            IGeometry result;
            IGeometry geometry = null;
            bool flag = !this.Handle.Equals(IntPtr.Zero);
            if (flag)
            {
                GeoPolygon geoPolygon = null;
                geometry = null;
                Module1.gm_ConvexHull((CGeomBase*)(CAnyLine*)this.m_native, ref geoPolygon);
                geometry = geoPolygon;
                result = geometry;
            }
            else
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Tolerance-aware crossing test. Like the other predicates, it maps a native result of
        /// exactly 1 to true and everything else, or invalid input, to false.
        /// </summary>
        public virtual unsafe bool Crosses(IGeometry geom, double tolerance)
        {
            bool result;
            bool flag = !this.Handle.Equals(IntPtr.Zero) && geom != null;
            if (flag)
            {
                bool flag2 = false;
                int num = 0;
                CGeomBase* geomBase = null;
                num = 0;
                geomBase = Module1.gm_GetGeomBase(geom);
                num = Module1._IsCrosses2((CGeomBase*)(CAnyLine*)this.m_native, geomBase, tolerance);
                bool flag3 = num == 1;
                if (flag3)
                {
                    flag2 = true;
                }
                else
                {
                    flag2 = false;
                }
                result = flag2;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Crossing test without a tolerance, using the same result mapping as the overload above.
        /// </summary>
        public virtual unsafe bool Crosses(IGeometry geom)
        {
            bool result;
            bool flag = !this.Handle.Equals(IntPtr.Zero) && geom != null;
            if (flag)
            {
                bool flag2 = false;
                int num = 0;
                CGeomBase* geomBase = null;
                num = 0;
                geomBase = Module1.gm_GetGeomBase(geom);
                num = Module1._IsCrosses((CGeomBase*)(CAnyLine*)this.m_native, geomBase);
                bool flag3 = num == 1;
                if (flag3)
                {
                    flag2 = true;
                }
                else
                {
                    flag2 = false;
                }
                result = flag2;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Set difference of this ellipse minus geom. The numeric code passed to gm_SpaOprator is
        /// the only thing that separates this method from Intersection, Union and
        /// SymmetricDifference. Here the argument goes in as the managed interface rather than
        /// through gm_GetGeomBase.
        /// </summary>
        public virtual unsafe IGeometry Difference(IGeometry geom)
        {
            IGeometry result;
            bool flag = this.Handle.Equals(IntPtr.Zero) || geom == null;
            if (flag)
            {
                result = null;
            }
            else
            {
                IGeometry geometry = null;
                Module1.gm_SpaOprator(1, (CGeomBase*)(CAnyLine*)this.m_native, geom, ref geometry);
                result = geometry;
            }
            return result;
        }

        /// <summary>
        /// Tolerance-aware disjointness test. The tolerance overload of Intersects calls the same
        /// native routine and inverts its meaning, so a change here affects both.
        /// </summary>
        public virtual unsafe bool Disjoint(IGeometry geom, double tolerance)
        {
            bool result;
            bool flag = !this.Handle.Equals(IntPtr.Zero) && geom != null;
            if (flag)
            {
                bool flag2 = false;
                int num = 0;
                CGeomBase* geomBase = null;
                num = 0;
                geomBase = Module1.gm_GetGeomBase(geom);
                num = Module1._IsDisjoint2((CGeomBase*)(CAnyLine*)this.m_native, geomBase, tolerance);
                bool flag3 = num == 1;
                if (flag3)
                {
                    flag2 = true;
                }
                else
                {
                    flag2 = false;
                }
                result = flag2;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Disjointness test without a tolerance; the plain Intersects overload shares its native
        /// call.
        /// </summary>
        public virtual unsafe bool Disjoint(IGeometry geom)
        {
            bool result;
            bool flag = !this.Handle.Equals(IntPtr.Zero) && geom != null;
            if (flag)
            {
                bool flag2 = false;
                int num = 0;
                CGeomBase* geomBase = null;
                num = 0;
                geomBase = Module1.gm_GetGeomBase(geom);
                num = Module1._IsDisjoint((CGeomBase*)(CAnyLine*)this.m_native, geomBase);
                bool flag3 = num == 1;
                if (flag3)
                {
                    flag2 = true;
                }
                else
                {
                    flag2 = false;
                }
                result = flag2;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Equality within a tolerance. This is an overload taking IGeometry, unrelated to
        /// object.Equals(object), and it still returns false for a null argument or a zero handle.
        /// </summary>
        public virtual unsafe bool Equals(IGeometry geom, double tolerance)
        {
            bool result;
            bool flag = !this.Handle.Equals(IntPtr.Zero) && geom != null;
            if (flag)
            {
                bool flag2 = false;
                int num = 0;
                CGeomBase* geomBase = null;
                num = 0;
                geomBase = Module1.gm_GetGeomBase(geom);
                num = Module1._IsEquals2((CGeomBase*)(CAnyLine*)this.m_native, geomBase, tolerance);
                bool flag3 = num == 1;
                if (flag3)
                {
                    flag2 = true;
                }
                else
                {
                    flag2 = false;
                }
                result = flag2;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Overload resolution picks this method when the argument's static type is IGeometry. A
        /// call through an object-typed reference goes to object.Equals instead and never reaches
        /// the native comparison.
        /// </summary>
        public virtual unsafe bool Equals(IGeometry geom)
        {
            bool result;
            bool flag = !this.Handle.Equals(IntPtr.Zero) && geom != null;
            if (flag)
            {
                bool flag2 = false;
                int num = 0;
                CGeomBase* geomBase = null;
                num = 0;
                geomBase = Module1.gm_GetGeomBase(geom);
                num = Module1._IsEquals((CGeomBase*)(CAnyLine*)this.m_native, geomBase);
                bool flag3 = num == 1;
                if (flag3)
                {
                    flag2 = true;
                }
                else
                {
                    flag2 = false;
                }
                result = flag2;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Set intersection through the shared gm_SpaOprator entry point, with the code that
        /// selects this operation. It returns null for a zero handle or a null geom.
        /// </summary>
        public virtual unsafe IGeometry Intersection(IGeometry geom)
        {
            IGeometry result;
            bool flag = this.Handle.Equals(IntPtr.Zero) || geom == null;
            if (flag)
            {
                result = null;
            }
            else
            {
                IGeometry geometry = null;
                Module1.gm_SpaOprator(2, (CGeomBase*)(CAnyLine*)this.m_native, geom, ref geometry);
                result = geometry;
            }
            return result;
        }

        /// <summary>
        /// Intersects is derived rather than computed natively. It returns false on a zero handle
        /// or null geom before the inverted disjoint check runs, so invalid input gives false from
        /// both Intersects and Disjoint.
        /// </summary>
        public virtual unsafe bool Intersects(IGeometry geom, double tolerance)
        {
            bool result;
            bool flag = !this.Handle.Equals(IntPtr.Zero) && geom != null;
            if (flag)
            {
                bool flag2 = false;
                int num = 0;
                CGeomBase* geomBase = null;
                num = 0;
                geomBase = Module1.gm_GetGeomBase(geom);
                // The intersects test is the negation of the native disjoint check with the same
                // tolerance; only a native result of exactly 0 counts as intersecting.
                num = Module1._IsDisjoint2((CGeomBase*)(CAnyLine*)this.m_native, geomBase, tolerance);
                bool flag3 = num == 0;
                if (flag3)
                {
                    flag2 = true;
                }
                else
                {
                    flag2 = false;
                }
                result = flag2;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Plain overload of the derived intersects test. It shares the input guard and the
        /// 0-means-true mapping of the tolerance version.
        /// </summary>
        public virtual unsafe bool Intersects(IGeometry geom)
        {
            bool result;
            bool flag = !this.Handle.Equals(IntPtr.Zero) && geom != null;
            if (flag)
            {
                bool flag2 = false;
                int num = 0;
                CGeomBase* geomBase = null;
                num = 0;
                geomBase = Module1.gm_GetGeomBase(geom);
                // As in the tolerance overload, this negates the disjoint check, so Intersects and
                // Disjoint always give opposite answers for a valid native result.
                num = Module1._IsDisjoint((CGeomBase*)(CAnyLine*)this.m_native, geomBase);
                bool flag3 = num == 0;
                if (flag3)
                {
                    flag2 = true;
                }
                else
                {
                    flag2 = false;
                }
                result = flag2;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Mirrors the ellipse across the line through dot1 and dot2. It returns null if the handle
        /// is zero or either point is null.
        /// </summary>
        public virtual unsafe IGeometry Mirror(Dot dot1, Dot dot2)
        {
            IGeometry result;
            bool flag = !this.Handle.Equals(IntPtr.Zero) && dot1 != null && dot2 != null;
            if (flag)
            {
                IGeometry geometry = null;
                // The two points are packed into a Dots list in argument order and wrapped as a
                // two-point GeoVarLine, which is the axis form gml_Mirror takes.
                Dots dots = new Dots();
                dots.Append(dot1);
                dots.Append(dot2);
                GeoVarLine geoVarLine = new GeoVarLine(dots);
                Module1.gml_Mirror(geoVarLine, (CAnyLine*)this.m_native, GeometryType.Ellipse, ref geometry);
                result = geometry;
            }
            else
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Translates the ellipse by (offsetx, offsety) and returns the shifted copy built by
        /// native code. The returned object is separate from this instance.
        /// </summary>
        public virtual unsafe IGeometry Offset(double offsetx, double offsety)
        {
            IGeometry result;
            bool flag = this.Handle.Equals(IntPtr.Zero);
            if (flag)
            {
                result = null;
            }
            else
            {
                IGeometry geometry = null;
                Module1.gml_Offset(offsetx, offsety, (CAnyLine*)this.m_native, GeometryType.Ellipse, ref geometry);
                result = geometry;
            }
            return result;
        }

        /// <summary>
        /// Tolerance-aware overlap test with the usual exactly-1 mapping to true.
        /// </summary>
        public virtual unsafe bool Overlaps(IGeometry geom, double tolerance)
        {
            bool result;
            bool flag = !this.Handle.Equals(IntPtr.Zero) && geom != null;
            if (flag)
            {
                bool flag2 = false;
                int num = 0;
                CGeomBase* geomBase = null;
                num = 0;
                geomBase = Module1.gm_GetGeomBase(geom);
                num = Module1._IsOverlaps2((CGeomBase*)(CAnyLine*)this.m_native, geomBase, tolerance);
                bool flag3 = num == 1;
                if (flag3)
                {
                    flag2 = true;
                }
                else
                {
                    flag2 = false;
                }
                result = flag2;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Overlap test without a tolerance, using the same mapping and input guard.
        /// </summary>
        public virtual unsafe bool Overlaps(IGeometry geom)
        {
            bool result;
            bool flag = !this.Handle.Equals(IntPtr.Zero) && geom != null;
            if (flag)
            {
                bool flag2 = false;
                int num = 0;
                CGeomBase* geomBase = null;
                num = 0;
                geomBase = Module1.gm_GetGeomBase(geom);
                num = Module1._IsOverlaps((CGeomBase*)(CAnyLine*)this.m_native, geomBase);
                bool flag3 = num == 1;
                if (flag3)
                {
                    flag2 = true;
                }
                else
                {
                    flag2 = false;
                }
                result = flag2;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Tests a relation described by the desc string against geom within a tolerance. The
        /// string is marshalled to an unmanaged ANSI buffer for the call and freed afterwards.
        /// </summary>
        public virtual unsafe bool Relation(string desc, IGeometry geom, double tolerance)
        {
            bool result;
            bool flag = !this.Handle.Equals(IntPtr.Zero) && geom != null;
            if (flag)
            {
                bool flag2 = false;
                // The buffer is allocated before the native lookup and released right after
                // _IsRelation2 returns, so it never outlives this call.
                sbyte* ptr = Module1.ManagedString2UnmanagedStringA(desc);
                int num = 0;
                CGeomBase* geomBase = null;
                num = 0;
                geomBase = Module1.gm_GetGeomBase(geom);
                num = Module1._IsRelation2((CGeomBase*)(CAnyLine*)this.m_native, geomBase, ptr, tolerance);
                // The free happens only for a non-null pointer, and it happens before the result
                // is inspected, so the buffer is released whether the relation holds or not.
                bool flag3 = ptr != null;
                if (flag3)
                {
                    Module1.FreeUnmanagedBuffer((void*)ptr);
                }
                bool flag4 = num == 1;
                if (flag4)
                {
                    flag2 = true;
                }
                else
                {
                    flag2 = false;
                }
                result = flag2;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Relation test without a tolerance. Conversion, the native call and freeing happen in
        /// that order, as in the overload above.
        /// </summary>
        public virtual unsafe bool Relation(string desc, IGeometry geom)
        {
            bool result;
            bool flag = !this.Handle.Equals(IntPtr.Zero) && geom != null;
            if (flag)
            {
                bool flag2 = false;
                sbyte* ptr = Module1.ManagedString2UnmanagedStringA(desc);
                int num = 0;
                CGeomBase* geomBase = null;
                num = 0;
                geomBase = Module1.gm_GetGeomBase(geom);
                num = Module1._IsRelation((CGeomBase*)(CAnyLine*)this.m_native, geomBase, ptr);
                bool flag3 = ptr != null;
                if (flag3)
                {
                    Module1.FreeUnmanagedBuffer((void*)ptr);
                }
                bool flag4 = num == 1;
                if (flag4)
                {
                    flag2 = true;
                }
                else
                {
                    flag2 = false;
                }
                result = flag2;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Fits the ellipse to the given rectangle through native code and returns the new
        /// geometry. It returns null when the handle is zero or rc is null.
        /// </summary>
        public virtual unsafe IGeometry Resize(Rect rc)
        {
            IGeometry result;
            bool flag = this.Handle.Equals(IntPtr.Zero) || rc == null;
            if (flag)
            {
                result = null;
            }
            else
            {
                IGeometry geometry = null;
                Module1.gml_Resize(rc, (CAnyLine*)this.m_native, GeometryType.Ellipse, ref geometry);
                result = geometry;
            }
            return result;
        }

        /// <summary>
        /// Rotates the ellipse about dot by angle, producing a new geometry. A null dot or zero
        /// handle gives null.
        /// </summary>
        public virtual unsafe IGeometry Rotate(Dot dot, double angle)
        {
            IGeometry result;
            bool flag = this.Handle.Equals(IntPtr.Zero) || dot == null;
            if (flag)
            {
                result = null;
            }
            else
            {
                IGeometry geometry = null;
                Module1.gml_Rotate(dot, angle, (CAnyLine*)this.m_native, GeometryType.Ellipse, ref geometry);
                result = geometry;
            }
            return result;
        }

        /// <summary>
        /// Passes the tolerance to the native simplifier and returns whatever geometry it assigns,
        /// or null for a zero handle.
        /// </summary>
        public virtual unsafe IGeometry Simplify(double tolerance)
        {
            IGeometry result;
            bool flag = this.Handle.Equals(IntPtr.Zero);
            if (flag)
            {
                result = null;
            }
            else
            {
                IGeometry geometry = null;
                Module1.gm_Simplify((CGeomBase*)(CAnyLine*)this.m_native, tolerance, ref geometry);
                result = geometry;
            }
            return result;
        }

        /// <summary>
        /// Splits the ellipse with a line. On valid input the result is a two-element array; on a
        /// zero handle or null line the method returns null rather than an empty array.
        /// </summary>
        public virtual unsafe IGeometry[] Split(IGeoLine line)
        {
            IGeometry[] result;
            bool flag = this.Handle.Equals(IntPtr.Zero) || line == null;
            if (flag)
            {
                result = null;
            }
            else
            {
                IGeometry geometry2 = null;
                IGeometry geometry3 = null;
                geometry3 = null;
                geometry2 = null;
                Module1.gm_Split((CGeomBase*)(CAnyLine*)this.m_native, line, ref geometry3, ref geometry2);
                // Index 0 holds the first output of gm_Split and index 1 the second. Either entry
                // stays null if native code does not assign it, so callers must check each
                // element.
                IGeometry[] parts = new IGeometry[2];
                parts[0] = geometry3;
                parts[1] = geometry2;
                IGeometry[] array = parts;
                result = array;
            }
            return result;
        }

        /// <summary>
        /// Symmetric difference through gm_SpaOprator, selected by its own operation code. It has
        /// the same null-input behaviour as Difference.
        /// </summary>
        public virtual unsafe IGeometry SymmetricDifference(IGeometry geom)
        {
            IGeometry result;
            bool flag = this.Handle.Equals(IntPtr.Zero) || geom == null;
            if (flag)
            {
                result = null;
            }
            else
            {
                IGeometry geometry = null;
                Module1.gm_SpaOprator(4, (CGeomBase*)(CAnyLine*)this.m_native, geom, ref geometry);
                result = geometry;
            }
            return result;
        }

        /// <summary>
        /// Tolerance-aware touch test; only a native result of exactly 1 yields true.
        /// </summary>
        public virtual unsafe bool Touches(IGeometry geom, double tolerance)
        {
            bool result;
            bool flag = !this.Handle.Equals(IntPtr.Zero) && geom != null;
            if (flag)
            {
                bool flag2 = false;
                int num = 0;
                CGeomBase* geomBase = null;
                num = 0;
                geomBase = Module1.gm_GetGeomBase(geom);
                num = Module1._IsTouches2((CGeomBase*)(CAnyLine*)this.m_native, geomBase, tolerance);
                bool flag3 = num == 1;
                if (flag3)
                {
                    flag2 = true;
                }
                else
                {
                    flag2 = false;
                }
                result = flag2;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Touch test without a tolerance, with the same guard and mapping.
        /// </summary>
        public virtual unsafe bool Touches(IGeometry geom)
        {
            bool result;
            bool flag = !this.Handle.Equals(IntPtr.Zero) && geom != null;
            if (flag)
            {
                bool flag2 = false;
                int num = 0;
                CGeomBase* geomBase = null;
                num = 0;
                geomBase = Module1.gm_GetGeomBase(geom);
                num = Module1._IsTouches((CGeomBase*)(CAnyLine*)this.m_native, geomBase);
                bool flag3 = num == 1;
                if (flag3)
                {
                    flag2 = true;
                }
                else
                {
                    flag2 = false;
                }
                result = flag2;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Set union through gm_SpaOprator with the code for this operation. It returns null for a
        /// zero handle or a null geom.
        /// </summary>
        public virtual unsafe IGeometry Union(IGeometry geom)
        {
            IGeometry result;
            bool flag = this.Handle.Equals(IntPtr.Zero) || geom == null;
            if (flag)
            {
                result = null;
            }
            else
            {
                IGeometry geometry = null;
                Module1.gm_SpaOprator(3, (CGeomBase*)(CAnyLine*)this.m_native, geom, ref geometry);
                result = geometry;
            }
            return result;
        }

        /// <summary>
        /// Tolerance-aware within test, the counterpart of Contains with the roles reversed on the
        /// native side. It uses the exactly-1 mapping.
        /// </summary>
        public virtual unsafe bool Within(IGeometry geom, double tolerance)
        {
            bool result;
            bool flag = !this.Handle.Equals(IntPtr.Zero) && geom != null;
            if (flag)
            {
                bool flag2 = false;
                int num = 0;
                CGeomBase* geomBase = null;
                num = 0;
                geomBase = Module1.gm_GetGeomBase(geom);
                num = Module1._IsWithin2((CGeomBase*)(CAnyLine*)this.m_native, geomBase, tolerance);
                bool flag3 = num == 1;
                if (flag3)
                {
                    flag2 = true;
                }
                else
                {
                    flag2 = false;
                }
                result = flag2;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Within test without a tolerance, with the same guard and mapping.
        /// </summary>
        public virtual unsafe bool Within(IGeometry geom)
        {
            bool result;
            bool flag = !this.Handle.Equals(IntPtr.Zero) && geom != null;
            if (flag)
            {
                bool flag2 = false;
                int num = 0;
                CGeomBase* geomBase = null;
                num = 0;
                geomBase = Module1.gm_GetGeomBase(geom);
                num = Module1._IsWithin((CGeomBase*)(CAnyLine*)this.m_native, geomBase);
                bool flag3 = num == 1;
                if (flag3)
                {
                    flag2 = true;
                }
                else
                {
                    flag2 = false;
                }
                result = flag2;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Deep-copies the native record into a freshly constructed GeoEllipse. The copy owns its
        /// own native memory and must be disposed separately.
        /// </summary>
        public virtual unsafe IGeometry Clone()
        {
            GeoEllipse geoEllipse = null;
            IGeometry geometry = null;
            geoEllipse = null;
            bool flag = this.Handle.Equals(IntPtr.Zero);
            IGeometry result;
            if (flag)
            {
                result = null;
            }
            else
            {
                geometry = null;
                // The new instance's constructor allocates its record first, so CopyAnyLine gets a
                // valid destination to write this record's contents into.
                geoEllipse = new GeoEllipse();
                Module1.CopyAnyLine((CAnyLine*)geoEllipse.m_native, (CAnyLine*)this.m_native);
                geometry = geoEllipse;
                result = geometry;
            }
            return result;
        }

        /// <summary>
        /// Reports the coordinate dimension of the point string stored at byte offset 8 of the
        /// record. Native value 2 maps to Dim2 and 3 to Dim3.
        /// </summary>
        public virtual unsafe GeometryDimension Dimension
        {
            get
            {
                bool flag = !this.Handle.Equals(IntPtr.Zero);
                GeometryDimension result;
                if (flag)
                {
                    int num = 0;
                    // Offset 8 is where the embedded CVarLine begins; Get2Dots and Get3Dots read
                    // the same sub-record.
                    num = Module1.ReadDimension((CVarLine*)((byte*)(CAnyLine*)this.m_native + 8));
                    int num2 = num;
                    switch (num2)
                    {
                        case 2:
                            {
                                result = GeometryDimension.Dim2;
                                return result;
                            }
                        case 3:
                            {
                                result = GeometryDimension.Dim3;
                                return result;
                            }
                    }
                }
                // Reached for a zero handle and for any native value other than 2 or 3, for
                // example 0 or 4. All of these report NoDim.
                result = GeometryDimension.NoDim;
                return result;
            }
        }

        /// <summary>
        /// Emptiness check. A zero handle counts as empty, and otherwise any positive native result
        /// means empty.
        /// </summary>
        public virtual unsafe bool IsEmpty
        {
            get
            {
                bool result;
                bool flag = !this.Handle.Equals(IntPtr.Zero);
                if (flag)
                {
                    bool flag2 = false;
                    // The -2 start value is overwritten by the native call before it is read, so
                    // it never influences the result.
                    int num = -2;
                    num = Module1.gm_IsEmpty((CGeomBase*)(CAnyLine*)this.m_native);
                    // Zero and negative native results both read as not empty, so an error code
                    // returned by gm_IsEmpty cannot be told apart from a non-empty geometry.
                    bool flag3 = num > 0;
                    if (flag3)
                    {
                        flag2 = true;
                    }
                    else
                    {
                        flag2 = false;
                    }
                    result = flag2;
                }
                else
                {
                    result = true;
                }
                return result;
            }
        }

        /// <summary>
        /// Copies the stored point string into a new Dots object, but only when it is
        /// two-dimensional. Otherwise, or for a zero handle, it returns null.
        /// </summary>
        public virtual unsafe Dots Get2Dots()
        {
            Dots result;
            bool flag = this.Handle.Equals(IntPtr.Zero);
            if (flag)
            {
                result = null;
            }
            else
            {
                int num = Module1.ReadDimension((CVarLine*)((byte*)(CAnyLine*)this.m_native + 8));
                // Dimension 3 or any other value returns null here instead of copying, so 3-D data
                // must be read through Get3Dots.
                bool flag2 = num != 2;
                if (flag2)
                {
                    result = null;
                }
                else
                {
                    Dots dots = new Dots();
                    void* ptr = dots.Handle.ToPointer();
                    // Copies into the native record behind the new Dots object, so the returned
                    // list is independent of this ellipse's storage.
                    Module1.CopyVarLine((CVarLine*)ptr, (CVarLine*)((byte*)(CAnyLine*)this.m_native + 8));
                    result = dots;
                }
            }
            return result;
        }

        /// <summary>
        /// Copies the embedded point string into a new Dots3D. Unlike Get2Dots, it checks no
        /// dimension before copying; only a zero handle gives null.
        /// </summary>
        public virtual unsafe Dots3D Get3Dots()
        {
            bool flag = this.Handle.Equals(IntPtr.Zero);
            Dots3D result;
            if (flag)
            {
                result = null;
            }
            else
            {
                Dots3D dots3D = new Dots3D();
                void* ptr = dots3D.Handle.ToPointer();
                Module1.CopyVarLine((CVarLine*)ptr, (CVarLine*)((byte*)(CAnyLine*)this.m_native + 8));
                result = dots3D;
            }
            return result;
        }

        /// <summary>
        /// Builds a new Dot from the centre coordinates stored as doubles at offsets 48 (X) and 56
        /// (Y). Changing the returned Dot does not alter the ellipse.
        /// </summary>
        public virtual unsafe Dot GetCenter()
        {
            Dot result;
            bool flag = !this.Handle.Equals(IntPtr.Zero);
            if (flag)
            {
                Dot dot = new Dot(*(double*)((byte*)(CAnyLine*)this.m_native + 48), *(double*)((byte*)(CAnyLine*)this.m_native + 56));
                result = dot;
            }
            else
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Rotation angle stored as a raw double at offset 80, the same slot Set writes. The getter
        /// returns 0.0 for a zero handle.
        /// </summary>
        public unsafe double Angle
        {
            get
            {
                bool flag = !this.Handle.Equals(IntPtr.Zero);
                double result;
                if (flag)
                {
                    result = *(double*)((byte*)(CAnyLine*)this.m_native + 80);
                }
                else
                {
                    result = 0.0;
                }
                return result;
            }
            // Writes straight into native memory with no range checks. On a zero handle the
            // assignment is silently ignored.
            set
            {
                bool flag = !this.Handle.Equals(IntPtr.Zero);
                if (flag)
                {
                    *(double*)((byte*)(CAnyLine*)this.m_native + 80) = value;
                }
            }
        }

        /// <summary>
        /// First semi-axis, stored at offset 64 and written by Set's ra argument. The getter gives
        /// 0.0 and the setter does nothing when the handle is zero.
        /// </summary>
        public unsafe double Ra
        {
            get
            {
                bool flag = !this.Handle.Equals(IntPtr.Zero);
                double result;
                if (flag)
                {
                    result = *(double*)((byte*)(CAnyLine*)this.m_native + 64);
                }
                else
                {
                    result = 0.0;
                }
                return result;
            }
            set
            {
                bool flag = !this.Handle.Equals(IntPtr.Zero);
                if (flag)
                {
                    *(double*)((byte*)(CAnyLine*)this.m_native + 64) = value;
                }
            }
        }

        /// <summary>
        /// Second semi-axis at offset 72, paired with Set's rb argument. It has the same
        /// zero-handle behaviour as Ra.
        /// </summary>
        public unsafe double Rb
        {
            get
            {
                bool flag = !this.Handle.Equals(IntPtr.Zero);
                double result;
                if (flag)
                {
                    result = *(double*)((byte*)(CAnyLine*)this.m_native + 72);
                }
                else
                {
                    result = 0.0;
                }
                return result;
            }
            set
            {
                bool flag = !this.Handle.Equals(IntPtr.Zero);
                if (flag)
                {
                    *(double*)((byte*)(CAnyLine*)this.m_native + 72) = value;
                }
            }
        }

        /// <summary>
        /// Replaces the ellipse's contents from WKB bytes. It returns true only if Load_WKB reports
        /// a positive result, and false for a zero handle, a null array or a failed buffer
        /// allocation.
        /// </summary>
        public virtual unsafe bool LoadWKB(byte[] b)
        {
            bool result;
            bool flag = this.Handle.Equals(IntPtr.Zero) || b == null;
            if (flag)
            {
                result = false;
            }
            else
            {
                bool flag2 = false;
                int length = b.Length;
                // An unmanaged buffer of exactly b.Length bytes is allocated, because Load_WKB
                // reads from native memory rather than from the managed array.
                sbyte* ptr = (sbyte*)((void*)Module1.AllocUnmanagedBuffer((uint)length));
                bool flag3 = ptr == null;
                if (flag3)
                {
                    result = false;
                }
                else
                {
                    IntPtr destination = new IntPtr((void*)ptr);
                    // Copies all bytes into the buffer, so a 21-byte array fills 21 bytes and
                    // length is passed unchanged to the loader.
                    Marshal.Copy(b, 0, destination, length);
                    int num = 0;
                    num = Module1.Load_WKB((CGeomBase*)(CAnyLine*)this.m_native, ptr, length);
                    // The buffer is freed before the result is examined, so it is released on both
                    // success and failure. Nulling ptr afterwards keeps the freed address from
                    // being reused.
                    Module1.FreeUnmanagedBuffer((void*)ptr);
                    ptr = null;
                    bool flag4 = num > 0;
                    if (flag4)
                    {
                        flag2 = true;
                    }
                    else
                    {
                        flag2 = false;
                    }
                    result = flag2;
                }
            }
            return result;
        }

        /// <summary>
        /// Serializes the ellipse to WKB. It returns null for a zero handle, a reported length
        /// below 1, a failed allocation or a non-positive result from Save_WKB.
        /// </summary>
        public virtual unsafe byte[] SaveWKB()
        {
            bool flag = this.Handle.Equals(IntPtr.Zero);
            byte[] result;
            if (flag)
            {
                result = null;
            }
            else
            {
                // The length is queried first so the buffer can be sized exactly. If it reports
                // 21, a 21-byte buffer is allocated and a 21-byte array returned.
                int wKBLength = Module1.GetWKBLength((CGeomBase*)(CAnyLine*)this.m_native);
                bool flag2 = wKBLength < 1;
                if (flag2)
                {
                    result = null;
                }
                else
                {
                    sbyte* ptr = (sbyte*)((void*)Module1.AllocUnmanagedBuffer((uint)wKBLength));
                    bool flag3 = ptr == null;
                    if (flag3)
                    {
                        result = null;
                    }
                    else
                    {
                        int num = Module1.Save_WKB((CGeomBase*)(CAnyLine*)this.m_native, ptr, wKBLength);
                        byte[] array = null;
                        // The managed array is created and filled only when the native writer
                        // succeeds; otherwise array stays null and that null is returned.
                        bool flag4 = num > 0;
                        if (flag4)
                        {
                            array = new byte[wKBLength];
                            Marshal.Copy(new IntPtr((void*)ptr), array, 0, wKBLength);
                        }
                        // The buffer is freed whether serialization succeeded or not, after any
                        // copy into the managed array has completed.
                        Module1.FreeUnmanagedBuffer((void*)ptr);
                        ptr = null;
                        result = array;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Empty hook that Dispose(bool) runs before releasing the native handle. It currently does
        /// no work.
        /// </summary>
        public void ReleaseManaged()
        {
        }

        /// <summary>
        /// Frees resources only when disposing is true. With false it does nothing, so the native
        /// record is released only through an explicit Dispose call.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            bool flag = disposing;
            if (flag)
            {
                // The try/finally makes the native handle's Dispose run even if ReleaseManaged
                // throws.
                try
                {
                    this.ReleaseManaged();
                }
                finally
                {
                    ((IDisposable)this.m_native).Dispose();
                }
            }
        }


        /// <summary>
        /// Public disposal entry point. It releases the native record and then tells the garbage
        /// collector that no finalization is needed for this instance.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 构造函数：创建一个空的线，本地对象由当前实例拥有并在Dispose时释放。
        /// </summary>
        public unsafe GeoEllipse()
        {
            // The handle object is created before the memory is assigned, so op_Assign has a
            // target to store the new pointer in.
            m_native = new NativeLineHandle();
            // Allocates sizeof(CAnyLine) bytes natively and hands the pointer to the handle, which
            // takes ownership. This is the only place in this class that creates a record.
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
        /// 设置椭圆的中心、长半轴、短半轴和旋转角度，可由GetCenter、Ra、Rb和Angle读回
        /// </summary>
        public virtual unsafe void Set(Dot center, double ra, double rb, double angle)
        {
            // Returns silently for a missing native record or a null centre. Otherwise it writes
            // the centre, both semi-axes and the angle at offsets 48, 56, 64, 72 and 80, the slots
            // GetCenter, Ra, Rb and Angle read.
            if ((CAnyLine*)m_native == null || center == null)
                return;
            *(double*)((byte*)(CAnyLine*)m_native + 48) = center.X;
            *(double*)((byte*)(CAnyLine*)m_native + 56) = center.Y;
            *(double*)((byte*)(CAnyLine*)m_native + 64) = ra;
            *(double*)((byte*)(CAnyLine*)m_native + 72) = rb;
            *(double*)((byte*)(CAnyLine*)m_native + 80) = angle;
        }
    }
}
