/*
 * Wraps a native three-point arc record as a managed geometry, so it can be passed to the native
 * geometry library for topology tests, set operations, transforms, coordinate-system conversion
 * and serialization. The constructor allocates one native CAnyLine block and stores it in
 * m_native, which every other member reads through a cast to CAnyLine* or CGeomBase*. Most members
 * check that pointer and their reference arguments first, then forward to a Module1 routine.
 * Predicates turn the native integer result into a bool, and operations return a new geometry that
 * the routine writes back through a ref parameter. Dispose releases the native block, so the
 * object should not be used after it.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects.SpatialRef;

namespace RalteTec.GeoObjects.Geometry
{
    /**
* @brief GeoArc3 三点圆弧几何类，实现IGeoLine接口。本类用于表示圆弧，由起点、中间点和终点确定。
*/
    public class GeoArc3 : IGeoLine, IGeometryExp, IDisposable
    {
        #region 成员变量

        /// <summary>
        /// Owns the native arc block for this instance's whole lifetime; it is assigned once in the
        /// constructor and disposed in Dispose(true), and every pointer handed out by Handle or
        /// Clone points into memory reached through it.
        /// </summary>
        private readonly NativeLineHandle m_native;
        #endregion

        /// <summary>
        /// 获取底层圆弧对象的指针
        /// </summary>
        public virtual unsafe IntPtr Handle
        {
            // Converts the handle to CAnyLine* and wraps that address; the IntPtr is not owned by
            // the caller and becomes invalid once this object is disposed.
            get
            {
                // Clone, Get2Dots and Get3Dots use this same conversion on other objects to reach
                // their native storage before copying data into it.
                return new IntPtr((CAnyLine*)this.m_native);
            }
        }

        /// <summary>
        /// 获取当前几何对象类型
        /// </summary>
        public virtual GeometryType Type { get { return GeometryType.Arc3; } }

        /// <summary>
        /// 坐标系转换函数
        /// </summary>
        /// <param name="srsSref">源坐标系统</param>
        /// <param name="desSref">目标坐标系统</param>
        /// <param name="param">椭球转参数三参数或者七参数</param>
        /// <returns>转换之后的几何图形</returns>
        public virtual IGeometry TransSRS(SRefData srsSref, SRefData desSref, ElpTransParam param)
        {
            //判定参数输入合法性
            unsafe
            {
                // A missing native object or either spatial reference short-circuits to null, so a
                // caller cannot tell invalid input apart from a conversion that produced nothing.
                if ((this.m_native == null) || (srsSref == null) || (desSref == null))
                {
                    return null;
                }
            }

            IGeometry ret = null;
            unsafe
            {
                ret = null;

                // The ellipsoid parameter goes to the native routine together with the Arc3 type
                // tag, which tells it what kind of geometry to build for the result written into
                // ret.
                Module1.gml_TransSRS(this.m_native, srsSref, desSref, param, GeometryType.Arc3, ref ret);
            }

            return ret;
        }

        /// <summary>
        /// 坐标系转换函数
        /// </summary>
        /// <param name="srsSref">源坐标系统</param>
        /// <param name="desSref">目标坐标系统</param>
        /// <returns>转换之后的几何图形</returns>
        public virtual IGeometry TransSRS(SRefData srsSref, SRefData desSref)
        {
            //判定参数输入合法性
            unsafe 
            {
                // The same guard as the overload that takes ellipsoid parameters; this one leaves
                // the datum shift out of the native call entirely.
                if ((this.m_native == null) || (srsSref == null) || (desSref == null))
                {
                    return null;
                }
            }

            IGeometry ret = null;
            unsafe
            {
                ret = null;

                // Same native routine as above, but the overload without ElpTransParam, so the
                // conversion runs with no explicit three- or seven-parameter datum shift.
                Module1.gml_TransSRS(this.m_native, srsSref, desSref, GeometryType.Arc3, ref ret);
            }

            return ret;
        }
        
        #region IGeomentry接口实现
        /**
	 * @brief 获取图形的边界。
	 * @return 返回结果几何体。
	 */
        public virtual IGeometry Boundary()
        {
            IGeometry ret = null;
            unsafe {
                // The null check sits inside the unsafe block because comparing the handle with
                // null goes through its pointer conversion.
                if (this.m_native == null)
                {
                    return null;
                }
                ret = null;
                // The boundary geometry, whatever concrete type the native side picks, is
                // delivered through ret; ret stays null if nothing is written.
                Module1.gm_GetBoundary(this.m_native, ref ret);
            }
            return ret;
        }

        /**
	 * @brief 缓冲
	 * @param lDis 左（或上）缓冲距离
	 * @param rDis 右（或下）缓冲距离
	 * @param endCapStyle 缓冲区端点样式
	 * @return 返回结果几何体指针。
	 */
        public virtual IGeometry Buffer(double lDis, double rDis, int endCapStyle)
        {
            unsafe
            {
                if (this.m_native == null)
                {
                    return null;
                }
                // This overload starts from a fresh polygon object and hands it to gm_Buffer by
                // reference, whereas the two-distance overload starts from null.
                GeoPolygon pGeoPolygon = new GeoPolygon();
                // Left and right distances are passed separately, so a one-sided buffer is asked
                // for with one of them set to zero; the cap style is narrowed to short, so values
                // outside the short range wrap.
                Module1.gm_Buffer(this.m_native, (double)lDis, (double)rDis, (short)endCapStyle, ref pGeoPolygon);
                return pGeoPolygon;
            }
        }

        /**
	 * @brief 缓冲
	 * @param lDis 左（或上）缓冲距离
	 * @param rDis 右（或下）缓冲距离
	 * @return 返回结果几何体指针。
	 */
        public virtual IGeometry Buffer(double lDis, double rDis)
        {
            unsafe
            {
                if (this.m_native == null)
                {
                    return null;
                }
                // The result starts as null here; whatever gm_Buffer writes back is returned
                // unchanged, and if it writes nothing, null is returned.
                GeoPolygon pGeoPolygon = null;
                // Cap style 0 is passed explicitly, so calling this overload is the same as
                // calling Buffer(lDis, rDis, 0).
                Module1.gm_Buffer(this.m_native, (double)lDis, (double)rDis, (short)0, ref pGeoPolygon);
                return pGeoPolygon;
            }
        }

        /**
	 * @brief 拓扑操作，测试几何体geom是否被包含在当前几何体内。
	 * @param geom 被比较的几何体
	 * @param tolerance 误差
	 * @return 如果geom被包含在当前几何体内则返回真，否则返回假。
	 */
        public virtual bool Contains(IGeometry geom, double tolerance)
        {
            unsafe
            {
                if ((this.m_native == null) || (geom == null))
                {
                    return false;
                }

                {
                    bool ret;
                    int ret_val;
                    CGeomBase* pGeomBase = null;

                    ret_val = 0;

                    // Fetches the native base pointer of the other geometry; every predicate in
                    // this class compares this arc against that pointer, not against the managed
                    // object.
                    pGeomBase = Module1.gm_GetGeomBase(geom);

                    // The tolerance variants call the routines whose names end in 2; the overloads
                    // without a tolerance call the plain ones.
                    ret_val = Module1._IsContains2(this.m_native, pGeomBase, tolerance);
                    // Only an exact 1 counts as true; 0 and any other code, such as a negative
                    // error value, all come back as false.
                    if (ret_val == 1)
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }

                    return ret;
                }
            }
        }

        /**
	 * @brief 拓扑操作，测试几何体geom是否被包含在当前几何体内。
	 * @param geom 被比较的几何体
	 * @return 如果geom被包含在当前几何体内则返回真，否则返回假。
	 */
        public virtual bool Contains(IGeometry geom)
        {
            unsafe
            {
                if ((this.m_native == null) || (geom == null))
                {
                    return false;
                }

                {
                    bool ret;
                    int ret_val;
                    CGeomBase* pGeomBase = null;

                    ret_val = 0;

                    pGeomBase = Module1.gm_GetGeomBase(geom);

                    // Same pattern as the tolerance overload but without a tolerance, so it uses
                    // whatever default tolerance _IsContains applies.
                    ret_val = Module1._IsContains(this.m_native, pGeomBase);
                    if (ret_val == 1)
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }

                    return ret;
                }
            }
        }

        /**
	 * @brief 生成当前几何体的凸壳几何体。
	 * @return 凸壳几何体。
	 */
        public virtual IGeometry ConvexHull()
        {
            unsafe
            {
                if (this.m_native == null)
                {
                    return null;
                }
                GeoPolygon pGeo = null;
                IGeometry ret = null;
                ret = null;

                // The hull is received as a GeoPolygon and only afterwards widened to IGeometry,
                // so the caller always gets either a polygon or null.
                Module1.gm_ConvexHull(this.m_native, ref pGeo);

                // The assignment just widens the type; if the native call left pGeo null, the
                // method returns null.
                ret = pGeo;
                return ret;
            }
        }

        /**
	 * @brief 拓扑操作 当前几何图形是否同 geom 产生交叉
	 * @param geom 被比较的几何体
	 * @param tolerance 误差
	 * @return 如果产生交错则返回真，否则返回假。
	 */
        public virtual bool Crosses(IGeometry geom, double tolerance)
        {
            unsafe
            {
                if ((this.m_native == null) || (geom == null))
                {
                    return false;
                }
                {
                    bool ret;
                    int ret_val;
                    CGeomBase* pGeomBase = null;

                    ret_val = 0;

                    pGeomBase = Module1.gm_GetGeomBase(geom);

                    // A 1 maps to true; any other return, including an error code, reads as "does
                    // not cross".
                    ret_val = Module1._IsCrosses2(this.m_native, pGeomBase, tolerance);
                    if (ret_val == 1)
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }

                    return ret;
                }
            }
        }

        /**
	 * @brief 拓扑操作 当前几何图形是否同 geom 产生交叉
	 * @param geom 被比较的几何体
	 * @return 如果产生交错则返回真，否则返回假。
	 */
        public virtual bool Crosses(IGeometry geom)
        {
            unsafe
            {
                if ((this.m_native == null) || (geom == null))
                {
                    return false;
                }

                {
                    bool ret;
                    int ret_val;
                    CGeomBase* pGeomBase = null;

                    ret_val = 0;

                    pGeomBase = Module1.gm_GetGeomBase(geom);

                    // The overload without a tolerance, mapped the same way: only 1 is true.
                    ret_val = Module1._IsCrosses(this.m_native, pGeomBase);
                    if (ret_val == 1)
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }

                    return ret;
                }
            }
        }

        /**
	 * @brief 拓扑操作，返回当前几何图对于geom几何图的差异。
	 * @param geom 被比较的几何体
	 * @return 返回结果几何体。
	 */
        public virtual IGeometry Difference(IGeometry geom)
        {
            unsafe
            {
                if ((this.m_native == null) || (geom == null))
                {
                    return null;
                }
                IGeometry ret = null;
                ret = null;

                // Operation code 1 selects the difference (this minus geom); Intersection, Union
                // and SymmetricDifference pass 2, 3 and 4 to the same routine.
                Module1.gm_SpaOprator(1, this.m_native, geom, ref ret);
                return ret;
            }
        }

        /**
	 * @brief 拓扑操作，测试当前几何图是否同geom几何图有联系。
	 * @param geom 被比较的几何体
	 * @param tolerance 误差
	 * @return 如果不存在联系则返回真，否则返回假。
	 */
        public virtual bool Disjoint(IGeometry geom, double tolerance)
        {
            unsafe
            {
                if ((this.m_native == null) || (geom == null))
                {
                    return false;
                }
                {
                    bool ret;
                    int ret_val;
                    CGeomBase* pGeomBase = null;

                    ret_val = 0;

                    pGeomBase = Module1.gm_GetGeomBase(geom);

                    // Disjoint is true only when the native result is exactly 1, and the
                    // Intersects overloads with a tolerance negate this same call.
                    ret_val = Module1._IsDisjoint2(this.m_native, pGeomBase, tolerance);
                    if (ret_val == 1)
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }

                    return ret;
                }
            }
        }

        /**
	 * @brief 拓扑操作，测试当前几何图是否同geom几何图有联系。
	 * @param geom 被比较的几何体
	 * @return 如果不存在联系则返回真，否则返回假。
	 */
        public virtual bool Disjoint(IGeometry geom)
        {
            unsafe
            {
                if ((this.m_native == null) || (geom == null))
                {
                    return false;
                }

                {
                    bool ret;
                    int ret_val;
                    CGeomBase* pGeomBase = null;

                    ret_val = 0;

                    pGeomBase = Module1.gm_GetGeomBase(geom);

                    // A result that is neither 0 nor 1 makes both Disjoint and Intersects return
                    // false for the same pair, because Intersects tests for 0 and Disjoint tests
                    // for 1.
                    ret_val = Module1._IsDisjoint(this.m_native, pGeomBase);
                    if (ret_val == 1)
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }

                    return ret;
                }
            }
        }

        /**
	 * @brief 拓扑操作，测试几何体在一定误差范围内是否相等
	 * @param geom 被比较的几何体
	 * @param tolerance 误差
	 * @return 如果当前几何图形同geom在一定误差范围内相等则返回真，否则返回假。
	 */
        public virtual bool Equals(IGeometry geom, double tolerance)
        {
            unsafe
            {
                if ((this.m_native == null) || (geom == null))
                {
                    return false;
                }

                {
                    bool ret;
                    int ret_val;
                    CGeomBase* pGeomBase = null;

                    ret_val = 0;

                    pGeomBase = Module1.gm_GetGeomBase(geom);

                    // Equality within the given tolerance is decided natively, and a return of 1
                    // means equal.
                    ret_val = Module1._IsEquals2(this.m_native, pGeomBase, tolerance);
                    if (ret_val == 1)
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }

                    return ret;
                }
            }
        }

        /**
	 * @brief 拓扑操作，测试几何体相等
	 * @param geom 被比较的几何体
	 * @return 如果当前几何图形同geom相等则返回真，否则返回假。
	 */
        public virtual bool Equals(IGeometry geom)
        {
            unsafe
            {
                if ((this.m_native == null) || (geom == null))
                {
                    return false;
                }

                {
                    bool ret;
                    int ret_val;
                    CGeomBase* pGeomBase = null;

                    ret_val = 0;

                    pGeomBase = Module1.gm_GetGeomBase(geom);

                    // This overloads the IGeometry comparison; it is a separate method from
                    // object.Equals(object) and does not change hash-code behaviour.
                    ret_val = Module1._IsEquals(this.m_native, pGeomBase);
                    if (ret_val == 1)
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }

                    return ret;
                }
            }
        }

        /**
	 * @brief 拓扑操作，返回当前几何图同geom几何图的相交部分。
	 * @param geom 被比较的几何体
	 * @return 返回结果几何体。
	 */
        public virtual IGeometry Intersection(IGeometry geom)
        {
            unsafe
            {
                if ((this.m_native == null) || (geom == null))
                {
                    return null;
                }
                IGeometry ret = null;
                ret = null;

                // Code 2 asks gm_SpaOprator for the intersection; the result type depends on the
                // native operation and may be null.
                Module1.gm_SpaOprator(2, this.m_native, geom, ref ret);
                return ret;
            }
        }

        /**
	 * @brief 拓扑操作，测试当前几何图是否同geom在任何位置存在相交（交错）。
	 * @param geom 被比较的几何体
	 * @return 如果存在相交（交错）则返回真，否则返回假。
	 */
        public virtual bool Intersects(IGeometry geom)
        {
            unsafe
            {
                if ((this.m_native == null) || (geom == null))
                {
                    return false;
                }

                {
                    bool ret;
                    int ret_val;
                    CGeomBase* pGeomBase = null;

                    ret_val = 0;

                    pGeomBase = Module1.gm_GetGeomBase(geom);

                    // This overload reports intersection when the native disjoint test returns 0.
                    ret_val = Module1._IsDisjoint(this.m_native, pGeomBase);
                    // For example, a native return of 1 (disjoint) gives false, 0 gives true, and
                    // an error value such as -1 also gives false.
                    if (ret_val == 0)
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }

                    return ret;
                }
            }
        }

        /**
	 * @brief 拓扑操作，测试当前几何图是否同geom在一定误差范围内存在相交（交错）。
	 * @param geom 被比较的几何体
	 * @param tolerance 误差
	 * @return 如果存在相交（交错）则返回真，否则返回假。
	 */
        public virtual bool Intersects(IGeometry geom, double tolerance)
        {
            unsafe
            {
                if ((this.m_native == null) || (geom == null))
                {
                    return false;
                }

                {
                    bool ret;
                    int ret_val;
                    CGeomBase* pGeomBase = null;

                    ret_val = 0;

                    pGeomBase = Module1.gm_GetGeomBase(geom);

                    // This overload reports intersection when the native disjoint test with
                    // tolerance returns 0.
                    ret_val = Module1._IsDisjoint2(this.m_native, pGeomBase, tolerance);
                    // Same mapping as the overload without a tolerance: only 0 means intersecting.
                    if (ret_val == 0)
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }

                    return ret;
                }
            }
        }

        /**
	 * @brief 变换函数，镜像。
	 * @param dot1 镜像轴线定点1
	 * @param dot2 镜像轴线定点2
	 * @return 镜像后的几何体指针。
	 */
        public virtual IGeometry Mirror(Dot dot1, Dot dot2)
        {
            unsafe
            {
                if ((this.m_native == null) || (dot1 == null) || (dot2 == null))
                {
                    return null;
                }
                IGeometry pGeo = null;
                Dots pDots = null;
                // The two axis points are packed into a two-point dot string so the native mirror
                // routine gets its axis as a polyline.
                pDots = new Dots();

                pDots.Append(dot1);
                pDots.Append(dot2);

                // The temporary polyline exists only to describe the mirror axis; dot1 and dot2
                // must differ for that axis to have a direction.
                GeoVarLine pCLine = new GeoVarLine(pDots);

                // Writes the mirrored copy into pGeo, and the Arc3 tag tells the routine what
                // geometry type to produce; the current arc is not changed.
                Module1.gml_Mirror(pCLine, this.m_native, GeometryType.Arc3, ref pGeo);
                return pGeo;
            }
        }

        /**
	 * @brief 变换函数，偏移。
	 * @param offsetx x方向偏移量。
	 * @param offsety y方向偏移量。
	 * @return 偏移后的几何体指针。
	 */
        public virtual IGeometry Offset(double offsetx, double offsety)
        {
            unsafe
            {
                if ((this.m_native == null))
                {
                    return null;
                }
                IGeometry ret = null;
                ret = null;

                // The x and y offsets are applied natively to a copy, and the shifted arc is
                // returned through ret.
                Module1.gml_Offset(offsetx, offsety, this.m_native, GeometryType.Arc3, ref ret);

                return ret;
            }
        }

        /**
	 * @brief 拓扑操作，测试元素是否有重叠
	 * @param geom 被比较的几何体
	 * @param tolerance 误差
	 * @return 如果存在重叠则返回真，否则返回假。
	 */
        public virtual bool Overlaps(IGeometry geom, double tolerance)
        {
            unsafe
            {
                if ((this.m_native == null) || (geom == null))
                {
                    return false;
                }

                {
                    bool ret;
                    int ret_val;
                    CGeomBase* pGeomBase = null;

                    ret_val = 0;

                    pGeomBase = Module1.gm_GetGeomBase(geom);

                    // Overlap within the tolerance is true only for an exact native 1.
                    ret_val = Module1._IsOverlaps2(this.m_native, pGeomBase, tolerance);
                    if (ret_val == 1)
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }

                    return ret;
                }
            }
        }

        /**
	 * @brief 拓扑操作，测试元素是否有重叠
	 * @param geom 被比较的几何体
	 * @return 如果存在重叠则返回真，否则返回假。
	 */
        public virtual bool Overlaps(IGeometry geom)
        {
            unsafe
            {
                if ((this.m_native == null) || (geom == null))
                {
                    return false;
                }

                {
                    bool ret;
                    int ret_val;
                    CGeomBase* pGeomBase = null;

                    ret_val = 0;

                    pGeomBase = Module1.gm_GetGeomBase(geom);

                    // The overload without a tolerance, mapped to bool the same way as the others.
                    ret_val = Module1._IsOverlaps(this.m_native, pGeomBase);
                    if (ret_val == 1)
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }

                    return ret;
                }
            }
        }

        /**
	 * @brief 通过关系描述串和误差值来判定几何体是否符合该关系
	 * @param desc DE-9IM关系描述串
	 * @param geom 被比较的几何体
	 * @param tolerance 误差
	 * @return 如果geom符合desc描述的关系则返回真，否则返回假。
	 */
        public virtual bool Relation(string desc, IGeometry geom, double tolerance)
        {
            unsafe
            {
                if ((this.m_native == null) || (geom == null))
                {
                    return false;
                }

                {
                    bool ret;
                    int ret_val;
                    CGeomBase* pGeomBase = null;
                    sbyte* LTempdesc = null;

                    ret_val = 0;

                    // The managed pattern string is copied into an unmanaged ANSI buffer that this
                    // method must free after the native call.
                    LTempdesc = Module1.ManagedString2UnmanagedStringA(desc);

                    pGeomBase = Module1.gm_GetGeomBase(geom);

                    // The native matcher compares this arc with geom against the converted pattern
                    // string and the tolerance.
                    ret_val = Module1._IsRelation2(this.m_native, pGeomBase, LTempdesc, tolerance);
                    // The buffer is freed before the result is mapped to bool, so it is released
                    // on every path that reaches the native call.
                    if (LTempdesc != null)
                    {
                        Module1.FreeUnmanagedBuffer(LTempdesc);
                    }

                    if (ret_val == 1)
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }

                    return ret;
                }
            }
        }

        /**
	 * @brief 通过关系描述串来判定几何体是否符合该关系
	 * @param desc DE-9IM关系描述串
	 * @param geom 被比较的几何体
	 * @return 如果geom符合desc描述的关系则返回真，否则返回假。
	 */
        public virtual bool Relation(string desc, IGeometry geom)
        {
            unsafe
            {
                if ((this.m_native == null) || (geom == null))
                {
                    return false;
                }

                {
                    bool ret;
                    int ret_val;
                    CGeomBase* pGeomBase = null;
                    sbyte* LTempdesc = null;

                    ret_val = 0;

                    // Converted the same way as in the tolerance overload and freed right after
                    // _IsRelation returns.
                    LTempdesc = Module1.ManagedString2UnmanagedStringA(desc);

                    pGeomBase = Module1.gm_GetGeomBase(geom);

                    // Pattern matching without a tolerance, with 1 taken as "matches" as in the
                    // other predicates.
                    ret_val = Module1._IsRelation(this.m_native, pGeomBase, LTempdesc);
                    if (LTempdesc != null)
                    {
                        Module1.FreeUnmanagedBuffer(LTempdesc);
                    }

                    if (ret_val == 1)
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }

                    return ret;
                }
            }
        }

        /**
	 * @brief 变换函数，按给定矩形调整图形大小。
	 * @param rc 目标外接矩形
	 * @return 返回新的调整后的几何图形
	 */
        public virtual IGeometry Resize(Rect rc)
        {
            unsafe
            {
                if ((this.m_native == null) || (rc == null))
                {
                    return null;
                }
                IGeometry ret = null;
                ret = null;

                // Hands the target rectangle to the native routine, which returns a new arc fitted
                // to rc; the original stays untouched.
                Module1.gml_Resize(rc, this.m_native, GeometryType.Arc3, ref ret);

                return ret;
            }
        }

        /**
	 * @brief 变换函数，绕dot旋转angle角度。
	 * @param dot 定点
	 * @param angle 旋转角度
	 * @return 旋转后的几何体指针。
	 */
        public virtual IGeometry Rotate(Dot dot, double angle)
        {
            unsafe
            {
                if ((this.m_native == null) || (dot == null))
                {
                    return null;
                }
                IGeometry ret = null;
                ret = null;

                // The rotation centre and the angle are passed through unchanged; what unit the
                // angle is in depends on gml_Rotate.
                Module1.gml_Rotate(dot, angle, this.m_native, GeometryType.Arc3, ref ret);

                return ret;
            }
        }

        /**
	 * @brief 几何体简化操作
	 * @param tolerance 误差
	 * @return 简化后的几何体指针。
	 */
        public virtual IGeometry Simplify(double tolerance)
        {
            unsafe
            {
                if ((this.m_native == null))
                {
                    return null;
                }
                IGeometry ret = null;
                ret = null;

                // The tolerance goes straight to gm_Simplify, and the simplified result arrives
                // through ret.
                Module1.gm_Simplify(this.m_native, tolerance, ref ret);

                return ret;
            }
        }

        /**
	 * @brief 将线按某线分割成两部分
	 * @param line 用来分割的线
	 * @return 分割后的两个几何图形
	 */
        public virtual IGeometry[] Split(IGeoLine line)
        {
            unsafe
            {
                if ((this.m_native == null) || (line == null))
                {
                    return null;
                }
                IGeometry pGeo2 = null;
                IGeometry pGeo1 = null;
                pGeo1 = null;
                pGeo2 = null;

                // Both pieces start as null, so a piece that gm_Split does not produce stays null
                // in the result.
                Module1.gm_Split(this.m_native, line, ref pGeo1, ref pGeo2);

                // The result is always a two-element array once the guards pass, even if one or
                // both elements are null.
                IGeometry[] geo = new IGeometry[2];
                geo[0] = pGeo1;
                geo[1] = pGeo2;
                return geo;
            }
        }

        /**
	 * @brief 拓扑操作，返回当前几何图同geom几何图的对称差。
	 * @param geom 被比较的几何体
	 * @return 返回结果几何体。
	 */
        public virtual IGeometry SymmetricDifference(IGeometry geom)
        {
            unsafe
            {
                if ((this.m_native == null) || (geom == null))
                {
                    return null;
                }
                IGeometry ret = null;
                ret = null;

                // Code 4 selects the symmetric difference in gm_SpaOprator.
                Module1.gm_SpaOprator(4, this.m_native, geom, ref ret);
                return ret;
            }
        }

        /**
	 * @brief 拓扑操作，测试当前几何图是否同geom几何图在一定误差范围内相触。
	 * @param geom 被比较的几何体
	 * @param tolerance 误差
	 * @return 如果相触则返回真，否则返回假。
	 */
        public virtual bool Touches(IGeometry geom, double tolerance)
        {
            unsafe
            {
                if ((this.m_native == null) || (geom == null))
                {
                    return false;
                }

                {
                    bool ret;
                    int ret_val;
                    CGeomBase* pGeomBase = null;

                    ret_val = 0;

                    pGeomBase = Module1.gm_GetGeomBase(geom);

                    // Touching within the tolerance counts only when the native call returns
                    // exactly 1.
                    ret_val = Module1._IsTouches2(this.m_native, pGeomBase, tolerance);
                    if (ret_val == 1)
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }

                    return ret;
                }
            }
        }

        /**
	 * @brief 拓扑操作，测试当前几何图是否同geom几何图相触。
	 * @param geom 被比较的几何体
	 * @return 如果相触则返回真，否则返回假。
	 */
        public virtual bool Touches(IGeometry geom)
        {
            unsafe
            {
                if ((this.m_native == null) || (geom == null))
                {
                    return false;
                }

                {
                    bool ret;
                    int ret_val;
                    CGeomBase* pGeomBase = null;

                    ret_val = 0;

                    pGeomBase = Module1.gm_GetGeomBase(geom);

                    // The overload without a tolerance, mapped to bool the same way.
                    ret_val = Module1._IsTouches(this.m_native, pGeomBase);
                    if (ret_val == 1)
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }

                    return ret;
                }
            }
        }

        /**
	 * @brief 拓扑操作，返回当前几何图同geom几何图的联合部分。
	 * @param geom 被比较的几何体
	 * @return 返回结果几何体。
	 */
        public virtual IGeometry Union(IGeometry geom)
        {
            unsafe
            {
                if ((this.m_native == null) || (geom == null))
                {
                    return null;
                }
                IGeometry ret = null;
                ret = null;

                // Code 3 selects the union; only the order of the arguments differs from the other
                // set operations.
                Module1.gm_SpaOprator(3, this.m_native, geom, ref ret);
                return ret;
            }
        }

        /**
	 * @brief 拓扑操作，测试当前几何图是否包含在geom内。
	 * @param geom 被比较的几何体
	 * @param tolerance 误差
	 * @return 如果当前几何图包含在geom内则返回真，否则返回假。
	 */
        public virtual bool Within(IGeometry geom, double tolerance)
        {
            unsafe
            {
                if ((this.m_native == null) || (geom == null))
                {
                    return false;
                }

                {
                    bool ret;
                    int ret_val;
                    CGeomBase* pGeomBase = null;

                    ret_val = 0;

                    pGeomBase = Module1.gm_GetGeomBase(geom);

                    // Within is the reverse of Contains: it asks whether this arc lies inside
                    // geom, with 1 as true.
                    ret_val = Module1._IsWithin2(this.m_native, pGeomBase, tolerance);
                    if (ret_val == 1)
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }

                    return ret;
                }
            }
        }

        /**
	 * @brief 拓扑操作，测试当前几何图是否包含在geom内。
	 * @param geom 被比较的几何体
	 * @return 如果当前几何图包含在geom内则返回真，否则返回假。
	 */
        public virtual bool Within(IGeometry geom)
        {
            unsafe
            {
                if ((this.m_native == null) || (geom == null))
                {
                    return false;
                }

                {
                    bool ret;
                    int ret_val;
                    CGeomBase* pGeomBase = null;

                    ret_val = 0;

                    pGeomBase = Module1.gm_GetGeomBase(geom);

                    // The overload without a tolerance for the same test.
                    ret_val = Module1._IsWithin(this.m_native, pGeomBase);
                    if (ret_val == 1)
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }

                    return ret;
                }
            }
        }

        /**
	 * @brief 几何体对象复制操作，生成一个与当前几何体相同的对象。复制对象是通过复制底层圆弧数据产生。
	 * @return 当前几何体的复制。
	 */
        public virtual IGeometry Clone()
        {
            unsafe
            {
                GeoArc3 pCloneGeo = null;
                IGeometry ret = null;
                pCloneGeo = null;
                ret = null;

                // Returns before allocating anything, so a null source never creates an orphaned
                // native block.
                if (this.m_native == null)
                {
                    return null;
                }

                ret = null;

                // The new instance allocates its own native block in its constructor; the copy
                // goes into that block and nothing is shared with the source.
                pCloneGeo = new GeoArc3();
                {
                    // The clone's native storage is reached through its Handle, which points at
                    // the block allocated just above.
                    CAnyLine* pClarcTag = (CAnyLine*)pCloneGeo.Handle.ToPointer();

                    // Copies this arc's native data into the clone, with the destination first and
                    // the source second.
                    Module1.gml_CopyArc(pClarcTag, this.m_native);
                }

                ret = pCloneGeo;
                return ret;
            }
        }

        #region 属性
        /**
	 * @property public pro_Dimension
	 * @brief 获取几何图形的维度类型。
	 * @return 返回几何体的维度类型。
	 */
        public virtual unsafe GeometryDimension Dimension
        {
            get
            {
                unsafe
                {
                    if (this.m_native != null)
                    {
                        int type;
                        int ret_val = 0;
                        // Reads the coordinate dimension from the dot-string part nested inside
                        // the native arc record, the same field that Get2Dots and Get3Dots copy
                        // out.
                        ret_val = Module1.ReadDimension(&((CAnyLine*)this.m_native)->Gerotri.Base.VarLine);
                        type = ret_val;
                        // For example, a read value of 2 gives Dim2, 3 gives Dim3, and 0 or 4 both
                        // fall through to NoDim.
                        switch (type)
                        {
                            case 2:
                                return GeometryDimension.Dim2;
                            case 3:
                                return GeometryDimension.Dim3;
                            default:
                                return GeometryDimension.NoDim;
                        }
                    }
                    else
                    {
                        return GeometryDimension.NoDim;
                    }
                }
            }
        }

        /**
	 * @property public pro_IsEmpty
	 * @brief 判断图形是否为空。
	 * @return 返回布尔值，为真则几何体为空；否则为非空
	 */
        public virtual unsafe bool IsEmpty
        {
            get
            {
                unsafe
                {
                    if (this.m_native != null)
                    {
                        bool ret;
                        // The starting -2 is always overwritten by the native call; only a
                        // positive result counts as empty.
                        int ret_val = -2;
                        ret_val = Module1.gm_IsEmpty(this.m_native);
                        // A native result of 0 or any negative code means not empty.
                        if (ret_val > 0)
                        {
                            ret = true;
                        }
                        else
                        {
                            ret = false;
                        }

                        return ret;
                    }
                    else
                    {
                        // A missing native object is reported as empty, not as an error.
                        return true;
                    }
                }
            }
        }
        #endregion
        #endregion

        #region GeoArc 特有funciton 接口

        /**
	 * @brief 获得当前构成圆弧的二维点集。
	 * @return 返回结果二维点集，圆弧不是二维时返回空。
	 */
        public virtual unsafe Dots Get2Dots()
        {
            unsafe
            {
                if (this.m_native == null)
                {
                    return null;
                }
                // Only a dimension of exactly 2 is accepted; a 3D or unknown arc returns null here
                // and should be read with Get3Dots.
                if (Module1.ReadDimension(&((CAnyLine*)this.m_native)->Gerotri.Base.VarLine) != 2)
                {
                    return null;

                }

                Dots pPoints = null;
                pPoints = new Dots();

                {
                    // The new Dots object's native dot string receives a copy of the arc's points,
                    // so later edits to either side do not affect the other.
                    CVarLine* pCDotTag = (CVarLine*)pPoints.Handle.ToPointer();

                    Module1.gml_CopyVarLine(pCDotTag, &((CAnyLine*)this.m_native)->Gerotri.Base.VarLine);
                }

                return pPoints;
            }
        }

        /**
	 * @brief 获得当前构成圆弧的三维点集。
	 * @return 返回结果三维点集。
	 */
        public virtual unsafe Dots3D Get3Dots()
        {
            unsafe
            {
                Dots3D ret = null;
                if (this.m_native == null)
                {
                    return null;
                }
                ret = null;

                // Unlike Get2Dots, this does not check the dimension, so a 2D arc is also copied
                // into a Dots3D.
                ret = new Dots3D();

                {
                    CVarLine* pCDotTag = (CVarLine*)ret.Handle.ToPointer();

                    // Uses the same copy routine and source field as Get2Dots; only the managed
                    // wrapper type differs.
                    Module1.gml_CopyVarLine(pCDotTag, &((CAnyLine*)this.m_native)->Gerotri.Base.VarLine);
                }
                return ret;
            }
        }

        /**
	 * @brief 获得起点。
	 * @return 返回起点值。
	 */
        public virtual unsafe Dot GetBegin()
        {
            unsafe
            {
                if (this.m_native == null)
                {
                    return null;
                }
                Dot ret = null;
                // Builds a new Dot from the stored start's X and Y only; any further coordinate is
                // not copied, and changing the Dot does not change the arc.
                ret = new Dot(((CAnyLine*)this.m_native)->m_Begin.X, ((CAnyLine*)this.m_native)->m_Begin.Y);
                return ret;
            }
        }

        /**
	 * @brief 获得中间点。
	 * @return 返回中间点值。
	 */
        public virtual unsafe Dot GetCenter()
        {
            unsafe
            {
                if (this.m_native == null)
                {
                    return null;
                }
                Dot ret = null;
                // Returns the middle control point, the one between begin and end; the member name
                // does not refer to the circle's centre.
                ret = new Dot(((CAnyLine*)this.m_native)->m_Mid.X, ((CAnyLine*)this.m_native)->m_Mid.Y);

                return ret;
            }
        }

        /**
	 * @brief 获得终点。
	 * @return 返回终点值。
	 */
        public virtual unsafe Dot GetEnd()
        {
            unsafe
            {
                if (this.m_native == null)
                {
                    return null;
                }
                Dot ret = null;
                // A fresh Dot is created on each call from the stored end's X and Y.
                ret = new Dot(((CAnyLine*)this.m_native)->m_End.X, ((CAnyLine*)this.m_native)->m_End.Y);

                return ret;
            }
        }

        #endregion

        #region WKB 读写

        /**
	 * @brief 从WKB字节流载入圆弧数据。
	 * @param wkb WKB字节流
	 * @return 载入成功返回真，否则返回假。
	 */
        public virtual unsafe bool LoadWKB(byte[] wkb)
        {
            unsafe
            {
                if ((this.m_native == null) || (wkb == null))
                {
                    return false;
                }

                // The managed array is copied in full into a separate unmanaged buffer of the same
                // length before parsing.
                int len = wkb.Length;
                // If allocation fails, the method returns false without touching the arc.
                sbyte* pBuffer = (sbyte*)Module1.AllocUnmanagedBuffer((uint)len);
                if (pBuffer == null)
                {
                    return false;
                }

                bool ret;
                int ret_val;
                // Copies exactly len bytes, so the unmanaged buffer mirrors the input array byte
                // for byte.
                Marshal.Copy(wkb, 0, new IntPtr(pBuffer), len);
                ret_val = Module1.Load_WKB(this.m_native, pBuffer, len);
                // The buffer is freed right after loading, whether or not parsing succeeded.
                Module1.FreeUnmanagedBuffer(pBuffer);
                pBuffer = null;
                // Only a positive native result counts as success; 0 and negative values both give
                // false.
                if (ret_val > 0)
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }

                return ret;
            }
        }

        /**
	 * @brief 将圆弧数据保存为WKB字节流。
	 * @return 返回WKB字节流，失败返回空。
	 */
        public virtual unsafe byte[] SaveWKB()
        {
            unsafe
            {
                if (this.m_native == null)
                {
                    return null;
                }

                // Asks the native side for the serialized size first so the buffer can be sized
                // exactly.
                int len = Module1.GetWKBLength(this.m_native);
                // A length of 0 or less is treated as nothing to save, and null is returned
                // without allocating.
                if (len < 1)
                {
                    return null;
                }

                // For example, if GetWKBLength reports 29, a 29-byte buffer is allocated and, on
                // success, a 29-byte array is returned.
                sbyte* pBuffer = (sbyte*)Module1.AllocUnmanagedBuffer((uint)len);
                if (pBuffer == null)
                {
                    return null;
                }

                byte[] ret = null;
                // The buffer length is passed so the native writer is limited to the size it
                // reported.
                int ret_val = Module1.Save_WKB(this.m_native, pBuffer, len);
                if (ret_val > 0)
                {
                    ret = new byte[len];
                    // Copies the whole reported length, not a count returned by Save_WKB, so the
                    // array size always equals len.
                    Marshal.Copy(new IntPtr(pBuffer), ret, 0, len);
                }
                // Freed on both the success and the failure path; a failed save returns null.
                Module1.FreeUnmanagedBuffer(pBuffer);
                pBuffer = null;

                return ret;
            }
        }

        #endregion

        #region 资源释放

        /**
	 * @brief 释放对象持有的资源。
	 */
        public void ReleaseResources()
        {
        }

        protected virtual void Dispose(bool disposing)
        {
            // Dispose(false) does nothing here, so the native block is released only by an
            // explicit Dispose call.
            if (disposing)
            {
                // The finally block disposes the native handle even if ReleaseResources throws, so
                // the native block is released on both paths.
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    ((IDisposable)this.m_native).Dispose();
                }
            }
        }

        /// <summary>
        /// Any member that dereferences m_native must not be called after this, because the handle
        /// no longer owns its block.
        /// </summary>
        public void Dispose()
        {
            // Runs the managed release path and then frees the native handle.
            Dispose(true);
            // Tells the runtime to skip finalization for this object, since its resources are
            // already released.
            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// 构造函数：创建一个空的线，本地对象由当前实例拥有并在Dispose时释放。
        /// </summary>
        public unsafe GeoArc3()
        {
            // The handle object is created first and then given its pointer, so m_native is never
            // a null reference after construction.
            m_native = new NativeLineHandle();
            // Allocates sizeof(CAnyLine) bytes through the native allocator and hands the block to
            // the handle; the methods before this constructor and Clone all rely on this
            // allocation.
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
        /// 设置三点圆弧的起点、中间点和终点，可由GetBegin、GetCenter和GetEnd读回
        /// </summary>
        public virtual unsafe void Set(Dot begin, Dot center, Dot end)
        {
            // Returns without writing if the native block or any of the three dots is missing.
            // Otherwise it writes six doubles, 8 bytes each, at byte offsets 48 through 88 of the
            // native block: begin X and Y at 48 and 56, center X and Y at 64 and 72, end X and Y
            // at 80 and 88. These raw writes depend on the CAnyLine layout; if that layout
            // changes, these offsets must change with it.
            if ((CAnyLine*)m_native == null || begin == null || center == null || end == null)
                return;
            *(double*)((byte*)(CAnyLine*)m_native + 48) = begin.X;
            *(double*)((byte*)(CAnyLine*)m_native + 56) = begin.Y;
            *(double*)((byte*)(CAnyLine*)m_native + 64) = center.X;
            *(double*)((byte*)(CAnyLine*)m_native + 72) = center.Y;
            *(double*)((byte*)(CAnyLine*)m_native + 80) = end.X;
            *(double*)((byte*)(CAnyLine*)m_native + 88) = end.Y;
        }
    }
}
