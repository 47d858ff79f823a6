/*
 * Wraps a native multi-line object behind the IGeometryExp interface and forwards spatial
 * predicates, set operations, line editing, transforms and serialization to Module1 functions
 * through the CMultiLine pointer held in m_native. Most members first check that pointer and
 * return a neutral value when it is null: false, null, 0, NoDim, or true for IsEmpty. Predicates
 * turn the native integer result into a bool. The pointer comes either from a fresh allocation in
 * the parameterless constructor or from a caller's handle that the wrapper is told not to free,
 * and Dispose hands release to m_native. WKB load and save move bytes through a temporary
 * unmanaged buffer that is freed after each native call.
 */
using System;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace RalteTec.GeoObjects.Geometry
{
    /// <summary>
    /// 线集合接口封装
    /// </summary>
    public class GeoLines : IGeometryExp, IDisposable
    {
        /// <summary>
        /// Has an empty body; it is the hook that Dispose(true) calls before the native handle is
        /// released, so any managed cleanup added here runs first.
        /// </summary>
        public void ReleaseManagedResources()
        {
        }

        /// <summary>
        /// 清理托管和非托管资源
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Only the disposing path does any work; a call with false releases nothing here.
            if (disposing)
            {
                // The try/finally makes sure m_native.Dispose still runs if
                // ReleaseManagedResources throws, so a failure in managed cleanup cannot keep the
                // native object alive.
                try
                {
                    ReleaseManagedResources();
                }
                finally
                {
                    // Releasing the native object is left to the handle; for a wrapper built from
                    // a caller's IntPtr the handle has been told not to free it.
                    m_native.Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Tells the runtime not to call a finalizer for this object, since the native release
            // has already been requested.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 空间分析
        /// </summary>
        /// <param name="geom"></param>
        /// <param name="tolerance"></param>
        /// <returns>True包含,False不包含</returns>
        unsafe public virtual bool Contains(IGeometry geom, double tolerance)
        {
            // Every predicate starts with this guard, so a wrapper with no native object, or a
            // null argument, answers false instead of passing a null pointer to native code.
            if ((CMultiLine*)m_native == null || geom == null) return false;

            Int32 b = 0;
            // Turns the managed geometry argument into the native base pointer that the Module1
            // predicates expect; this object's own pointer is upcast to CGeomBase the same way on
            // the next line.
            CGeomBase* l = Module1.gm_GetGeomBase(geom);
            // The overloads ending in 2 take the extra tolerance argument; the rest of each method
            // matches its overload without tolerance.
            b = Module1._IsContains2((CGeomBase*)(CMultiLine*)m_native, l, tolerance);
            // Only a native result of exactly 1 counts as true; 0, negative or any other value
            // falls through to false.
            if (1 == b) return true;
            return false;
        }

        /// <summary>
        /// 空间分析
        /// </summary>
        /// <param name="geom"></param>
        /// <returns>True包含,False不包含</returns>
        unsafe public virtual bool Contains(IGeometry geom)
        {
            if ((CMultiLine*)m_native == null || geom == null) return false;

            Int32 b = 0;
            CGeomBase* l = Module1.gm_GetGeomBase(geom);
            // This object is passed first and the argument second, and every predicate in the
            // class keeps that order, so for an asymmetric test such as contains or within the
            // answer is about this object against geom.
            b = Module1._IsContains((CGeomBase*)(CMultiLine*)m_native, l);
            if (1 == b) return true;
            return false;
        }

        /// <summary>
        /// 空间分析
        /// </summary>
        /// <param name="geom"></param>
        /// <param name="tolerance"></param>
        /// <returns>True相交，False不相交</returns>
        unsafe public virtual bool Intersects(IGeometry geom, double tolerance)
        {
            if ((CMultiLine*)m_native == null || geom == null) return false;

            Int32 b = 0;
            CGeomBase* l = Module1.gm_GetGeomBase(geom);
            // Intersects negates the native disjoint test, so touching and collinear overlap
            // also count.
            b = Module1._IsDisjoint2((CGeomBase*)(CMultiLine*)m_native, l, tolerance) == 0 ? 1 : 0;
            if (1 == b) return true;
            return false;
        }

        /// <summary>
        /// 空间分析
        /// </summary>
        /// <param name="geom"></param>
        /// <returns>True相交，False不相交</returns>
        unsafe public virtual bool Intersects(IGeometry geom)
        {
            if ((CMultiLine*)m_native == null || geom == null) return false;

            Int32 b = 0;
            CGeomBase* l = Module1.gm_GetGeomBase(geom);
            // This negates the native disjoint test, not the crossing test used by Crosses(IGeometry).
            b = Module1._IsDisjoint((CGeomBase*)(CMultiLine*)m_native, l) == 0 ? 1 : 0;
            if (1 == b) return true;
            return false;
        }

        /// <summary>
        /// 空间分析
        /// </summary>
        /// <param name="geom"></param>
        /// <param name="tolerance"></param>
        /// <returns>True一个图形在另一个图形内部，False没有</returns>
        unsafe public virtual bool Within(IGeometry geom, double tolerance)
        {
            if ((CMultiLine*)m_native == null || geom == null) return false;

            Int32 b = 0;
            CGeomBase* l = Module1.gm_GetGeomBase(geom);
            // As with Contains, this object is the first native argument, so the question is asked
            // from this object's side toward geom.
            b = Module1._IsWithin2((CGeomBase*)(CMultiLine*)m_native, l, tolerance);
            if (1 == b) return true;
           return false;
        }

        /// <summary>
        /// 空间分析
        /// </summary>
        /// <param name="geom"></param>
        /// <returns>True一个图形在另一个图形内部，False没有</returns>
        unsafe public virtual bool Within(IGeometry geom)
        {
            if ((CMultiLine*)m_native == null || geom == null) return false;

            Int32 b = 0;
            CGeomBase* l = Module1.gm_GetGeomBase(geom);
            b = Module1._IsWithin((CGeomBase*)(CMultiLine*)m_native, l);
            if (1 == b) return true;
            return false;
        }

        /// <summary>
        /// 空间分析
        /// </summary>
        /// <param name="geom"></param>
        /// <param name="tolerance"></param>
        /// <returns>True两图形相等,Flase不相等</returns>
        unsafe public virtual bool Equals(IGeometry geom, double tolerance)
        {
            // These Equals overloads take an IGeometry and do not override object.Equals(object);
            // a call binds here only when the argument's static type is IGeometry, while
            // collections that use object.Equals still use reference equality.
            if ((CMultiLine*)m_native == null || geom == null) return false;

            Int32 b = 0;
            CGeomBase* l = Module1.gm_GetGeomBase(geom);
            b = Module1._IsEquals2((CGeomBase*)(CMultiLine*)m_native, l, tolerance);
            if (1 == b) return true;
            return false;
        }

        /// <summary>
        /// 空间分析
        /// </summary>
        /// <param name="geom"></param>
        /// <returns>True两图形相等,Flase不相等</returns>
        unsafe public virtual bool Equals(IGeometry geom)
        {
            if ((CMultiLine*)m_native == null || geom == null) return false;

            Int32 b = 0;
            CGeomBase* l = Module1.gm_GetGeomBase(geom);
            b = Module1._IsEquals((CGeomBase*)(CMultiLine*)m_native, l);
            if (1 == b) return true;
            return false;
        }

        /// <summary>
        /// 空间分析
        /// </summary>
        /// <param name="geom"></param>
        /// <param name="tolerance"></param>
        /// <returns>True交叉叠置,Flase不交叉叠置</returns>
        unsafe public virtual bool Overlaps(IGeometry geom, double tolerance)
        {
            if ((CMultiLine*)m_native == null || geom == null) return false;

            Int32 b = 0;
            CGeomBase* l = Module1.gm_GetGeomBase(geom);
            b = Module1._IsOverlaps2((CGeomBase*)(CMultiLine*)m_native, l, tolerance);
            if (1 == b) return true;
            return false;
        }

        /// <summary>
        /// 空间分析
        /// </summary>
        /// <param name="geom"></param>
        /// <returns>True交叉叠置,Flase不交叉叠置</returns>
        unsafe public virtual bool Overlaps(IGeometry geom)
        {
            if ((CMultiLine*)m_native == null || geom == null) return false;

            Int32 b = 0;
            CGeomBase* l = Module1.gm_GetGeomBase(geom);
            // The native overlap result is mapped like the other predicates: 1 becomes true and
            // anything else false.
            b = Module1._IsOverlaps((CGeomBase*)(CMultiLine*)m_native, l);
            if (1 == b) return true;
            return false;
        }

        /// <summary>
        /// 空间分析
        /// </summary>
        /// <param name="geom"></param>
        /// <param name="tolerance"></param>
        /// <returns>True相交，False不相交</returns>
        unsafe public virtual bool Crosses(IGeometry geom, double tolerance)
        {
            if ((CMultiLine*)m_native == null || geom == null) return false;

            Int32 b = 0;
            CGeomBase* l = Module1.gm_GetGeomBase(geom);
            b = Module1._IsCrosses2((CGeomBase*)(CMultiLine*)m_native, l, tolerance);
            if (1 == b) return true;
            return false;
        }

        /// <summary>
        /// 空间分析
        /// </summary>
        /// <param name="geom"></param>
        /// <returns>True相交，False不相交</returns>
        unsafe public virtual bool Crosses(IGeometry geom)
        {
            if ((CMultiLine*)m_native == null || geom == null) return false;

            Int32 b = 0;
            CGeomBase* l = Module1.gm_GetGeomBase(geom);
            // Crossing has its own native test; it is not the negation of the disjoint test used
            // by Intersects.
            b = Module1._IsCrosses((CGeomBase*)(CMultiLine*)m_native, l);
            if (1 == b) return true;

           return false;
        }

        /// <summary>
        /// 空间分析
        /// </summary>
        /// <param name="geom"></param>
        /// <param name="tolerance"></param>
        /// <returns>True边界接触,Flase边界不接触</returns>
        unsafe public virtual bool Touches(IGeometry geom, double tolerance)
        {
            if ((CMultiLine*)m_native == null || geom == null) return false;

            Int32 b = 0;
            CGeomBase* l = Module1.gm_GetGeomBase(geom);
            b = Module1._IsTouches2((CGeomBase*)(CMultiLine*)m_native, l, tolerance);
            if (1 == b) return true;
            return false;
        }

        /// <summary>
        /// 空间分析
        /// </summary>
        /// <param name="geom"></param>
        /// <returns>True边界接触,Flase边界不接触</returns>
        unsafe public virtual bool Touches(IGeometry geom)
        {
            if ((CMultiLine*)m_native == null || geom == null) return false;

            Int32 b = 0;
            CGeomBase* l = Module1.gm_GetGeomBase(geom);
            b = Module1._IsTouches((CGeomBase*)(CMultiLine*)m_native, l);
            if (1 == b) return true;
            return false;
        }

        /// <summary>
        /// 空间分析
        /// </summary>
        /// <param name="geom"></param>
        /// <param name="tolerance"></param>
        /// <returns>True相离,Flase不相离</returns>
        public virtual bool Disjoint(IGeometry geom, double tolerance)
        {
            //暂不支持此接口
           return false;
        }

        /// <summary>
        /// 空间分析
        /// </summary>
        /// <param name="geom"></param>
        /// <returns>True相离,Flase不相离</returns>
        public virtual bool Disjoint(IGeometry geom)
        {
            //暂不支持此接口
            return false;
        }

        /// <summary>
        /// 空间分析
        /// </summary>
        /// <param name="desc">空间关系描述参考文档</param>
        /// <param name="geom"></param>
        /// <param name="tolerance"></param>
        /// <returns>True空间关系满足描述,False空间关系不满足描述</returns>
        unsafe public virtual bool Relation(string desc, IGeometry geom, double tolerance)
        {
            if ((CMultiLine*)m_native == null || geom == null) return false;

            // The description is turned into an ANSI unmanaged string because the native relation
            // test takes a byte string; the buffer must be freed after the call.
            sbyte* s = Module1.ManagedString2UnmanagedStringA(desc);
            Int32 b = 0;
            CGeomBase* l = Module1.gm_GetGeomBase(geom);
            b = Module1._IsRelation2((CGeomBase*)(CMultiLine*)m_native, l, s, tolerance);
            // The buffer is released before the result is checked, so it is freed whether the
            // relation holds or not.
            if (s != null) Module1.FreeUnmanagedBuffer(s);
            if (1 == b) return true;
            return false;
        }

        /// <summary>
        /// 空间分析
        /// </summary>
        /// <param name="desc">空间关系描述参考文档</param>
        /// <param name="geom"></param>
        /// <returns>True空间关系满足描述,False空间关系不满足描述</returns>
        unsafe public virtual bool Relation(string desc, IGeometry geom)
        {
            if ((CMultiLine*)m_native == null || geom == null) return false;

            sbyte* s= Module1.ManagedString2UnmanagedStringA(desc);
            Int32 b = 0;
            CGeomBase* l = Module1.gm_GetGeomBase(geom);
            b = Module1._IsRelation((CGeomBase*)(CMultiLine*)m_native, l, s);
            if (s != null) Module1.FreeUnmanagedBuffer(s);
            if (1 == b) return true;

            return false;
        }

        /// <summary>
        /// 空间分析
        /// </summary>
        /// <param name="tolerance">空间容差</param>
        /// <returns>成功返回IGeometry,失败返回null</returns>
        public unsafe virtual IGeometry Simplify(double tolerance)
        {
            if ((CMultiLine*)m_native == null) return null;

            IGeometry g = null;
            // The native call fills g through the ref parameter; if it produces nothing, g stays
            // null and the caller receives null.
            Module1.gm_Simplify((CGeomBase*)(CMultiLine*)m_native, tolerance, ref g);
            return g;
        }

        /// <summary>
        /// 空间拓扑
        /// </summary>
        /// <returns>成功返回IGeometry,失败返回null</returns>
        public unsafe virtual IGeometry Boundary()
        {
            if ((CMultiLine*)m_native == null) return null;

            IGeometry g = null;
            // Like Simplify, the result is only what gm_GetBoundary writes into g, so null means
            // the native call produced no boundary.
            Module1.gm_GetBoundary((CGeomBase*)(CMultiLine*)m_native, ref g);
            return g;
        }

        /// <summary>
        /// 求凸包
        /// </summary>
        /// <returns>成功返回IGeometry,失败返回null</returns>
        public unsafe virtual IGeometry ConvexHull()
        {
            if ((CMultiLine*)m_native == null) return null;

            IGeometry g = null;
            GeoPolygon geoPoly = null;
            // The native call writes a GeoPolygon, which is then returned as an IGeometry.
            Module1.gm_ConvexHull((CGeomBase*)(CMultiLine*)m_native, ref geoPoly);
            g = geoPoly;
            return g;
        }

        /// <summary>
        /// 缓冲
        /// </summary>
        /// <returns>成功返回IGeometry,失败返回null</returns>
        public unsafe virtual IGeometry Buffer(double lDis, double rDis, int endCapStyle)
        {
            if ((CMultiLine*)m_native == null) return null;

            IGeometry g = null;
            GeoPolygon geoPoly = null;
            // endCapStyle is narrowed to short for the native call, so only values that fit in a
            // short reach it unchanged.
            Module1.gm_Buffer((CGeomBase*)(CMultiLine*)m_native, lDis, rDis, (short)endCapStyle, ref geoPoly);
            g = geoPoly;
            return g;
        }

        /// <summary>
        /// 缓冲
        /// </summary>
        /// <returns>成功返回IGeometry,失败返回null</returns>
        public unsafe virtual IGeometry Buffer(double lDis, double rDis)
        {
            if ((CMultiLine*)m_native == null) return null;

            IGeometry g = null;
            GeoPolygon geoPoly = null;
            // The overload without a cap style passes 0 for that argument; the distances are
            // forwarded exactly as given.
            Module1.gm_Buffer((CGeomBase*)(CMultiLine*)m_native, lDis, rDis, 0, ref geoPoly);
            g = geoPoly;
            return g;
        }

        /// <summary>
        /// 空间交集
        /// </summary>
        /// <returns>成功返回IGeometry,失败返回null</returns>
        public unsafe virtual IGeometry Intersection(IGeometry geom)
        {
            if ((CMultiLine*)m_native == null || geom == null) return null;

            IGeometry g = null;
            // Intersection, Union, Difference and SymmetricDifference share this one native entry
            // point and differ only in the leading integer code, so the code chosen in each method
            // decides which set operation runs.
            Module1.gm_SpaOprator(2, (CGeomBase*)(CMultiLine*)m_native, geom, ref g);
            return g;
        }

        /// <summary>
        /// 空间并集
        /// </summary>
        /// <returns>成功返回IGeometry,失败返回null</returns>
        public unsafe virtual IGeometry Union(IGeometry geom)
        {
            if ((CMultiLine*)m_native == null || geom == null) return null;

            IGeometry g = null;
            Module1.gm_SpaOprator(3, (CGeomBase*)(CMultiLine*)m_native, geom, ref g);
            return g;
        }

        /// <summary>
        /// 求差
        /// </summary>
        /// <returns>成功返回IGeometry,失败返回null</returns>
        public unsafe virtual IGeometry Difference(IGeometry geom)
        {
            if ((CMultiLine*)m_native == null || geom == null) return null;

            IGeometry g = null;
            Module1.gm_SpaOprator(1, (CGeomBase*)(CMultiLine*)m_native, geom, ref g);
            return g;
        }

        /// <summary>
        /// 求异或
        /// </summary>
        /// <returns>成功返回IGeometry,失败返回null</returns>
        public unsafe virtual IGeometry SymmetricDifference(IGeometry geom)
        {
            if ((CMultiLine*)m_native == null || geom == null) return null;

            IGeometry g = null;
            Module1.gm_SpaOprator(4, (CGeomBase*)(CMultiLine*)m_native, geom, ref g);
            return g;
        }

        /// <summary>
        /// 线分裂
        /// </summary>
        /// <param name="line"></param>
        /// <returns>成功返回IGeometry[],失败返回null</returns>
        public unsafe virtual IGeometry[] Split(IGeoLine line)
        {
            if ((CMultiLine*)m_native == null || line == null) return null;

            IGeometry leftPart = null,rightPart = null;
            // Both parts come back through ref parameters, and either can remain null.
            Module1.gm_Split((CGeomBase*)(CMultiLine*)m_native, line, ref leftPart, ref rightPart);

            // Once the guard passes, the result is always a two-element array: index 0 holds
            // leftPart and index 1 holds rightPart, even if one or both are null.
            IGeometry[] ret = new IGeometry[2];
            ret[0] = leftPart;
            ret[1] = rightPart;
            return ret;
        }

        /// <summary>
        /// 复制
        /// </summary>
        /// <returns>成功返回IGeometry,失败返回null</returns>
        unsafe public virtual IGeometry Clone()
        {
            if ((CMultiLine*)m_native == null) return null;

            GeoLines lines = null;
            IGeometry g = null;
            // The new wrapper allocates its own empty native object in its constructor, so the
            // clone owns separate memory that it frees on its own Dispose.
            lines = new GeoLines();
            // The new wrapper's empty native object is the first argument and this object the
            // second.
            Module1.CloneCMultiLine((CMultiLine*)lines.m_native, (CMultiLine*)m_native);
            g = lines;
            return g;
        }

        /// <summary>
        /// 是否为空
        /// </summary>
        /// <returns>True空,False非空</returns>
        unsafe public virtual bool IsEmpty
        {
            get
            {
                // A wrapper with no native object counts as empty.
                if ((CMultiLine*)m_native == null) return true;

                Int32 b = -2;
                b = Module1.gm_IsEmpty((CGeomBase*)(CMultiLine*)m_native);
                // Any positive native result means empty; zero or negative means not empty.
                if (b > 0) return true;
                return false;
            }
        }

        /// <summary>
        /// 取线个数
        /// </summary>
        unsafe public int Count
        {
            get
            {
                // A missing native object reports zero lines instead of calling into native code.
                if ((CMultiLine*)m_native == null) return 0;

                Int32 l = 0;
                l = Module1.GetLineCount((CMultiLine*)m_native);
                return l;
            }
        }

        /// <summary>
        /// Returns the native AppendLine result unchanged; if the wrapper or the line is null, or
        /// the line's Type matches none of the cases below, the result is 0 and nothing is
        /// appended.
        /// </summary>
        unsafe public int Append(IGeoLine line)
        {
            if ((CMultiLine*)m_native == null || line == null) return 0;

            CAnyLine* a = null;
            Int32 b = 0;
            // Each case casts to the concrete class named by line.Type so it can read that class's
            // Handle; if Type does not agree with the object's real class, the cast throws
            // InvalidCastException.
            switch (line.Type)
            {
                case GeometryType.Cir:
                    GeoCir cir = (GeoCir)line;
                    // The line's native pointer is handed to AppendLine as a CGeomBase, so it is
                    // the line object's own native data that gets appended.
                    a = (CAnyLine*)cir.Handle.ToPointer();
                    b = Module1.AppendLine((CMultiLine*)m_native, (CGeomBase*)a);
                    break;
                case GeometryType.Cir3:
                    GeoCir3 cir3 = (GeoCir3)line;
                    a = (CAnyLine*)cir3.Handle.ToPointer();
                    b = Module1.AppendLine((CMultiLine*)m_native, (CGeomBase*)a);
                    break;
                case GeometryType.Ellipse:
                    GeoEllipse ellipse = (GeoEllipse)line;
                    a = (CAnyLine*)ellipse.Handle.ToPointer();
                    b = Module1.AppendLine((CMultiLine*)m_native, (CGeomBase*)a);
                    break;
                case GeometryType.Arc:
                    GeoArc arc = (GeoArc)line;
                    a = (CAnyLine*)arc.Handle.ToPointer();
                    b = Module1.AppendLine((CMultiLine*)m_native, (CGeomBase*)a);
                    break;
                case GeometryType.Arc3:
                    GeoArc3 arc3 = (GeoArc3)line;
                    a = (CAnyLine*)arc3.Handle.ToPointer();
                    b = Module1.AppendLine((CMultiLine*)m_native, (CGeomBase*)a);
                    break;
                case GeometryType.Rect:
                    GeoRect rect = (GeoRect)line;
                    a = (CAnyLine*)rect.Handle.ToPointer();
                    b = Module1.AppendLine((CMultiLine*)m_native, (CGeomBase*)a);
                    break;
                case GeometryType.Rect1:
                    GeoRect1 rect1 = (GeoRect1)line;
                    a = (CAnyLine*)rect1.Handle.ToPointer();
                    b = Module1.AppendLine((CMultiLine*)m_native, (CGeomBase*)a);
                    break;
                case GeometryType.Spline:
                    GeoSpline spline = (GeoSpline)line;
                    a = (CAnyLine*)spline.Handle.ToPointer();
                    b = Module1.AppendLine((CMultiLine*)m_native, (CGeomBase*)a);
                    break;
                case GeometryType.Bezier:
                    GeoBezier bezier = (GeoBezier)line;
                    a = (CAnyLine*)bezier.Handle.ToPointer();
                    b = Module1.AppendLine((CMultiLine*)m_native, (CGeomBase*)a);
                    break;
                case GeometryType.VarLine:
                    GeoVarLine varLine = (GeoVarLine)line;
                    a = (CAnyLine*)varLine.Handle.ToPointer();
                    b = Module1.AppendLine((CMultiLine*)m_native, (CGeomBase*)a);
                    break;
            }
            // Types without a case, GeometryType.Lines among them, leave b at 0.
            return b;
        }

        /// <summary>
        /// 删除几何对象
        /// </summary>
        /// <returns>True成功,False失败</returns>
        unsafe public bool Delete(int index)
        {
            // The index must lie in 0 to Count-1: with 3 lines, indices 0, 1 and 2 reach
            // DeleteLine, while -1 or 3 return false without a native call.
            if ((CMultiLine*)m_native == null || index < 0 ||
                index >= Module1.GetLineCount((CMultiLine*)m_native))
                return false;

            Int32 b = 0;
            b = Module1.DeleteLine((CMultiLine*)m_native, index);
            // Only a positive native result counts as a successful delete.
            if (b > 0) return true;
            else return false;
        }

        /// <summary>
        /// Replaces the line at index with the given line; it uses the same index guard as Delete
        /// and the same per-type dispatch as Append.
        /// </summary>
        unsafe public bool Update(int index, IGeoLine line)
        {
            // With 3 lines, index 2 is the last one that can be replaced; index 3 returns false
            // before any native call.
            if ((CMultiLine*)m_native == null || line == null || index < 0 ||
                index >= Module1.GetLineCount((CMultiLine*)m_native))
                return false;

            CAnyLine* a = null;
            Int32 b = 0;
            switch (line.Type)
            {
                case GeometryType.Cir:
                    GeoCir cir = (GeoCir)line;
                    a = (CAnyLine*)cir.Handle.ToPointer();
                    b = Module1.UpdateLine((CMultiLine*)m_native, index, (CGeomBase*)a);
                    break;
                case GeometryType.Cir3:
                    GeoCir3 cir3 = (GeoCir3)line;
                    a = (CAnyLine*)cir3.Handle.ToPointer();
                    b = Module1.UpdateLine((CMultiLine*)m_native, index, (CGeomBase*)a);
                    break;
                case GeometryType.Ellipse:
                    GeoEllipse ellipse = (GeoEllipse)line;
                    a = (CAnyLine*)ellipse.Handle.ToPointer();
                    b = Module1.UpdateLine((CMultiLine*)m_native, index, (CGeomBase*)a);
                    break;
                case GeometryType.Arc:
                    GeoArc arc = (GeoArc)line;
                    a = (CAnyLine*)arc.Handle.ToPointer();
                    b = Module1.UpdateLine((CMultiLine*)m_native, index, (CGeomBase*)a);
                    break;
                case GeometryType.Arc3:
                    GeoArc3 arc3 = (GeoArc3)line;
                    a = (CAnyLine*)arc3.Handle.ToPointer();
                    b = Module1.UpdateLine((CMultiLine*)m_native, index, (CGeomBase*)a);
                    break;
                case GeometryType.Rect:
                    GeoRect rect = (GeoRect)line;
                    a = (CAnyLine*)rect.Handle.ToPointer();
                    b = Module1.UpdateLine((CMultiLine*)m_native, index, (CGeomBase*)a);
                    break;
                case GeometryType.Rect1:
                    GeoRect1 rect1 = (GeoRect1)line;
                    a = (CAnyLine*)rect1.Handle.ToPointer();
                    b = Module1.UpdateLine((CMultiLine*)m_native, index, (CGeomBase*)a);
                    break;
                case GeometryType.Spline:
                    GeoSpline spline = (GeoSpline)line;
                    a = (CAnyLine*)spline.Handle.ToPointer();
                    b = Module1.UpdateLine((CMultiLine*)m_native, index, (CGeomBase*)a);
                    break;
                case GeometryType.Bezier:
                    GeoBezier bezier = (GeoBezier)line;
                    a = (CAnyLine*)bezier.Handle.ToPointer();
                    b = Module1.UpdateLine((CMultiLine*)m_native, index, (CGeomBase*)a);
                    break;
                case GeometryType.VarLine:
                    GeoVarLine varLine = (GeoVarLine)line;
                    a = (CAnyLine*)varLine.Handle.ToPointer();
                    b = Module1.UpdateLine((CMultiLine*)m_native, index, (CGeomBase*)a);
                    break;
            }
            // A positive native result means the replacement took place; unmatched types leave b
            // at 0 and so return false.
            if (b > 0) return true;
            else return false;
        }

        /// <summary>
        /// 将图形的WKB信息加载到CGeomBase
        /// </summary>
        /// <param name="b">wkb</param>
        /// <returns>成功返回true，失败返回false</returns>
        unsafe public virtual bool LoadWKB(byte[] b)
        {
            if ((CMultiLine*)m_native == null || b == null) return false;

            Int32 len = b.Length;
            // The native loader reads from unmanaged memory, so a buffer as long as the array is
            // allocated and the managed bytes are copied into it.
            Byte* pB = (Byte*)Module1.AllocUnmanagedBuffer((UInt32)len);
            if (pB == null) return false;
            IntPtr ptr = new IntPtr(pB);
            Marshal.Copy(b, 0, ptr, len);
            // The buffer is passed together with its length, so the native side reads exactly len
            // bytes.
            Int32 ret = Module1.Load_WKB((CGeomBase*)(CMultiLine*)m_native, (SByte*)pB, len);
            // The temporary buffer is freed whether or not loading succeeded; after this only ret
            // is used.
            Module1.FreeUnmanagedBuffer(pB);
            pB = null;
            if (ret > 0) return true;
            return false;
        }

        /// <summary>
        /// 将几何图形的WKB导出存储到byte[]
        /// </summary>
        ///<returns>成功byte[],失败返回null</returns>
        unsafe public virtual byte[] SaveWKB()
        {
            if ((CMultiLine*)m_native == null) return null;

            // The native object is asked for its WKB size first, so the buffer matches it; a size
            // below 1 is treated as failure and returns null.
            Int32 inBufferLen = Module1.GetWKBLength((CGeomBase*)(CMultiLine*)m_native);
            if (inBufferLen < 1) return null;
            Byte* pB = (Byte*)Module1.AllocUnmanagedBuffer((UInt32)inBufferLen);
            if (pB == null) return null;
            byte[] bytes = null;
            // The native writer fills the unmanaged buffer up to inBufferLen bytes.
            Int32 ret = Module1.Save_WKB((CGeomBase*)(CMultiLine*)m_native, (SByte*)pB, inBufferLen);
            bytes = null;
            // Bytes are copied out only on a positive result, so a failed save returns null rather
            // than a partly filled array.
            if (ret > 0)
            {
                bytes = new byte[inBufferLen];
                Marshal.Copy(new IntPtr(pB), bytes, 0, inBufferLen);                
            }
            // The unmanaged buffer is released on both the success and failure paths once the copy
            // is done.
            Module1.FreeUnmanagedBuffer(pB);
            pB = null;
            return bytes;
        }

        /// <summary>
        /// Holds the only reference to the native multi-line; it is assigned once in a constructor,
        /// and every member reaches the native object by casting this handle to CMultiLine*.
        /// </summary>
        private readonly NativeMultiLine m_native;

        #region LibMemoryManager

        /// <summary>
        /// 获取非托管资源指针地址
        /// </summary>
        public unsafe virtual System.IntPtr Handle
        {
            get
            {
                // Wraps the native address without copying the object, so the IntPtr is only good
                // while the native object lives; it is also what other wrappers read when they
                // take this object's Handle.
                return new IntPtr((CMultiLine*)m_native);
            }
        }
        #endregion

        public virtual GeometryType Type
        {
            get
            {
                // Always Lines; the transform, mirror, offset, resize and rotate members pass this
                // same value to Module1 to say which geometry kind to rebuild.
                return GeometryType.Lines;
            }
        }

        /// <summary>
        /// 获取几何图形的维数，由第一条线的点串决定；没有线时返回NoDim。
        /// </summary>
        public virtual unsafe GeometryDimension Dimension
        {
            get
            {
                // With no native object, or with zero lines, there is no point data to read a
                // dimension from.
                if ((CMultiLine*)m_native == null || Module1.GetLineCount((CMultiLine*)m_native) < 1)
                    return GeometryDimension.NoDim;
                CAnyLine* line = Module1.GetLine((CMultiLine*)m_native, 0);
                if (line == null)
                    return GeometryDimension.NoDim;
                // The dimension stored with the line's radata is read; 2 and 3 map to Dim2 and
                // Dim3, and any other value gives NoDim.
                switch (Module1.ReadDimension(&line->radata))
                {
                    case 2:
                        return GeometryDimension.Dim2;
                    case 3:
                        return GeometryDimension.Dim3;
                    default:
                        return GeometryDimension.NoDim;
                }
            }
        }

        /// <summary>
        /// 构造函数：创建一个空的线集合，本地对象由当前实例拥有并在Dispose时释放。
        /// </summary>
        public unsafe GeoLines()
        {
            // The handle is created before the allocation so the freshly allocated pointer has a
            // holder to attach to at once.
            m_native = new NativeMultiLine();
            // Allocates sizeof(CMultiLine) bytes through Module1.@new and attaches them to the
            // handle; the free flag is left unchanged, unlike the IntPtr constructor.
            m_native.op_Assign((CMultiLine*)Module1.@new((uint)sizeof(CMultiLine)));
        }

        /// <summary>
        /// 用非托管对象构造托管对象，构造后使用传入的非托管对象，不分配新内存；
        /// handle的数据清理由上层托管对象处理。
        /// </summary>
        /// <param name="handle">[in] CMultiLine对象非托管指针</param>
        public unsafe GeoLines(IntPtr handle)
        {
            // The caller's pointer is attached as is, with no allocation or copy, so this wrapper
            // and the caller share one native object.
            m_native = new NativeMultiLine();
            // A zero IntPtr gives a null pointer here, and most members then fall back to their
            // neutral results.
            m_native.op_Assign((CMultiLine*)handle.ToPointer());
            // The memory belongs to the caller, so this wrapper must not free it on dispose.
            m_native.SetFreeFlag(false);
        }

        /// <summary>
        /// 获取实体字节长度，本地对象为空时返回0
        /// </summary>
        public virtual unsafe int Length => Module1.gm_ByteLength((CGeomBase*)(CMultiLine*)m_native);

        /// <summary>
        /// 装载实体
        /// </summary>
        public virtual unsafe bool Load(byte[] b) => Module1.gm_LoadBytes((CGeomBase*)(CMultiLine*)m_native, b);

        /// <summary>
        /// 保存实体
        /// </summary>
        public virtual unsafe byte[] Save() => Module1.gm_SaveBytes((CGeomBase*)(CMultiLine*)m_native);

        /// <summary>
        /// 将实体置为空
        /// </summary>
        public virtual unsafe bool Empty() => Module1.gm_SetEmpty((CGeomBase*)(CMultiLine*)m_native);

        /// <summary>
        /// 获取实体最小外接矩形，本地对象为空时返回null
        /// </summary>
        public virtual unsafe Rect CalRect() => Module1.gm_CalRect((CGeomBase*)(CMultiLine*)m_native, false);

        /// <summary>
        /// 判断实体是否包含于指定矩形
        /// </summary>
        public virtual unsafe bool IsInRect(Rect rc, Rect rc1) => Module1.gm_IsInRect((CGeomBase*)(CMultiLine*)m_native, rc, rc1);

        /// <summary>
        /// 判断实体是否与指定矩形相交
        /// </summary>
        public virtual unsafe bool IsInterRect(Rect rc, Rect rc1) => Module1.gm_IsInterRect((CGeomBase*)(CMultiLine*)m_native, rc, rc1);

        /// <summary>
        /// 按照指定方式求最小或最大距离
        /// </summary>
        public virtual unsafe double Distance(DistanceType type, IGeometry geom) => Module1.gm_DistanceTo((CGeomBase*)(CMultiLine*)m_native, type, geom);

        /// <summary>
        /// 将几何实体转换到指定投影坐标系
        /// </summary>
        /// <param name="srsSref">待转换几何实体的投影坐标系结构，不可为空</param>
        /// <param name="desSref">目标投影坐标系结构，不可为空</param>
        /// <param name="param">椭球参数</param>
        /// <returns>返回副本，参数或本地对象为空时返回null</returns>
        public virtual unsafe IGeometry TransSRS(RalteTec.GeoObjects.SpatialRef.SRefData srsSref, RalteTec.GeoObjects.SpatialRef.SRefData desSref, RalteTec.GeoObjects.SpatialRef.ElpTransParam param) => Module1.gm_TransSRSTo((CGeomBase*)(CMultiLine*)m_native, srsSref, desSref, param, GeometryType.Lines);

        /// <summary>
        /// 将几何实体转换到指定投影坐标系
        /// </summary>
        /// <param name="srsSref">待转换几何实体的投影坐标系结构，不可为空</param>
        /// <param name="desSref">目标投影坐标系结构，不可为空</param>
        /// <returns>返回副本，参数或本地对象为空时返回null</returns>
        public virtual unsafe IGeometry TransSRS(RalteTec.GeoObjects.SpatialRef.SRefData srsSref, RalteTec.GeoObjects.SpatialRef.SRefData desSref) => Module1.gm_TransSRSTo((CGeomBase*)(CMultiLine*)m_native, srsSref, desSref, null, GeometryType.Lines);

        /// <summary>
        /// 镜像
        /// </summary>
        /// <param name="dot1">点1</param>
        /// <param name="dot2">点2</param>
        /// <returns>返回一个新实体，是当前实体的镜像</returns>
        public virtual unsafe IGeometry Mirror(Dot dot1, Dot dot2) => Module1.gm_MirrorBy((CGeomBase*)(CMultiLine*)m_native, dot1, dot2, GeometryType.Lines);

        /// <summary>
        /// 平移
        /// </summary>
        /// <param name="offsetx">x方向平移距离</param>
        /// <param name="offsety">y方向平移距离</param>
        /// <returns>平移后的实体副本</returns>
        public virtual unsafe IGeometry Offset(double offsetx, double offsety) => Module1.gm_OffsetBy((CGeomBase*)(CMultiLine*)m_native, offsetx, offsety, GeometryType.Lines);

        /// <summary>
        /// 对实体进行缩放到指定矩形范围
        /// </summary>
        /// <param name="rc">指定矩形范围</param>
        /// <returns>缩放后的图元实体</returns>
        public virtual unsafe IGeometry Resize(Rect rc) => Module1.gm_ResizeTo((CGeomBase*)(CMultiLine*)m_native, rc, GeometryType.Lines);

        /// <summary>
        /// 对实体进行旋转
        /// </summary>
        /// <param name="dot">旋转轴</param>
        /// <param name="angle">旋转角度</param>
        /// <returns>旋转后的图元实体</returns>
        public virtual unsafe IGeometry Rotate(Dot dot, double angle) => Module1.gm_RotateBy((CGeomBase*)(CMultiLine*)m_native, dot, angle, GeometryType.Lines);

        /// <summary>
        /// 计算所有线的总长度，本地对象为空时返回0
        /// </summary>
        public virtual unsafe double CalLength() => Module1.gm_CalLengthOf((CGeomBase*)(CMultiLine*)m_native, null);
    }
}
