/*
 * Wraps a native rectangle object and exposes it through the library's geometry interfaces. The
 * object is allocated in the constructor and held by m_native. Every member casts that handle to
 * CAnyLine* or CGeomBase* and forwards to a Module1 native function. Most members first return
 * null or false when the native pointer or a required argument is null. The predicates treat only
 * a native result of exactly 1 as true. The rectangle's corners and angle sit at fixed byte
 * offsets 48 to 80 of the native object. Set, GetLBDot, GetRTDot and Angle all read and write
 * those same slots, and Dispose releases the native object through m_native.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects.SpatialRef;
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.GeoObjects.Geometry
{
    public unsafe class GeoRect : IGeoLine, IGeometryExp, IDisposable
    {
        /// <summary>
        /// Handle that owns the native CAnyLine for this instance. Every member reaches the native
        /// data by casting it, so it is the only state the class keeps. Clone fills a fresh
        /// instance's handle instead of sharing this one.
        /// </summary>
        private readonly NativeLineHandle m_native;
        #region IGeometryExp 成员

        /// <summary>
        /// Returns the address that all the methods below work on, as an IntPtr. The caller gets
        /// the live native object, not a copy of it.
        /// </summary>
        public virtual IntPtr Handle
        {
            get {
                return ((IntPtr)(CAnyLine*)m_native);
            }
        }

        public virtual GeometryType Type
        {
            get
            {
                return GeometryType.Rect;
            }
        }

        /// <summary>
        /// Returns null when the native object or either spatial reference is null. Otherwise the
        /// native call fills outgeo by reference and tags the source as GeometryType.Rect. If the
        /// native side does not set outgeo, the result is null.
        /// </summary>
        public virtual IGeometry TransSRS(SRefData srsSref, SRefData desSref, ElpTransParam param)
        {
            IGeometry outgeo = null;

            if (((CAnyLine*)m_native == null) || (srsSref == null) || (desSref == null))
                return null;

            Module1.gml_TransSRS((CAnyLine*)m_native, srsSref, desSref, param, GeometryType.Rect, ref outgeo);
            return outgeo;
        }

        /// <summary>
        /// Same path as the overload above but without the ellipsoid transformation parameters.
        /// </summary>
        public virtual IGeometry TransSRS(SRefData srsSref, SRefData desSref)
        {
            IGeometry outgeo = null;

            if (((CAnyLine*)m_native == null) || (srsSref == null) || (desSref == null))
                return null;

            Module1.gml_TransSRS((CAnyLine*)m_native, srsSref, desSref, GeometryType.Rect, ref outgeo);
            return outgeo;
        }

        /// <summary>
        /// The native object is passed as a CGeomBase*, and the boundary comes back through the ref
        /// argument. The result is null if the native code sets nothing.
        /// </summary>
        public virtual IGeometry Boundary()
        {
            IGeometry outgeo = null;

            if ((CAnyLine*)m_native == null)
                return null;

            outgeo = null;
            Module1.gm_GetBoundary((CGeomBase*)(CAnyLine*)m_native, ref outgeo);

            return outgeo;
        }

        /// <summary>
        /// The native call fills a GeoPolygon-typed variable, and the chained assignments only
        /// upcast it to IGeometry. endCapStyle is narrowed to short before the call, so in an
        /// unchecked context 65536 arrives as 0.
        /// </summary>
        public virtual IGeometry Buffer(double lDis, double rDis, int endCapStyle)
        {
            IGeometry outgeo, outgeo2;       
            GeoPolygon outgeo3 = null;
			outgeo2 = null;


            if ((CAnyLine*)m_native == null)
                return null;		

            outgeo3 = null;
            Module1.gm_Buffer((CGeomBase*)(CAnyLine*)m_native, lDis, rDis, (short)endCapStyle, ref outgeo3);
            outgeo2 = outgeo3;
            outgeo = outgeo2;

            return outgeo;
        }

        /// <summary>
        /// Passes end-cap style 0, so Buffer(l, r) behaves exactly like Buffer(l, r, 0).
        /// </summary>
        public virtual IGeometry Buffer(double lDis, double rDis)
        {
            IGeometry outgeo, outgeo2;           
            GeoPolygon outgeo3 = null;
			outgeo2 = null;

            if ((CAnyLine*)m_native == null)
                return null;

            outgeo3 = null;
            Module1.gm_Buffer((CGeomBase*)(CAnyLine*)m_native, lDis, rDis, 0, ref outgeo3);
            outgeo2 = outgeo3;
            outgeo = outgeo2;

            return outgeo;
        }

        /// <summary>
        /// Gets the other geometry's native base with gm_GetGeomBase and compares the two with the
        /// given tolerance. Only a native result of 1 gives true; 0, negative values or any other
        /// code give false.
        /// </summary>
        public virtual bool Contains(IGeometry geom, double tolerance)
        {
            CGeomBase* tmp_handle = null;
            int num;

            if ((CAnyLine*)m_native == null || geom == null)
                return false;
            else
            {
                tmp_handle = Module1.gm_GetGeomBase(geom);
                num = Module1._IsContains2((CGeomBase*)(CAnyLine*)m_native, tmp_handle, tolerance);

                if (num == 1)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Same test without a tolerance, through _IsContains. A null native object or a null geom
        /// gives false rather than an exception.
        /// </summary>
        public virtual bool Contains(IGeometry geom)
        {
            CGeomBase* tmp_handle = null;
            int num;

            if ((CAnyLine*)m_native == null || geom == null)
                return false;
            else
            {
                tmp_handle = Module1.gm_GetGeomBase(geom);
                num = Module1._IsContains((CGeomBase*)(CAnyLine*)m_native, tmp_handle);

                if (num == 1)
                    return true;
                else
                    return false;
            }      
        }		

        /// <summary>
        /// The hull is produced into a GeoPolygon variable and returned as IGeometry. The result is
        /// null when the native code does not set it.
        /// </summary>
        public virtual IGeometry ConvexHull()
        {
            IGeometry outgeo, outgeo2;           
            GeoPolygon outgeo3 = null;
			outgeo2 = null;

            if ((CAnyLine*)m_native == null)
                return null;

            outgeo3 = null;
            outgeo2 = null;
            Module1.gm_ConvexHull((CGeomBase*)(CAnyLine*)m_native, ref outgeo3);

            outgeo2 = outgeo3;
            outgeo = outgeo2;

            return outgeo;
        }

        /// <summary>
        /// Same result rule as Contains: only a native result of 1 means the geometries cross.
        /// </summary>
        public virtual bool Crosses(IGeometry geom, double tolerance)
        {
            CGeomBase* tmp_handle = null;
            int num;

            if ((CAnyLine*)m_native == null || geom == null)
                return false;
            else
            {
                tmp_handle = Module1.gm_GetGeomBase(geom);
                num = Module1._IsCrosses2((CGeomBase*)(CAnyLine*)m_native, tmp_handle, tolerance);

                if (num == 1)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Tolerance-free form of Crosses.
        /// </summary>
        public virtual bool Crosses(IGeometry geom)
        {
            CGeomBase* tmp_handle = null;
            int num;

            if ((CAnyLine*)m_native == null || geom == null)
                return false;
            else
            {
                tmp_handle = Module1.gm_GetGeomBase(geom);
                num = Module1._IsCrosses((CGeomBase*)(CAnyLine*)m_native, tmp_handle);

                if (num == 1)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// The other geometry is passed as a managed object, not as a native pointer. Intersection,
        /// SymmetricDifference and Union use the same gm_SpaOprator entry point and differ only in
        /// the SpatialType code.
        /// </summary>
        public virtual IGeometry Difference(IGeometry geom)
        {
            IGeometry outgeo = null;

            if ((CAnyLine*)m_native == null || geom == null)
                return null;

            outgeo = null;

            Module1.gm_SpaOprator((short)SpatialType.SpaDif, (CGeomBase*)(CAnyLine*)m_native, geom, ref outgeo);

            return outgeo;
        }

        /// <summary>
        /// Only a native result of 1 reports the geometries as disjoint. Intersects reuses the same
        /// native test with the opposite reading.
        /// </summary>
        public virtual bool Disjoint(IGeometry geom, double tolerance)
        {
            CGeomBase* tmp_handle = null;
            int num;

            if ((CAnyLine*)m_native == null || geom == null)
                return false;
            else
            {
                tmp_handle = Module1.gm_GetGeomBase(geom);
                num = Module1._IsDisjoint2((CGeomBase*)(CAnyLine*)m_native, tmp_handle, tolerance);

                if (num == 1)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Tolerance-free disjoint test; Intersects(geom) negates this same native call.
        /// </summary>
        public virtual bool Disjoint(IGeometry geom)
        {
            CGeomBase* tmp_handle = null;
            int num;

            if ((CAnyLine*)m_native == null || geom == null)
                return false;
            else
            {
                tmp_handle = Module1.gm_GetGeomBase(geom);
                num = Module1._IsDisjoint((CGeomBase*)(CAnyLine*)m_native, tmp_handle);

                if (num == 1)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// This is an overload taking IGeometry, not an override of object.Equals. Equals(object)
        /// and hashing keep default reference semantics. Only a native result of 1 means equal
        /// within the tolerance.
        /// </summary>
        public virtual bool Equals(IGeometry geom, double tolerance)
        {
            CGeomBase* tmp_handle = null;
            int num;

            if ((CAnyLine*)m_native == null || geom == null)
                return false;
            else
            {
                tmp_handle = Module1.gm_GetGeomBase(geom);
                num = Module1._IsEquals2((CGeomBase*)(CAnyLine*)m_native, tmp_handle, tolerance);

                if (num == 1)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Tolerance-free equality through _IsEquals, with the same rule that only 1 gives true.
        /// </summary>
        public virtual bool Equals(IGeometry geom)
        {
            CGeomBase* tmp_handle = null;
            int num;

            if ((CAnyLine*)m_native == null || geom == null)
                return false;
            else
            {
                tmp_handle = Module1.gm_GetGeomBase(geom);
                num = Module1._IsEquals((CGeomBase*)(CAnyLine*)m_native, tmp_handle);

                if (num == 1)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Uses the shared gm_SpaOprator with the SpaIntersection code. The result is null when the
        /// native code produces nothing.
        /// </summary>
        public virtual IGeometry Intersection(IGeometry geom)
        {
            IGeometry outgeo = null;

            if ((CAnyLine*)m_native == null || geom == null)
                return null;

            outgeo = null;

            Module1.gm_SpaOprator((short)SpatialType.SpaIntersection, (CGeomBase*)(CAnyLine*)m_native, geom, ref outgeo);
               
            return outgeo;
        }

        public virtual bool Intersects(IGeometry geom, double tolerance)
        {
            CGeomBase* tmp_handle = null;
            int num;

            if ((CAnyLine*)m_native == null || geom == null)
                return false;
            else
            {
                tmp_handle = Module1.gm_GetGeomBase(geom);
                // Intersects is the negation of the native disjoint test with the same tolerance;
                // only a clear "not disjoint" result (0) reads as true.
                num = Module1._IsDisjoint2((CGeomBase*)(CAnyLine*)m_native, tmp_handle, tolerance);

                // Because Intersects needs exactly 0 and Disjoint needs exactly 1, any other
                // native code makes both report false.
                if (num == 0)
                    return true;
                else
                    return false;
            }
        }

        public virtual bool Intersects(IGeometry geom)
        {
            CGeomBase* tmp_handle = null;
            int num;

            if ((CAnyLine*)m_native == null || geom == null)
                return false;
            else
            {
                tmp_handle = Module1.gm_GetGeomBase(geom);
                // This negates the native disjoint test without a tolerance.
                num = Module1._IsDisjoint((CGeomBase*)(CAnyLine*)m_native, tmp_handle);

                if (num == 0)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Builds a two-point GeoVarLine from dot1 and dot2 and uses it as the mirror axis. Either
        /// dot being null returns null before any object is created.
        /// </summary>
        public virtual IGeometry Mirror(Geometry.Dot dot1, Geometry.Dot dot2)
        {
            Geometry.Dots m_Dots;    
            IGeometry outgeo;
            GeoVarLine m_varLine;
            IGeometry outgeo2 = null;
            m_Dots = null;
            m_varLine = null;

            if ((CAnyLine*)m_native == null || dot1 == null || dot2 == null)
                return null;

            outgeo2 = null;
            m_Dots = new global::RalteTec.GeoObjects.Geometry.Dots();
            m_Dots.Append(dot1);
            m_Dots.Append(dot2);
            m_varLine = new GeoVarLine(m_Dots);

            Module1.gml_Mirror(m_varLine, (CAnyLine*)m_native, GeometryType.Rect, ref outgeo2);

            outgeo = outgeo2;

            return outgeo;
        }

        /// <summary>
        /// Shifts by offsetx and offsety through the native code, which returns a new geometry by
        /// reference. This instance's corner slots are not written here.
        /// </summary>
        public virtual IGeometry Offset(double offsetx, double offsety)
        {
            IGeometry outgeo = null;

            if ((CAnyLine*)m_native == null)
                return null;

            Module1.gml_Offset(offsetx, offsety, (CAnyLine*)m_native, GeometryType.Rect, ref outgeo);
            return outgeo;
        }

        /// <summary>
        /// Only a native result of 1 means the geometries overlap.
        /// </summary>
        public virtual bool Overlaps(IGeometry geom, double tolerance)
        {
            CGeomBase* tmp_handle = null;
            int num;

            if ((CAnyLine*)m_native == null || geom == null)
                return false;
            else
            {
                tmp_handle = Module1.gm_GetGeomBase(geom);
                num = Module1._IsOverlaps2((CGeomBase*)(CAnyLine*)m_native, tmp_handle, tolerance);

                if (num == 1)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Tolerance-free overlap test through _IsOverlaps.
        /// </summary>
        public virtual bool Overlaps(IGeometry geom)
        {
            CGeomBase* tmp_handle = null;
            int num;

            if ((CAnyLine*)m_native == null || geom == null)
                return false;
            else
            {
                tmp_handle = Module1.gm_GetGeomBase(geom);
                num = Module1._IsOverlaps((CGeomBase*)(CAnyLine*)m_native, tmp_handle);

                if (num == 1)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// desc is a relation pattern passed to the native code as an unmanaged ANSI string. That
        /// string is allocated before the call and freed right after it.
        /// </summary>
        public virtual bool Relation(string desc, IGeometry geom, double tolerance)
        {
            CGeomBase* tmp_handle = null;
            sbyte* tmp_pMatrix;
            int num = 0;

            if ((CAnyLine*)m_native == null || geom == null)
                return false;
            else
            {
                tmp_pMatrix = Module1.ManagedString2UnmanagedStringA(desc);

                tmp_handle = Module1.gm_GetGeomBase(geom);
                num = Module1._IsRelation2((CGeomBase*)(CAnyLine*)m_native, tmp_handle, tmp_pMatrix, tolerance);

                // The buffer is freed before the result is examined, and only if the conversion
                // returned a non-null pointer.
                if (tmp_pMatrix != null)
                    Module1.FreeUnmanagedBuffer(tmp_pMatrix);

                if (num == 1)
                    return true;
                else
                    return false;
            }
            
        }

        /// <summary>
        /// Same string handling as the tolerance overload, calling _IsRelation instead.
        /// </summary>
        public virtual bool Relation(string desc, IGeometry geom)
        {
            CGeomBase* tmp_handle = null;
            sbyte* tmp_pMatrix;

            int num = 0;

            if ((CAnyLine*)m_native == null || geom == null)
                return false;
            else
            {
                tmp_pMatrix = Module1.ManagedString2UnmanagedStringA(desc);

                tmp_handle = Module1.gm_GetGeomBase(geom);
                num = Module1._IsRelation((CGeomBase*)(CAnyLine*)m_native, tmp_handle, tmp_pMatrix);

                if (tmp_pMatrix != null)
                    Module1.FreeUnmanagedBuffer(tmp_pMatrix);

                if (num == 1)
                    return true;
                else
                    return false;
            }
        
        }

        /// <summary>
        /// Passes the target Rect and this object, tagged as GeometryType.Rect, to gml_Resize. A
        /// null rc returns null.
        /// </summary>
        public virtual IGeometry Resize(Geometry.Rect rc)
        {
            IGeometry outgeo;
            IGeometry outgeo2;      
            outgeo2 = null;

            if ((CAnyLine*)m_native == null || rc == null)
                return null;

            outgeo2 = null;

            Module1.gml_Resize(rc, (CAnyLine*)m_native, GeometryType.Rect, ref outgeo2);

            outgeo = outgeo2;

            return outgeo;
        }

        /// <summary>
        /// dot is the rotation centre, and angle is passed through unchanged to the native code.
        /// The rotated result comes back by reference.
        /// </summary>
        public virtual IGeometry Rotate(Geometry.Dot dot, double angle)
        {
            IGeometry outgeo;
            IGeometry outgeo2;        
            outgeo2 = null;

            if ((CAnyLine*)m_native == null || dot == null)
                return null;

            outgeo2 = null;

            Module1.gml_Rotate(dot, angle, (CAnyLine*)m_native, GeometryType.Rect, ref outgeo2);

            outgeo = outgeo2;
            return outgeo;
        }

        /// <summary>
        /// The tolerance is passed straight through, and the result comes back by reference. It is
        /// null if the native code sets nothing.
        /// </summary>
        public virtual IGeometry Simplify(double tolerance)
        {
            IGeometry outgeo = null;

            if ((CAnyLine*)m_native == null)
                return null;
           
            outgeo = null;
            Module1.gm_Simplify((CGeomBase*)(CAnyLine*)m_native, tolerance, ref outgeo);

            return outgeo;
        }

        /// <summary>
        /// Once the null checks pass, this always returns a two-element array holding the two ref
        /// outputs of gm_Split in order. Either element may be null if the native code leaves it
        /// unset.
        /// </summary>
        public virtual IGeometry[] Split(IGeoLine line)
        {
            IGeometry[] outgeo, outgeo2, outgeo3;
            IGeometry outgeo4;
            IGeometry outgeo5;
            outgeo4 = null;
            outgeo5 = null;
            outgeo = null;
            outgeo3 = null;

            if ((CAnyLine*)m_native == null || line == null)
                return null;

            outgeo4 = null;
            outgeo5 = null;

            Module1.gm_Split((CGeomBase*)(CAnyLine*)m_native, line, ref outgeo4, ref outgeo5);

            outgeo = new IGeometry[2];
            outgeo[0] = outgeo4;
            outgeo[1] = outgeo5;

            outgeo2 = outgeo;
            return outgeo2;
        }

        /// <summary>
        /// Same gm_SpaOprator path as Difference, with the SpaSymDif code.
        /// </summary>
        public virtual IGeometry SymmetricDifference(IGeometry geom)
        {
            IGeometry outgeo;

            if ((CAnyLine*)m_native == null || geom == null)
                return null;

            outgeo = null;

            Module1.gm_SpaOprator((short)SpatialType.SpaSymDif, (CGeomBase*)(CAnyLine*)m_native, geom, ref outgeo);

            return outgeo;
        }

        /// <summary>
        /// Only a native result of 1 means the geometries touch within the tolerance.
        /// </summary>
        public virtual bool Touches(IGeometry geom, double tolerance)
        {
            CGeomBase* tmp_handle = null;
            int num;

            if ((CAnyLine*)m_native == null || geom == null)
                return false;
            else
            {
                tmp_handle = Module1.gm_GetGeomBase(geom);
                num = Module1._IsTouches2((CGeomBase*)(CAnyLine*)m_native, tmp_handle, tolerance);

                if (num == 1)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Tolerance-free touch test through _IsTouches.
        /// </summary>
        public virtual bool Touches(IGeometry geom)
        {
            CGeomBase* tmp_handle = null;
            int num;

            if ((CAnyLine*)m_native == null || geom == null)
                return false;
            else
            {
                tmp_handle = Module1.gm_GetGeomBase(geom);
                num = Module1._IsTouches((CGeomBase*)(CAnyLine*)m_native, tmp_handle);

                if (num == 1)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Same gm_SpaOprator path, with the SpaUnion code.
        /// </summary>
        public virtual IGeometry Union(IGeometry geom)
        {
            IGeometry  outgeo = null;
          
            if ((CAnyLine*)m_native == null || geom == null)
                return null;

            outgeo = null;
            Module1.gm_SpaOprator((short)SpatialType.SpaUnion, (CGeomBase*)(CAnyLine*)m_native, geom, ref outgeo);

            return outgeo;
        }

        /// <summary>
        /// Only a native result of 1 means this geometry lies within geom.
        /// </summary>
        public virtual bool Within(IGeometry geom, double tolerance)
        {
            CGeomBase* tmp_handle = null;
            int num;

            if ((CAnyLine*)m_native == null || geom == null)
                return false;
            else
            {
                tmp_handle = Module1.gm_GetGeomBase(geom);
                num = Module1._IsWithin2((CGeomBase*)(CAnyLine*)m_native, tmp_handle, tolerance);

                if (num == 1)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Tolerance-free form of Within through _IsWithin.
        /// </summary>
        public virtual bool Within(IGeometry geom)
        {
            CGeomBase* tmp_handle = null;
            int num;

            if ((CAnyLine*)m_native == null || geom == null)
                return false;
            else
            {
                tmp_handle = Module1.gm_GetGeomBase(geom);
                num = Module1._IsWithin((CGeomBase*)(CAnyLine*)m_native, tmp_handle);

                if (num == 1)
                    return true;
                else
                    return false;
            }
        }


        /// <summary>
        /// Reads the dimension of the CVarLine embedded at byte offset 8 of the native object. Only
        /// when it is 2 does it copy those points into a new Dots through that object's Handle. A
        /// 3D point string therefore gives null here.
        /// </summary>
        public virtual Dots Get2Dots()
        {
            if ((CAnyLine*)m_native == null)
                return null;
            if (Module1.ReadDimension((CVarLine*)((byte*)(CAnyLine*)m_native + 8)) != 2)
                return null;

            Dots tmpdots = new Geometry.Dots();
            Module1.gml_CopyGeom2((CVarLine*)tmpdots.Handle.ToPointer(), (CVarLine*)((byte*)(CAnyLine*)m_native + 8));

            return tmpdots;
        }

        /// <summary>
        /// Copies the same embedded CVarLine at offset 8 into a new Dots3D, using its Handle as the
        /// native target.
        /// </summary>
        public virtual Dots3D Get3Dots()
        {
            if ((CAnyLine*)m_native == null)
                return null;

            Dots3D tmpdots = new Geometry.Dots3D();
            Module1.gml_CopyGeom2((CVarLine*)tmpdots.Handle.ToPointer(), (CVarLine*)((byte*)(CAnyLine*)m_native + 8));
           
            return tmpdots;
        }

        /// <summary>
        /// The new GeoRect allocates its own native object in its constructor. gm_CopyGeom2 then
        /// copies this object's contents into it, so the clone and the original hold separate
        /// native memory.
        /// </summary>
        public virtual IGeometry Clone()
        {
            IGeometry outgeo;
            GeoRect outgeo3;
            IGeometry outgeo2 = null;
            outgeo3 = null;

            if ((CAnyLine*)m_native == null)
                return null;

            if ((CAnyLine*)m_native == null)
                return null;

            outgeo2 = null;
            outgeo3 = new GeoRect();
            Module1.gm_CopyGeom2((CAnyLine*)outgeo3.m_native, (CAnyLine*)m_native);

            outgeo2 = outgeo3;
            outgeo = outgeo2;

            return outgeo;
        }

        /// <summary>
        /// Reads the dimension of the point string at offset 8. A value of 2 maps to Dim2 and 3 to
        /// Dim3; any other value, or a null native object, gives NoDim.
        /// </summary>
        public virtual GeometryDimension Dimension
        {
            get
            {
                if ((CAnyLine*)m_native != null)
                    switch (Module1.ReadDimension((CVarLine*)((byte*)(CAnyLine*)m_native + 8)))
                    {
                        case 2:
                            return GeometryDimension.Dim2;
                        case 3:
                            return GeometryDimension.Dim3;
                        default:
                            return GeometryDimension.NoDim;
                    }
                else
                    return GeometryDimension.NoDim;
            }
        }

        /// <summary>
        /// The native call returns a count-like code. Any positive value means empty, while 0 or a
        /// negative value means not empty. A null native object counts as empty.
        /// </summary>
        public virtual bool IsEmpty
        {
            get
            {
                if ((CAnyLine*)m_native != null)
                {
                    int num = -2;
                    num = Module1.gm_IsEmpty((CGeomBase*)(CAnyLine*)m_native);

                    if (num > 0)
                        return true;
                    else
                        return false;
                }
                return true;
            }
        }
        /// <summary>
        /// The angle is the double at byte offset 80, the same slot Set writes. The getter returns
        /// 0.0 when there is no native object, and the setter then does nothing.
        /// </summary>
        public virtual double Angle
        {
            get
            {
                if ((CAnyLine*)m_native != null)
                    return *(double*)((byte*)(CAnyLine*)m_native + 80);
                return 0.0;
            }
            set
            {
                if ((CAnyLine*)m_native != null)
                    *(double*)((byte*)(CAnyLine*)m_native + 80) = value;
            }
        }
        /// <summary>
        /// The left-bottom corner is built from the doubles at offsets 48 (X) and 56 (Y), as Set
        /// writes them. The Dot is a new object, so changing it does not change the rectangle.
        /// </summary>
        public virtual RalteTec.GeoObjects.Geometry.Dot GetLBDot()
        {
            if ((CAnyLine*)m_native != null)
                return new Dot(*(double*)((byte*)(CAnyLine*)m_native + 48), *(double*)((byte*)(CAnyLine*)m_native + 56));
            else
                return null;
        }

        /// <summary>
        /// The right-top corner comes from offsets 64 (X) and 72 (Y). It is likewise a fresh Dot
        /// that is detached from the native data.
        /// </summary>
        public virtual Dot GetRTDot()
        {
            if ((CAnyLine*)m_native != null)
                return new Dot(*(double*)((byte*)(CAnyLine*)m_native + 64), *(double*)((byte*)(CAnyLine*)m_native + 72));
            else
                return null;
        }
        #endregion

        /// <summary>
        /// Copies the managed bytes into an unmanaged buffer of the same length and lets the native
        /// code parse them into this object. The buffer is freed whatever the parse result, and
        /// only a positive native result counts as success.
        /// </summary>
        public virtual bool LoadWKB(byte[] byteData)
        {
            sbyte* tmp_data;
            int len;

            if ((CAnyLine*)m_native == null || byteData == null)
                return false;

            len = byteData.Length;

            // If allocation fails, the method returns false before the native geometry is touched.
            tmp_data = (sbyte*)Module1.AllocUnmanagedBuffer((uint)len);

            if (tmp_data == null)
                return false;

            Marshal.Copy(byteData, 0, (IntPtr)tmp_data, len);

            int num = Module1.Load_WKB((CGeomBase*)(CAnyLine*)m_native, tmp_data, (int)len);

            Module1.FreeUnmanagedBuffer(tmp_data);

            if (num > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Asks the native code for the WKB size first, and returns null when that size is below 1.
        /// It then allocates that many bytes, lets the native code write them, and copies them out
        /// only if the write reports a positive result.
        /// </summary>
        public virtual byte[] SaveWKB()
        {
            sbyte* tmp_data;
            int len;
            byte[] outdata = null;

            if ((CAnyLine*)m_native == null)
                return null;

            len = Module1.GetWKBLength((CGeomBase*)(CAnyLine*)m_native);

            if (len < 1)
                return null;

            tmp_data = (sbyte*)Module1.AllocUnmanagedBuffer((uint)len);

            if (tmp_data == null)
                return null;

            int num = Module1.Save_WKB((CGeomBase*)(CAnyLine*)m_native, tmp_data, len);

            outdata = null;

            // On a failed write outdata stays null, but the unmanaged buffer is still freed below.
            if (num > 0)
            {
                outdata = new byte[len];
                Marshal.Copy((IntPtr)tmp_data, outdata, 0, len);
            }

            Module1.FreeUnmanagedBuffer(tmp_data);

            return outdata;
        }

        #region IDisposable 成员
        /// <summary>
        /// Empty hook that Dispose(true) calls before the native handle is released.
        /// </summary>
        public void ReleaseManagedResources()
        {
        }

        /// <summary>
        /// Does work only when disposing is true. The finally block releases the native handle even
        /// if ReleaseManagedResources throws.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseManagedResources();
                }
                finally
                {
                    ((IDisposable)m_native).Dispose();
                }
            }
        }
        /// <summary>
        /// Releases everything through Dispose(true) and then tells the GC that no finalization is
        /// needed for this instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>
        /// 构造函数：创建一个空的线，本地对象由当前实例拥有并在Dispose时释放。
        /// </summary>
        public unsafe GeoRect()
        {
            // The handle is created first and then given a fresh native allocation of
            // sizeof(CAnyLine) bytes. From then on the instance owns that memory.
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

        /// <summary>
        /// 设置矩形的左下角点、右上角点和旋转角度，可由GetLBDot、GetRTDot和Angle读回
        /// </summary>
        public virtual unsafe void Set(Dot lbDot, Dot rtDot, double angle)
        {
            // Returns silently when the native object or either corner is null. The values are
            // stored as given, without reordering: Set((5,5),(1,1),0) makes GetLBDot return (5,5)
            // and GetRTDot return (1,1).
            if ((CAnyLine*)m_native == null || lbDot == null || rtDot == null)
                return;
            *(double*)((byte*)(CAnyLine*)m_native + 48) = lbDot.X;
            *(double*)((byte*)(CAnyLine*)m_native + 56) = lbDot.Y;
            *(double*)((byte*)(CAnyLine*)m_native + 64) = rtDot.X;
            *(double*)((byte*)(CAnyLine*)m_native + 72) = rtDot.Y;
            *(double*)((byte*)(CAnyLine*)m_native + 80) = angle;
        }
    }
}
