/*
 * Wraps a natively allocated arc record, reached through m_native, as a line geometry. Most
 * members cast m_native to CAnyLine* and return null, false, 0 or NoDim when that pointer is null;
 * IsEmpty returns true instead. Topology tests, set operations, transforms, buffering and WKB
 * serialisation go to Module1 functions, which receive the record as CAnyLine* or upcast to
 * CGeomBase*. The arc's own parameters sit at fixed byte offsets in the record: centre X and Y at
 * 48 and 56, radius at 64, start and end angle at 72 and 80, and a CVarLine dot string at 8. The
 * constructor allocates the record and Dispose(true) disposes the handle.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.GeoObjects.Geometry
{
    /// <summary>
    /// 弧段
    /// </summary>
    public unsafe partial class GeoArc : IGeoLine, IGeometryExp, IDisposable
    {
        /// <summary>
        /// Handle to the native arc record, assigned once in the constructor. Every (CAnyLine*)
        /// cast in this class goes through its conversion to a raw pointer, and Dispose(true) calls
        /// its Dispose.
        /// </summary>
        private readonly NativeLineHandle m_native;

        /// <summary>
        /// 弧段的内部指针
        /// </summary>
        public virtual IntPtr Handle
        {
            get
            {
                IntPtr phandle;
                unsafe
                {
                    // The handle's conversion yields the raw record address, which is returned as
                    // an IntPtr. Clone uses this getter on a new instance to reach that instance's
                    // record as the copy destination.
                    CAnyLine* ptr = (CAnyLine*)m_native;
                    phandle = (IntPtr)ptr;
                }
                return phandle;
            }
        }

        /// <summary>
        /// 返回当前几何图形元素类型
        /// </summary>
        public virtual GeometryType Type
        {
            get
            {
                // Fixed for this class; the same GeometryType.Arc value is passed to every gml_
                // call below so the native side reads the CAnyLine record as an arc.
                return RalteTec.GeoObjects.GeometryType.Arc;
            }
        }


        /// <summary>
        /// 坐标变换函数
        /// </summary>
        /// <param name="srsSref">当前几何图形空间参考,不可为空</param>
        /// <param name="desSref">目标空间参考,不可为空</param>
        /// <param name="param">椭球体转换参数</param>
        /// <returns>转换后图形</returns>
        public virtual IGeometry TransSRS(RalteTec.GeoObjects.SpatialRef.SRefData srsSref, RalteTec.GeoObjects.SpatialRef.SRefData desSref, RalteTec.GeoObjects.SpatialRef.ElpTransParam param)
        {
            // Both reference systems are required. A null record, source or target returns null
            // before any native call. Otherwise gml_TransSRS writes its result into geom through
            // the ref argument, so null also comes back if it assigns nothing.
            if ((CAnyLine*)m_native == null || srsSref == null || desSref == null)
                return null;
            IGeometry geom = null;
            unsafe
            {
                geom = null;
                // This overload passes the ellipsoid transform parameters in param; the
                // two-argument overload below makes the same call without them.
                Module1.gml_TransSRS((CAnyLine*)m_native, srsSref, desSref, param, RalteTec.GeoObjects.GeometryType.Arc, ref geom);
            }
            return geom;
        }

        /// <summary>
        /// 坐标变换函数
        /// </summary>
        /// <param name="srsSref">当前几何图形空间参考,不可为空</param>
        /// <param name="desSref">目标空间参考,不可为空</param>
        /// <returns>转换后图形</returns>
        public virtual IGeometry TransSRS(RalteTec.GeoObjects.SpatialRef.SRefData srsSref, RalteTec.GeoObjects.SpatialRef.SRefData desSref)
        {
            // Same guard as the overload above: a missing record or a missing reference system
            // returns null without calling native code.
            if ((CAnyLine*)m_native == null || srsSref == null || desSref == null)
                return null;
            IGeometry geom = null;
            unsafe
            {
                geom = null;
                // Same native routine as above but without the ellipsoid parameter, so only the
                // two reference systems drive the transformation.
                Module1.gml_TransSRS((CAnyLine*)m_native, srsSref, desSref, RalteTec.GeoObjects.GeometryType.Arc, ref geom);
            }
            return geom;
        }

        /// <summary>
        /// 获取边界
        /// </summary>
        /// <returns>如果当前图形为空则返回null，否则返回边界</returns>
        public virtual IGeometry Boundary()
        {
            // A missing record returns null here instead of an empty boundary.
            if ((CAnyLine*)m_native == null)
                return null;
            unsafe
            {
                // The record is upcast to CGeomBase* for the generic gm_ routines. The set
                // operations and topology tests use the same cast.
                CGeomBase* pData = (CGeomBase*)(CAnyLine*)m_native;
                IGeometry geom = null;
                // gm_GetBoundary fills geom through the ref argument; if it assigns nothing, the
                // initial null is returned.
                Module1.gm_GetBoundary(pData, ref geom);
                return geom;
            }
        }
        /// <summary>
        /// 缓冲区分析
        /// </summary>
        /// <param name="lDis">左边距离</param>
        /// <param name="rDis">右边距离</param>
        /// <param name="endCapStyle">结构方式</param>
        /// <returns>如果当前图形为空则返回null，否则返回面</returns>
        public virtual IGeometry Buffer(double lDis, double rDis, int endCapStyle)
        {
            // A missing record returns null, so callers cannot tell "no arc" from a buffer that
            // produced nothing.
            if ((CAnyLine*)m_native == null)
                return null;
            unsafe
            {
                CGeomBase* pData = (CGeomBase*)(CAnyLine*)m_native;
                GeoPolygon polygon = null;
                // endCapStyle is narrowed to short for the native call. In an unchecked context
                // values outside the short range are truncated. For example, 65536 arrives as 0.
                // The native call fills a GeoPolygon, which is returned as IGeometry.
                Module1.gm_Buffer(pData, lDis, rDis, (short)endCapStyle, ref polygon);
                return polygon;
            }
        }
        /// <summary>
        /// 缓冲区分析，构造方式默认为圆头
        /// </summary>
        /// <param name="lDis">左边距离</param>
        /// <param name="rDis">右边距离</param>
        /// <returns>如果当前图形为空则返回null，否则返回面</returns>
        public virtual IGeometry Buffer(double lDis, double rDis)
        {
            if ((CAnyLine*)m_native == null)
                return null;
            unsafe
            {
                CGeomBase* pData = (CGeomBase*)(CAnyLine*)m_native;
                GeoPolygon polygon = null;
                // Cap style 0 is the default named in the summary; apart from that, this is
                // identical to the three-argument overload.
                Module1.gm_Buffer(pData, lDis, rDis, 0, ref polygon);
                return polygon;
            }
        }
        /// <summary>
        /// 包含性判断 Contains(geom1, geom2)函数因几何拓扑计算误差，若要求一定精度下的拓扑验证，则此函数可满足要求
        /// </summary>
        /// <param name="geom">被比较的几何图形，可为点、线、面。</param>
        /// <param name="tolerance">比较精度</param>
        /// <returns>
        /// 	<b>true</b> 在指定精度范围内，若几层图形拓扑相符。<b>false</b> 几何图形拓扑关系不相符。
        /// </returns>
        public virtual bool Contains(IGeometry geom, double tolerance)
        {
            // Every predicate method follows this pattern. Return false when either side is
            // missing. Get the other geometry's native base pointer with gm_GetGeomBase. Treat
            // only a native result of exactly 1 as true.
            if ((CAnyLine*)m_native != null && geom != null)
            {
                unsafe
                {
                    int nRet = 0;
                    CGeomBase* pGeom = null;
                    nRet = 0;
                    // gm_GetGeomBase turns the managed geometry, which may be a point, line or
                    // polygon, into the CGeomBase* that the native predicate compares against this
                    // record.
                    pGeom = Module1.gm_GetGeomBase(geom);
                    {
                        // The tolerance variant _IsContains2 takes the comparison precision as its
                        // third argument; the overload without tolerance calls _IsContains
                        // instead.
                        nRet = Module1._IsContains2(
                            (CGeomBase*)(CAnyLine*)m_native, pGeom, tolerance);
                    }
                    // Only exactly 1 counts as true. A native result of 0, 2 or a negative value
                    // all give false.
                    if (1 == nRet) return true;
                    else return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 包含性判断 
        /// </summary>
        /// <param name="geom">被比较的几何图形，可为点、线、面。</param>
        /// <returns>
        /// 	<B>true</b> 几何图形拓扑相符。<b>false</b> 几何图形拓扑关系不相符。
        /// </returns>
        public virtual bool Contains(IGeometry geom)
        {
            // Same flow as the tolerance overload, but the native test is exact: _IsContains takes
            // only the two base pointers.
            if ((CAnyLine*)m_native != null && geom != null)
            {
                unsafe
                {
                    int nRet = 0;
                    CGeomBase* pGeom = null;
                    nRet = 0;
                    pGeom = Module1.gm_GetGeomBase(geom);
                    {
                        nRet = Module1._IsContains(
                            (CGeomBase*)(CAnyLine*)m_native, pGeom);
                    }
                    // As in the other predicates, any native result other than 1 is reported as
                    // false.
                    if (1 == nRet) return true;
                    else return false;
                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 获取凸壳
        /// </summary>
        /// <returns>如果当前图形为空则返回null,否则返回面</returns>
        public virtual IGeometry ConvexHull()
        {
            unsafe
            {
                // The null check sits inside the unsafe block here, but the effect matches the
                // other methods: no record, no hull.
                if ((CAnyLine*)m_native == null)
                    return null;
                GeoPolygon pGeoPolygon = null;
                IGeometry geomtbase = null;
                CGeomBase* pData = (CGeomBase*)(CAnyLine*)m_native;
                pGeoPolygon = null;
                geomtbase = null;
                // gm_ConvexHull fills a GeoPolygon through the ref argument. It is then widened to
                // IGeometry, so a hull that is never assigned comes back as null.
                Module1.gm_ConvexHull(pData, ref pGeoPolygon);
                geomtbase = pGeoPolygon;
                return geomtbase;
            }
        }
        /// <summary>
        /// 交叉判断 Crosses(geom1, geom2)函数因几何拓扑计算误差，若要求一定精度下的拓扑验证，则此函数可满足要求
        /// </summary>
        /// <param name="geom">被比较的几何图形，可为点、线、面。</param>
        /// <param name="tolerance">比较精度</param>
        /// <returns>
        /// 	<b>true</b> 在指定精度范围内，若几层图形拓扑相符。<b>false</b> 几何图形拓扑关系不相符。
        /// </returns>
        public virtual bool Crosses(IGeometry geom, double tolerance)
        {
            // A null record or a null geom returns false, so a false result alone does not show
            // that a comparison took place.
            if ((CAnyLine*)m_native != null && geom != null)
            {
                unsafe
                {
                    int nRet = 0;
                    CGeomBase* pGeom = null;
                    nRet = 0;
                    pGeom = Module1.gm_GetGeomBase(geom);
                    {
                        // _IsCrosses2 receives the tolerance so the crossing test is evaluated
                        // within that precision rather than exactly.
                        nRet = Module1._IsCrosses2(
                            (CGeomBase*)(CAnyLine*)m_native, pGeom, tolerance);
                    }
                    if (1 == nRet) return true;
                    else return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 交叉判断
        /// </summary>
        /// <param name="geom">被比较的几何图形，可为点、线、面。</param>
        /// <returns>
        /// 	<B>true</b> 几何图形拓扑相符。<b>false</b> 几何图形拓扑关系不相符。
        /// </returns>
        public virtual bool Crosses(IGeometry geom)
        {
            // Exact variant of the crossing test. The guards and result mapping match the
            // tolerance overload above.
            if ((CAnyLine*)m_native != null && geom != null)
            {
                unsafe
                {
                    int nRet = 0;
                    CGeomBase* pGeom = null;
                    nRet = 0;
                    pGeom = Module1.gm_GetGeomBase(geom);
                    {
                        // _IsCrosses takes only the two base pointers; no tolerance is involved.
                        nRet = Module1._IsCrosses(
                            (CGeomBase*)(CAnyLine*)m_native, pGeom);
                    }
                    if (1 == nRet) return true;
                    else return false;

                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 求差操作
        /// </summary>
        /// <param name="geom">被比较的几何图形</param>
        /// <returns>如果当前图形为空或geom为空则返回null，否则返回点线面。</returns>
        public virtual IGeometry Difference(IGeometry geom)
        {
            // All set operations in this class call gm_SpaOprator and differ only in the
            // EBaseSOpration selector. This one uses sbsoDifference; Intersection,
            // SymmetricDifference and Union use sbsoIntersection, sbsoXor and sbsoOR.
            if ((CAnyLine*)m_native == null || geom == null)
                return null;
            unsafe
            {
                CGeomBase* pData = (CGeomBase*)(CAnyLine*)m_native;
                IGeometry geom1 = null;
                // Unlike the predicates, the other geometry is passed as the managed IGeometry,
                // not as a CGeomBase*. The result arrives through the ref argument geom1.
                Module1.gm_SpaOprator(RalteTec.GeoObjects.Geometry.EBaseSOpration.sbsoDifference, pData, geom, ref geom1);
                return geom1;
            }
        }

        /// <summary>
        /// 脱节判断 Disjoint(geom1, geom2)函数因几何拓扑计算误差，若要求一定精度下的拓扑验证，则此函数可满足要求
        /// </summary>
        /// <param name="geom">被比较的几何图形，可为点、线、面。</param>
        /// <param name="tolerance">比较精度</param>
        /// <returns>
        /// 	<b>true</b> 在指定精度范围内，若几层图形拓扑相符。<b>false</b> 几何图形拓扑关系不相符。
        /// </returns>
        public virtual bool Disjoint(IGeometry geom, double tolerance)
        {
            // Same guards as the other predicates. Intersects below is built on the same native
            // disjoint routines, so changing these calls changes both methods.
            if ((CAnyLine*)m_native != null && geom != null)
            {
                unsafe
                {
                    int nRet = 0;
                    CGeomBase* pGeom = null;
                    nRet = 0;
                    pGeom = Module1.gm_GetGeomBase(geom);
                    {
                        // _IsDisjoint2 compares within tolerance. Its exact result convention
                        // matters to Intersects, which treats 0 as "not disjoint".
                        nRet = Module1._IsDisjoint2(
                            (CGeomBase*)(CAnyLine*)m_native, pGeom, tolerance);
                    }
                    if (1 == nRet) return true;
                    else return false;

                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 脱节判断
        /// </summary>
        /// <param name="geom">被比较的几何图形，可为点、线、面。</param>
        /// <returns>
        /// 	<B>true</b> 几何图形拓扑相符。<b>false</b> 几何图形拓扑关系不相符。
        /// </returns>
        public virtual bool Disjoint(IGeometry geom)
        {
            // Exact disjoint test. A missing record or geom gives false, which is also what
            // Intersects returns for missing input.
            if ((CAnyLine*)m_native != null && geom != null)
            {
                unsafe
                {
                    int nRet = 0;
                    CGeomBase* pGeom = null;
                    nRet = 0;
                    pGeom = Module1.gm_GetGeomBase(geom);
                    {
                        // Intersects(IGeometry) negates the result of this native routine,
                        // _IsDisjoint.
                        nRet = Module1._IsDisjoint(
                            (CGeomBase*)(CAnyLine*)m_native, pGeom);
                    }
                    if (1 == nRet) return true;
                    else return false;

                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 相等判断 Equals(geom1, geom2)函数因几何拓扑计算误差，若要求一定精度下的拓扑验证，则此函数可满足要求
        /// </summary>
        /// <param name="geom">被比较的几何图形，可为点、线、面。</param>
        /// <param name="tolerance">比较精度</param>
        /// <returns>
        /// 	<b>true</b> 在指定精度范围内，若几层图形拓扑相符。<b>false</b> 几何图形拓扑关系不相符。
        /// </returns>
        public virtual bool Equals(IGeometry geom, double tolerance)
        {
            // The nested checks are the same as the combined condition used elsewhere: either
            // missing side gives false.
            if ((CAnyLine*)m_native != null)
            {
                if (geom != null)
                {
                    unsafe
                    {
                        int nRet = 0;
                        CGeomBase* pGeom = null;
                        nRet = 0;
                        pGeom = Module1.gm_GetGeomBase(geom);
                        {
                            // _IsEquals2 compares the two base pointers within tolerance; only a
                            // result of 1 is treated as equal.
                            nRet = Module1._IsEquals2((CGeomBase*)(CAnyLine*)m_native, pGeom, tolerance);
                        }
                        if (1 == nRet) return true;
                        else return false;

                    }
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

        /// <summary>
        /// 相等判断
        /// </summary>
        /// <param name="geom">被比较的几何图形，可为点、线、面。</param>
        /// <returns>
        /// 	<B>true</b> 几何图形拓扑相符。<b>false</b> 几何图形拓扑关系不相符。
        /// </returns>
        public virtual bool Equals(IGeometry geom)
        {
            // Exact equality test. The guards and the 1-means-true mapping match the tolerance
            // overload.
            if ((CAnyLine*)m_native != null && geom != null)
            {
                unsafe
                {
                    int nRet = 0;
                    CGeomBase* pGeom = null;
                    nRet = 0;
                    pGeom = Module1.gm_GetGeomBase(geom);
                    {
                        nRet = Module1._IsEquals(
                            (CGeomBase*)(CAnyLine*)m_native, pGeom);
                    }
                    if (1 == nRet) return true;
                    else return false;

                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 交集操作
        /// </summary>
        /// <param name="geom">被比较的几何图形</param>
        /// <returns>如果当前图形为空或geom为空则返回null,否则返回点线面。</returns>
        public virtual IGeometry Intersection(IGeometry geom)
        {
            if ((CAnyLine*)m_native == null || geom == null)
                return null;
            unsafe
            {
                CGeomBase* pData = (CGeomBase*)(CAnyLine*)m_native;
                IGeometry geom1 = null;
                Module1.gm_SpaOprator(RalteTec.GeoObjects.Geometry.EBaseSOpration.sbsoIntersection, pData, geom, ref geom1);
                return geom1;
            }
        }

        /// <summary>
        /// 相交判断 Intersects(geom1, geom2)函数因几何拓扑计算误差，若要求一定精度下的拓扑验证，则此函数可满足要求
        /// </summary>
        /// <param name="geom">被比较的几何图形，可为点、线、面。</param>
        /// <param name="tolerance">比较精度</param>
        /// <returns>
        /// 	<b>true</b> 在指定精度范围内，若几层图形拓扑相符。<b>false</b> 几何图形拓扑关系不相符。
        /// </returns>
        public virtual bool Intersects(IGeometry geom, double tolerance)
        {
            // Unlike the other predicates, the true case comes from a native 0. If _IsDisjoint2
            // returns 0, nRet becomes 1 and the method returns true. If it returns 1 or any other
            // value, nRet becomes 0 and the result is false.
            if ((CAnyLine*)m_native != null && geom != null)
            {
                unsafe
                {
                    int nRet = 0;
                    CGeomBase* pGeom = null;
                    nRet = 0;
                    pGeom = Module1.gm_GetGeomBase(geom);
                    {
                        // Intersects is the negation of the native disjoint test within the
                        // given tolerance.
                        nRet = (0 == Module1._IsDisjoint2(
                            (CGeomBase*)(CAnyLine*)m_native, pGeom, tolerance)) ? 1 : 0;
                    }
                    if (1 == nRet) return true;
                    else return false;

                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 相交判断
        /// </summary>
        /// <param name="geom">被比较的几何图形，可为点、线、面。</param>
        /// <returns>
        /// 	<B>true</b> 几何图形拓扑相符。<b>false</b> 几何图形拓扑关系不相符。
        /// </returns>
        public virtual bool Intersects(IGeometry geom)
        {
            // Same null guards as the tolerance overload, so a missing record or geom returns
            // false even though no disjoint test ran.
            if ((CAnyLine*)m_native != null && geom != null)
            {
                unsafe
                {
                    int nRet = 0;
                    CGeomBase* pGeom = null;
                    nRet = 0;
                    pGeom = Module1.gm_GetGeomBase(geom);
                    {
                        // The tolerance-free overload also negates the disjoint test.
                        nRet = (0 == Module1._IsDisjoint(
                            (CGeomBase*)(CAnyLine*)m_native, pGeom)) ? 1 : 0;
                    }
                    if (1 == nRet) return true;
                    else return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 镜像图元
        /// </summary>
        /// <param name="dot1">镜像线的第一个点</param>
        /// <param name="dot2">镜像线的第二个点</param>
        /// <returns>如果当前图形为空则返回null,否则返回镜像图形，与当前图形类型一致</returns>
        public virtual IGeometry Mirror(Dot dot1, Dot dot2)
        {
            // Both axis points are required; any missing input returns null before anything is
            // allocated.
            if ((CAnyLine*)m_native == null || dot1 == null || dot2 == null)
                return null;
            unsafe
            {
                IGeometry geom = null;
                RalteTec.GeoObjects.Geometry.Dots dots = null;
                dots = new RalteTec.GeoObjects.Geometry.Dots();
                if (dots == null)
                {
                    return null;
                }
                // dot1 is appended before dot2, and the mirror axis is the two-point line built
                // from them in that order.
                dots.Append(dot1);
                dots.Append(dot2);
                RalteTec.GeoObjects.Geometry.GeoVarLine pmidot = new RalteTec.GeoObjects.Geometry.GeoVarLine(dots);
                if (pmidot == null)
                {
                    return null;
                }

                // The axis line, the record and the Arc type go to gml_Mirror, which writes the
                // mirrored geometry into geom through the ref argument.
                Module1.gml_Mirror(pmidot, (CAnyLine*)m_native, RalteTec.GeoObjects.GeometryType.Arc, ref geom);
                return geom;
            }
        }

        /// <summary>
        /// 平移操作
        /// </summary>
        /// <param name="offsetx">x坐标的平移量</param>
        /// <param name="offsety">y坐标的平移量</param>
        /// <returns>如果当前图形为空则返回null，否则返回平移后图形，与当前图形类型一致</returns>
        public virtual IGeometry Offset(double offsetx, double offsety)
        {

            // A missing record returns null. Otherwise gml_Offset applies offsetx and offsety and
            // returns a new geometry through geom. For example, with a centre at (1, 2) and an
            // offset of (10, -5), the intended result is centred at (11, -3).
            if ((CAnyLine*)m_native == null)
                return null;
            unsafe
            {
                IGeometry geom = null;
                Module1.gml_Offset(offsetx, offsety, (CAnyLine*)m_native, GeometryType.Arc, ref geom);
                return geom;
            }
        }

        /// <summary>
        /// 交迭判断  Overlaps(geom1, geom2)函数因几何拓扑计算误差，若要求一定精度下的拓扑验证，则此函数可满足要求
        /// </summary>
        /// <param name="geom">被比较的几何图形，可为点、线、面。</param>
        /// <param name="tolerance">比较精度</param>
        /// <returns>
        /// 	<b>true</b> 在指定精度范围内，若几层图形拓扑相符。<b>false</b> 几何图形拓扑关系不相符。
        /// </returns>
        public virtual bool Overlaps(IGeometry geom, double tolerance)
        {
            // Same null guards and 1-means-true mapping as the other tolerance predicates, with
            // _IsOverlaps2 as the native test.
            if ((CAnyLine*)m_native != null && geom != null)
            {
                unsafe
                {
                    int nRet = 0;
                    CGeomBase* pGeom = null;
                    nRet = 0;
                    pGeom = Module1.gm_GetGeomBase(geom);
                    {
                        nRet = Module1._IsOverlaps2(
                            (CGeomBase*)(CAnyLine*)m_native, pGeom, tolerance);
                    }
                    if (1 == nRet) return true;
                    else return false;

                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 交迭判断
        /// </summary>
        /// <param name="geom">被比较的几何图形，可为点、线、面。</param>
        /// <returns>
        /// 	<B>true</b> 几何图形拓扑相符。<b>false</b> 几何图形拓扑关系不相符。
        /// </returns>
        public virtual bool Overlaps(IGeometry geom)
        {
            // Exact overlap test; _IsOverlaps takes no tolerance.
            if ((CAnyLine*)m_native != null && geom != null)
            {
                unsafe
                {
                    int nRet = 0;
                    CGeomBase* pGeom = null;
                    nRet = 0;
                    pGeom = Module1.gm_GetGeomBase(geom);
                    {
                        nRet = Module1._IsOverlaps(
                            (CGeomBase*)(CAnyLine*)m_native, pGeom);
                    }
                    if (1 == nRet) return true;
                    else return false;

                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 关系判断
        /// </summary>
        /// <param name="desc">关系的描述字串</param>
        /// <param name="geom">被比较的几何图形</param>
        /// <param name="tolerance">比较精度</param>
        /// <returns>如果满足desc的拓扑关系返回true，否则返回false。</returns>
        public virtual bool Relation(string desc, IGeometry geom, double tolerance)
        {
            // desc is the relation description string. It is converted to a native narrow string
            // for the duration of the call only.
            if ((CAnyLine*)m_native != null && geom != null)
            {
                unsafe
                {
                    // ManagedString2UnmanagedStringA returns a buffer that this method frees with
                    // FreeUnmanagedBuffer after the native call. The free is skipped only when the
                    // returned pointer is null.
                    sbyte* pDesc = Module1.ManagedString2UnmanagedStringA(desc);
                    {
                        int nRet = 0;
                        CGeomBase* pGeom = null;
                        nRet = 0;
                        pGeom = Module1.gm_GetGeomBase(geom);
                        {
                            // The native relation test receives the converted description pointer
                            // together with both base pointers and the tolerance.
                            nRet = Module1._IsRelation2((CGeomBase*)(CAnyLine*)m_native, pGeom, pDesc, tolerance);
                        }
                        // The buffer is freed before the result is examined, so it is released on
                        // both the true and the false path.
                        if (pDesc != null)
                        {
                            Module1.FreeUnmanagedBuffer((void*)pDesc);
                        }
                        if (1 == nRet) return true;
                        else return false;
                    }
                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 关系判断
        /// </summary>
        /// <param name="desc">关系的描述字串</param>
        /// <param name="geom">被比较的几何图形，可为点、线、面。</param>
        /// <returns>
        /// 	<B>true</b> 几何图形拓扑相符。<b>false</b> 几何图形拓扑关系不相符。
        /// </returns>
        public virtual bool Relation(string desc, IGeometry geom)
        {
            if ((CAnyLine*)m_native != null && geom != null)
            {
                unsafe
                {
                    // Same conversion and release pairing as the tolerance overload; the buffer
                    // must stay alive until _IsRelation returns.
                    sbyte* pDesc = Module1.ManagedString2UnmanagedStringA(desc);
                    {
                        int nRet = 0;
                        CGeomBase* pGeom = null;
                        nRet = 0;
                        pGeom = Module1.gm_GetGeomBase(geom);
                        {
                            nRet = Module1._IsRelation((CGeomBase*)(CAnyLine*)m_native, pGeom, pDesc);
                        }
                        if (pDesc != null)
                        {
                            Module1.FreeUnmanagedBuffer((void*)pDesc);
                        }
                        if (1 == nRet) return true;
                        else return false;

                    }
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 调整大小操作
        /// </summary>
        /// <param name="rc">调整结果的外接矩形区域</param>
        /// <returns>如果当前图形为空，或rc为null则返回null。否则返回调整大小后图形，与当前图形类型一致</returns>
        public virtual IGeometry Resize(Rect rc)
        {
            // rc is the target bounding rectangle, so a null rc returns null without calling
            // native code.
            if ((CAnyLine*)m_native == null || rc == null)
                return null;
            unsafe
            {
                IGeometry geom = null;
                // gml_Resize receives the rectangle, the record and the Arc type, and writes the
                // resized geometry into geom.
                Module1.gml_Resize(rc, (CAnyLine*)m_native, GeometryType.Arc, ref geom);
                return geom;
            }
        }

        /// <summary>
        /// 旋转操作
        /// </summary>
        /// <param name="dot">旋转中心</param>
        /// <param name="angle">旋转角度，沿逆时针计算</param>
        /// <returns>如果当前图形为空或dot为null则返回null，否则返回旋转后的图形，与当前图形类型一致</returns>
        public virtual IGeometry Rotate(Dot dot, double angle)
        {
            // The rotation centre is the given dot, not the arc's stored centre. A null dot or
            // record returns null.
            if ((CAnyLine*)m_native == null || dot == null)
                return null;
            unsafe
            {
                IGeometry geom = null;
                // The angle is passed through unchanged; the summary states it is
                // counter-clockwise.
                Module1.gml_Rotate(dot, angle, (CAnyLine*)m_native, GeometryType.Arc, ref geom);
                return geom;
            }
        }

        /// <summary>
        /// 简化操作，使用道格拉斯普克算法对曲线进行简化
        /// </summary>
        /// <param name="tolerance">简化精度，指曲线中距离小于tolerance时会删除点</param>
        /// <returns>如果当前图形为空则返回null，否则返回简化后图形</returns>
        public virtual IGeometry Simplify(double tolerance)
        {
            // tolerance is the point-removal threshold described in the summary, passed straight
            // to gm_Simplify with the record as CGeomBase*.
            if((CAnyLine*)m_native==null)
            return null;
            unsafe
            {
                IGeometry geom = null;
                Module1.gm_Simplify((CGeomBase*)(CAnyLine*)m_native, tolerance, ref geom);
                return geom;
            }
        }

        /// <summary>
        /// 分割操作
        /// </summary>
        /// <param name="line">定义分割线</param>
        /// <returns>如果当前图形为空则返回null，否则返回一组点线面。</returns>
        public virtual IGeometry[] Split(IGeoLine line)
        {
            // When both the record and line are present, the method returns a two-element array.
            // gm_Split fills geom1 and geom2 through ref arguments, and a piece that is not
            // produced leaves its slot null.
            if ((CAnyLine*)m_native == null || line == null)
                return null;
            unsafe
            {
                IGeometry geom1 = null;
                IGeometry geom2 = null;
                Module1.gm_Split((CGeomBase*)(CAnyLine*)m_native, line, ref geom1, ref geom2);
                // Slot 0 holds the first ref output and slot 1 the second, so callers must check
                // each element for null rather than rely on the array length.
                IGeometry[] pSplitGeometry = new IGeometry[2];
                pSplitGeometry[0] = geom1;
                pSplitGeometry[1]=geom2;
                return pSplitGeometry;
            }
        }

        /// <summary>
        ///   对称相交求交
        /// </summary>
        /// <param name="geom">被交的图形可为点、线、面。</param>
        /// <returns>如果当前图形为空则返回null，否则返回点线面。</returns>
        public virtual IGeometry SymmetricDifference(IGeometry geom)
        {
            // Symmetric difference uses the sbsoXor selector. The same null guard as the other set
            // operations returns null for a missing record or geom.
            if ((CAnyLine*)m_native == null || geom == null)
                return null;
            unsafe
            {
                CGeomBase* pData = (CGeomBase*)(CAnyLine*)m_native;
                IGeometry geom1 = null;
                Module1.gm_SpaOprator(RalteTec.GeoObjects.Geometry.EBaseSOpration.sbsoXor, pData, geom, ref geom1);
                return geom1;
            }
        }
        /// <summary>
        /// 触边判断  Touches(geom1, geom2)函数因几何拓扑计算误差，若要求一定精度下的拓扑验证，则此函数可满足要求
        /// </summary>
        /// <param name="geom">被比较的几何图形，可为点、线、面。</param>
        /// <param name="tolerance">比较精度</param>
        /// <returns>
        /// 	<b>true</b> 在指定精度范围内，若几层图形拓扑相符。<b>false</b> 几何图形拓扑关系不相符。
        /// </returns>
        public virtual bool Touches(IGeometry geom, double tolerance)
        {
            // Same pattern as the other tolerance predicates, with _IsTouches2 as the native test.
            if ((CAnyLine*)m_native != null && geom != null)
            {
                unsafe
                {
                    int nRet = 0;
                    CGeomBase* pGeom = null;
                    nRet = 0;
                    pGeom = Module1.gm_GetGeomBase(geom);
                    {
                        nRet = Module1._IsTouches2(
                            (CGeomBase*)(CAnyLine*)m_native, pGeom, tolerance);
                    }
                    if (1 == nRet) return true;
                    else return false;

                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 触边判断
        /// </summary>
        /// <param name="geom">被比较的几何图形，可为点、线、面。</param>
        /// <returns>
        /// 	<B>true</b> 几何图形拓扑相符。<b>false</b> 几何图形拓扑关系不相符。
        /// </returns>
        public virtual bool Touches(IGeometry geom)
        {
            // Exact touch test; _IsTouches takes only the two base pointers.
            if ((CAnyLine*)m_native != null && geom != null)
            {
                unsafe
                {
                    int nRet = 0;
                    CGeomBase* pGeom = null;
                    nRet = 0;
                    pGeom = Module1.gm_GetGeomBase(geom);
                    {
                        nRet = Module1._IsTouches(
                            (CGeomBase*)(CAnyLine*)m_native, pGeom);
                    }
                    if (1 == nRet) return true;
                    else return false;

                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 求和操作  与当前图形求和
        /// </summary>
        ///<param name="geom">被求和的几何图形</param>
        /// <returns>如果当前图形为空则返回null,否则返回点线面，与当前图形类型一致</returns>
        public virtual IGeometry Union(IGeometry geom)
        {
            // Union uses the sbsoOR selector of gm_SpaOprator. The result arrives through geom1
            // and may be null if nothing is assigned.
            if ((CAnyLine*)m_native == null || geom == null)
                return null;
            unsafe
            {
                CGeomBase* pData = (CGeomBase*)(CAnyLine*)m_native;
                IGeometry geom1 = null;
                Module1.gm_SpaOprator(RalteTec.GeoObjects.Geometry.EBaseSOpration.sbsoOR, pData, geom, ref geom1);
                return geom1;
            }
        }
        /// <summary>
        /// Within判断 Within(geom1, geom2)函数因几何拓扑计算误差，若要求一定精度下的拓扑验证，则此函数可满足要求
        /// </summary>
        /// <param name="geom">被比较的几何图形，可为点、线、面。</param>
        /// <param name="tolerance">比较精度</param>
        /// <returns>
        /// 	<b>true</b> 在指定精度范围内，若几层图形拓扑相符。<b>false</b> 几何图形拓扑关系不相符。
        /// </returns>
        public virtual bool Within(IGeometry geom, double tolerance)
        {
            // Within is evaluated by _IsWithin2 with this record first and geom second; only a
            // result of 1 is true.
            if ((CAnyLine*)m_native != null && geom != null)
            {
                unsafe
                {
                    int nRet = 0;
                    CGeomBase* pGeom = null;
                    nRet = 0;
                    pGeom = Module1.gm_GetGeomBase(geom);
                    {
                        nRet = Module1._IsWithin2(
                            (CGeomBase*)(CAnyLine*)m_native, pGeom, tolerance);
                    }
                    if (1 == nRet) return true;
                    else return false;

                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Within判断 
        /// </summary>
        /// <param name="geom">被比较的几何图形，可为点、线、面。</param>
        /// <returns>
        /// 	<B>true</b> 几何图形拓扑相符。<b>false</b> 几何图形拓扑关系不相符。
        /// </returns>
        public virtual bool Within(IGeometry geom)
        {
            // Exact variant of Within, with the same argument order as the tolerance overload.
            if ((CAnyLine*)m_native != null && geom != null)
            {
                unsafe
                {
                    int nRet = 0;
                    CGeomBase* pGeom = null;
                    nRet = 0;
                    pGeom = Module1.gm_GetGeomBase(geom);
                    {
                        nRet = Module1._IsWithin(
                            (CGeomBase*)(CAnyLine*)m_native, pGeom);
                    }
                    if (1 == nRet) return true;
                    else return false;

                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 将GeoArc进行深拷贝。
        /// </summary>
        /// <returns>返回深拷贝后的GeoArc</returns>
         public virtual IGeometry Clone()
        {
            // A missing record returns null rather than an empty arc.
            if ((CAnyLine*)this.m_native == null)
            {
                return null;
            }
            GeoArc geoArc = null;
            unsafe
            {
                geoArc = null;
                // The new GeoArc allocates its own record in its constructor, so the copy lands in
                // separate storage from this instance's record.
                geoArc = new GeoArc();
                if (geoArc == null) return geoArc;
                // Destination first, source second: CopyAnyLine copies this record into the new
                // instance's record, reached through its Handle.
                Module1.CopyAnyLine((CAnyLine*)geoArc.Handle.ToPointer(), (CAnyLine*)m_native);
            }
            return geoArc;
        }

        /// <summary>
        /// 获取图形维度。二维返回Dim2，三维返回Dim3，否则返回NoDim
        /// </summary>
        /// <value>The dimension.</value>
        public virtual GeometryDimension Dimension
        {
            get
            {
                unsafe
                {
                    if ((CAnyLine*)m_native != null)
                    {
                        int n = 0;
                        // The CVarLine at byte offset 8 of the record is the dot string.
                        // ReadDimension returns its dimension, which the switch maps as 2 to Dim2,
                        // 3 to Dim3, and any other value to NoDim.
                        n = Module1.ReadDimension((CVarLine*)((byte*)(CAnyLine*)m_native + 8));
                        switch (n)
                        {
                            case 2:
                                return GeometryDimension.Dim2;
                            case 3:
                                return GeometryDimension.Dim3;
                            default:
                                return GeometryDimension.NoDim;
                        }
                    }
                    // Without a record, no dimension can be read, so NoDim is returned.
                    return GeometryDimension.NoDim;
                }
            }
        }

        /// <summary>
        /// 判断是否为空，若当前对象为空或IsEmpty返回true，否则返回false
        /// </summary>
        /// <value><c>true</c> if this instance is empty; otherwise, <c>false</c>.</value>
        public virtual bool IsEmpty
        {
            get
            {
                unsafe
                {
                    if ((CAnyLine*)m_native != null)
                    {
                        // The initial value is always overwritten by gm_IsEmpty. A positive native
                        // result means empty; zero or a negative result means not empty.
                        int nRet = -2;
                        nRet = Module1.gm_IsEmpty((CGeomBase*)(CAnyLine*)m_native);
                        if (nRet > 0) return true;
                        else return false;
                    }
                    else
                    {
                        // A missing record is reported as empty, the opposite of the predicates,
                        // which report false for missing input.
                        return true;
                    }
                }

            }
        }

        /// <summary>
        /// 得到起始和终止点
        /// </summary>
        /// <returns>如果当前对象为空或为维度不为2返回null，否则返回GeoDots对象</returns>
        public virtual Dots Get2Dots()
        {
            unsafe
            {
                // Returns null unless the dot string at offset 8 is two-dimensional, so a
                // three-dimensional arc yields null here.
                if ((CAnyLine*)m_native == null)
                    return null;
                if (Module1.ReadDimension((CVarLine*)((byte*)(CAnyLine*)m_native + 8)) != 2)
                    return null;
                Dots geodots = null;
                geodots = new Dots();
                if (geodots == null)
                    return null;
                // CopyVarLine writes the record's dot string into the new Dots, reached through
                // its Handle as a CVarLine*.
                Module1.CopyVarLine((CVarLine*)geodots.Handle.ToPointer(), (CVarLine*)((byte*)(CAnyLine*)m_native + 8));
                return geodots;
            }
        }


        /// <summary>
        /// 获取三维起始和终止点
        /// </summary>
        /// <returns>如果当前对象为空返回null，否则返回Geo3Dots对象</returns>
        public virtual Dots3D Get3Dots()
        {
            unsafe
            {
                // Unlike Get2Dots, this method checks no dimension; the dot string at offset 8 is
                // copied into a new Dots3D whatever its dimension.
                if ((CAnyLine*)m_native == null)
                    return null;
                Dots3D geo3dots = null;
                geo3dots = new Dots3D();
                if (geo3dots == null)
                    return null;
                Module1.CopyVarLine((CVarLine*)geo3dots.Handle.ToPointer(), (CVarLine*)((byte*)(CAnyLine*)m_native + 8));
                return geo3dots;
            }
        }

        /// <summary>
        /// 获取和设置起始角度
        /// </summary>
        /// <value>如果要设置则会Angle0进行赋值，如果为获取则直接会返回，当前对象为空时返回0。</value>
        public double Angle0
        {
            get
            {
                unsafe
                {
                    // The start angle is a double at byte offset 72 of the record, the slot that
                    // Set also writes. Reading without a record returns 0.
                    if ((CAnyLine*)m_native == null)
                    {
                        return 0;
                    }
                    return
               *(double*)((byte*)(CAnyLine*)m_native + 72);
                }
            }
            set
            {
                unsafe
                {
                    // Without a record the assignment is silently dropped. Otherwise the value is
                    // written directly into the record, and no native routine is called to update
                    // the dot string at offset 8.
                    if ((CAnyLine*)m_native == null)
                    {
                        return;
                    }
                    *(double*)((byte*)(CAnyLine*)m_native + 72) = value;
                }
            }
        }

        /// <summary>
        /// 获取和设置终止角度
        /// </summary>
        /// <value>如果要设置则会Angle1进行赋值，如果为获取则直接会返回，当前对象为空时返回0。</value>
        public double Angle1
        {
            get
            {
                unsafe
                {
                    // The end angle is a double at byte offset 80, directly after the start angle.
                    // Reading without a record returns 0.
                    if ((CAnyLine*)m_native == null)
                    {
                        return 0;
                    }
                    return
               *(double*)((byte*)(CAnyLine*)m_native + 80);
                }
            }
            set
            {
                unsafe
                {
                    // Like the Angle0 setter, this writes only the stored field. The dot string at
                    // offset 8 is not touched.
                    if ((CAnyLine*)m_native == null)
                    {
                        return;
                    }
                    *(double*)((byte*)(CAnyLine*)m_native + 80) = value;
                }
            }
        }

        /// <summary>
        /// 获取圆心Dot对象
        /// </summary>
        /// <returns>如果当前对象为空返回null，否则返回Dot对象。</returns>
        public Dot GetCenter()
        {
            Dot pDot = null;
            unsafe
            {
                // The centre X and Y are read from offsets 48 and 56, the slots that Set writes.
                // The new Dot holds copies of the two doubles, so changing it does not move the
                // arc.
                if ((CAnyLine*)m_native != null)
                {
                    pDot = new Dot(*(double*)((byte*)(CAnyLine*)m_native + 48),
                        *(double*)((byte*)(CAnyLine*)m_native + 56));
                    return pDot;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 获取和设置半径
        /// </summary>
        /// <value>如果要设置则会Radius进行赋值，如果为获取则直接会返回，当前对象为空时返回0。</value>
        public double Radius
        {
            get
            {
                unsafe
                {
                    // The radius is a double at offset 64. After Set(new Dot(3, 4), 2, a0, a1),
                    // this getter returns 2 and GetCenter returns (3, 4).
                    if ((CAnyLine*)m_native == null)
                    {
                        return 0;
                    }
                    return *(double*)((byte*)(CAnyLine*)m_native + 64);
                }
            }
            set
            {
                unsafe
                {
                    // As with the angles, a missing record drops the value silently, and the write
                    // touches only the radius field.
                    if ((CAnyLine*)m_native == null)
                    {
                        return;
                    }
                    *(double*)((byte*)(CAnyLine*)m_native + 64) = value;
                }
            }
        }
        #region 几何对象与WKB转换

        /// <summary>
        /// 从WKB加载几何对象
        /// </summary>
        /// <param name="b">待加载的WKB</param>
        /// <returns>成功返回true,否则返回false</returns>
        public virtual bool LoadWKB(Byte[] b)
        {
            // A missing record or a null array returns false before any allocation.
            if ((CAnyLine*)m_native == null || b == null)
                return false;
            unsafe
            {
                SByte* pData = null;
                int DataLen = b.Length;
                // The WKB bytes are copied into a native buffer of exactly b.Length bytes. For an
                // empty array a zero-length buffer is requested, and a null result from the
                // allocator makes the method return false.
                pData = (SByte*)Module1.AllocUnmanagedBuffer((uint)DataLen);
                if (pData == null)
                    return false;
                System.Runtime.InteropServices.Marshal.Copy(b, 0, (IntPtr)pData, DataLen);
                // Load_WKB parses the buffer into this record. A positive return means success.
                int Ret = Module1.Load_WKB((CGeomBase*)(CAnyLine*)m_native, pData, DataLen);
                // The buffer is freed right after parsing and before the result is checked, so it
                // is released whether the load succeeded or not.
                Module1.FreeUnmanagedBuffer((void*)pData);
                pData = null;
                if (Ret > 0)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// 当前对象转换为wkb
        /// </summary>
        /// <returns>wkb对象</returns>
        public virtual Byte[] SaveWKB()
        {
            if ((CAnyLine*)m_native == null)
                return null;
            unsafe
            {
                sbyte* pData = null;
                // GetWKBLength sizes the output first. A length below 1 returns null without
                // allocating anything.
                int DataLen = Module1.GetWKBLength((CGeomBase*)(CAnyLine*)m_native);
                if (DataLen < 1)
                    return null;
                pData = (sbyte*)Module1.AllocUnmanagedBuffer((uint)DataLen);
                if (pData == null)
                    return null;
                // Save_WKB fills the buffer. Only a positive result copies all DataLen bytes into
                // a new managed array; for example, a reported length of 100 yields a 100-byte
                // array.
                int nRet = Module1.Save_WKB((CGeomBase*)(CAnyLine*)m_native, pData, DataLen);
                Byte[] b = null;
                if (nRet > 0)
                {
                    b = new Byte[DataLen];
                    System.Runtime.InteropServices.Marshal.Copy((IntPtr)pData, b, 0, DataLen);
                }
                // The native buffer is freed after a successful or a failed save, and a failed
                // save returns the null array.
                Module1.FreeUnmanagedBuffer((void*)pData);
                pData = null;

                return b;
            }
        }
        #endregion
        #region IDisposable 成员

        /// <summary>
        /// 释放本地资源
        /// </summary>
        public void ReleaseNativeResources()
        {
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only the disposing path releases anything. ReleaseNativeResources runs first, and
            // the finally block still disposes the handle if that call throws. With disposing
            // false, nothing happens.
            if (disposing)
            {
                try
                {
                    ReleaseNativeResources();
                }
                finally
                {
                    ((IDisposable)m_native).Dispose();
                }
            }
        }

        /// <summary>
        /// Releases all resources used by the <see cref="GeoArc"/>.
        /// </summary>
        public void Dispose()
        {
            // After the explicit release, SuppressFinalize tells the runtime that no finalizer
            // needs to run for this instance.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion


        /// <summary>
        /// 构造函数：创建一个空的线，本地对象由当前实例拥有并在Dispose时释放。
        /// </summary>
        public unsafe GeoArc()
        {
            // A new handle is created for each instance, so no record is shared between GeoArc
            // objects, including clones.
            m_native = new NativeLineHandle();
            // Module1.@new allocates a block of sizeof(CAnyLine) bytes and the handle takes it
            // over. No arc field is written here, so Set, LoadWKB or Load must fill the record
            // before its values are meaningful.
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
        /// 设置圆弧的圆心、半径、起始角度和终止角度，可由GetCenter、Radius、Angle0和Angle1读回
        /// </summary>
        public virtual unsafe void Set(Dot center, double radius, double angle0, double angle1)
        {
            // Writes the five arc fields at the offsets the accessors read: centre X at 48, centre
            // Y at 56, radius at 64, start angle at 72, end angle at 80. A null centre or record
            // leaves the record unchanged, and the dot string at offset 8 is not updated here.
            if ((CAnyLine*)m_native == null || center == null)
                return;
            *(double*)((byte*)(CAnyLine*)m_native + 48) = center.X;
            *(double*)((byte*)(CAnyLine*)m_native + 56) = center.Y;
            *(double*)((byte*)(CAnyLine*)m_native + 64) = radius;
            *(double*)((byte*)(CAnyLine*)m_native + 72) = angle0;
            *(double*)((byte*)(CAnyLine*)m_native + 80) = angle1;
        }
    }
}
